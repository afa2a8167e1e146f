/*
 * Watches a folder and turns file system events into FileProc entries on a send queue that is
 * shared with other code through a common lock object. Create and change events mark the file
 * read-only and wait until it can be opened. They then copy it under the temp path into a folder
 * named from the file and its write time, and enqueue a Send entry, or a None entry when a step
 * failed. Change and rename events first look for a matching entry in the shared watch list; a
 * match is removed and the event is dropped instead of queued. Delete and rename events are
 * enqueued without any copy, and watcher errors enqueue a bare None entry.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace EzAdTrans
{
    /// <summary>
    /// The constructor sets neither Path nor EnableRaisingEvents, so the owner must set both before
    /// any handler runs; the subclass lets the handlers reach the queue, the list and the last-copy
    /// record.
    /// </summary>
    class FileWatcher : FileSystemWatcher
    {
        /// <summary>
        /// ファイル送信用キュー
        /// </summary>
        Queue<FileProc> m_zProcQueue;

        /// <summary>
        /// 監視対象イベントリスト
        /// </summary>
        List<FileProc> m_zWatchEventList;

        /// <summary>
        /// コピー済みファイル情報
        /// </summary>
        FileProc m_zCopyProc;

        /// <summary>
        /// 排他処理用のオブジェクト
        /// </summary>
        private readonly object syncObject;

        /// <summary>
        /// 送信側tempフォルダのパス
        /// </summary>
        private readonly string tempPath;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="zProcQueue">ファイル送信用キュー</param>
        /// <param name="watchEventList">監視対象イベントリスト</param>
        /// <param name="syncObject">排他処理用オブジェクト</param>
        /// <param name="tempPath">送信側tempフォルダのパス</param>
        public FileWatcher(
            Queue<FileProc> zProcQueue,
            List<FileProc> watchEventList,
            object syncObject,
            string tempPath)
        {
            //各変数保存
            this.m_zProcQueue = zProcQueue;
            // The queue and list are the caller's own instances, so entries added or removed here
            // are seen by whoever else holds them; every access to either in this class happens
            // inside lock(syncObject).
            this.m_zWatchEventList = watchEventList;
            // Starts as an empty record so the first CheckSameProc comparison has something to
            // compare with; it is replaced after each copy and cleared on delete, rename or
            // InitCopyProc.
            this.m_zCopyProc = new FileProc();
            this.syncObject = syncObject;
            this.tempPath = tempPath;

            /* 64Kbyte単位で変えたいので*/
            this.InternalBufferSize = 1024 * 64;

            /* ファイルのサイズ変更などを追加*/
            this.NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite;

            /* イベントを登録 */
            this.Renamed += new RenamedEventHandler(this.Action_WatcherRenamed);
            // FileSystemWatcher raises these handlers on thread-pool threads, so several can run
            // at the same time; that is why the queue and list are only touched under the shared
            // lock.
            this.Deleted += new FileSystemEventHandler(this.Action_WatcherDeleted);
            this.Created += new FileSystemEventHandler(this.Action_WatcherCreated);
            this.Changed += new FileSystemEventHandler(this.Action_WatcherChanged);
            this.Error += new ErrorEventHandler(this.Action_WatcherError);
        }

        /// <summary>
        /// コピー済みファイル情報を初期化する
        /// </summary>
        public void InitCopyProc()
        {
            //コピー済みファイル情報クリア
            this.m_zCopyProc.Clear();
        }

        #region FileWatcher用ハンドラ

        /// <summary>
        /// 指定フォルダ内で、ファイルが変更された時に実行する関数
        /// </summary>
        /// <param name="sender">送信元の object</param>
        /// <param name="e">イベントデータを含む FileSystemEventArgs</param>
        private void Action_WatcherChanged(object sender, FileSystemEventArgs e)
        {
            // Upper-casing gives every recorded path one case, so later comparisons such as the
            // rename check do not differ only by letter case; Windows paths ignore case, so the
            // upper-cased path still opens the same file.
            string fileName = e.FullPath.ToUpper();                         //取得及びデバック出力
            // Defaults to Send; later failures downgrade it to None rather than dropping the
            // event, so the queue still receives an entry for the change.
            FileProc.EnumType type = FileProc.EnumType.Send;                //送信フラグ

            try
            {
                //ファイル情報取得
                FileInfo info = new FileInfo(fileName);

                // A file that is already gone when the event is handled produces no entry at all.
                if (!info.Exists)
                {
                    return;
                }

                //読み取り専用に設定
                info.IsReadOnly = true;

            }
            catch (FileNotFoundException ex)
            {
                //例外をログに出力する
                LogAPI.DebugWriteLine(ex.ToString());
                LogAPI.WriteException(ex.Message);
                // A file that vanished between the existence check and the attribute change is
                // treated like one that was never there.
                return;
            }
            catch (Exception ex)
            {
                //例外をログに出力する
                LogAPI.DebugWriteLine(ex.ToString());
                // Any other failure, such as lacking the right to change attributes, still lets
                // the event through, but as None.
                LogAPI.WriteException(ex.Message);

                //何らかの例外はあったとしてもファイルの更新はあったものとする
                type = FileProc.EnumType.None;
            }

            //読み取り用に開くのを待つ
            int iResult = FileAPI.WaitFileOpen(fileName);
            // WaitFileOpen returns 0 once the file can be opened for reading;
            // ERR_SEND_FILE_NOTEXIST ends the handler silently, and any other code continues with
            // type None.
            if (iResult != 0)
            {
                //キャンセルの場合は処理を終了する
                if (iResult == (int)ErrorCode.ERR_SEND_FILE_NOTEXIST)
                {
                    return;
                }

                //その他のエラーの場合は何かのエラーが起こったことにしておく
                type = FileProc.EnumType.None;
            }

            //最後に保存したファイル情報を取得する
            FileInfo finfo = new FileInfo(fileName);


            //処理結果判断
            LogAPI.WriteSequence(
                "Changed : " +
                System.IO.Path.GetFileName(fileName) + " " +
                finfo.LastWriteTime.ToString());

            //取得したファイル情報を元に送信情報を作成する
            FileProc zCreateProc = new FileProc();
            // The times recorded come from a FileInfo read after the wait, so they describe the
            // file as it stands once it can be opened, not as it was when the event fired.
            zCreateProc.zType = type;
            zCreateProc.szSourceName = fileName;
            zCreateProc.creationTime = finfo.CreationTime;
            zCreateProc.lastWriteTime = finfo.LastWriteTime;

            //監視対象内での重複を確認
            bool bExistTarget = false;
            try
            {
                // The scan and removal share one lock with the other holders of the list, so
                // nothing is added or removed while it is being walked.
                lock (this.syncObject)
                {
                    //リスト中に現在処理中のファイルと同じものがないか調査
                    foreach (FileProc proc in this.m_zWatchEventList)
                    {
                        if (FileProc.CheckSameProc(proc, zCreateProc))
                        {
                            //ファイル操作結果を出力
                            this.m_zWatchEventList.Remove(proc);
                            LogAPI.DebugWriteLine(
                                ">> remove m_zWatchEventList : " +
                                fileName +
                                finfo.LastWriteTime.ToString());
                            // The break right after Remove is required: continuing a foreach over
                            // a modified List throws InvalidOperationException on the next step.
                            bExistTarget = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //監視対象イベントリスト処理中の例外をログ出力
                LogAPI.WriteException(ex.Message);
            }

            //同イベントが存在した場合は処理を行わない
            if (bExistTarget)
            {
                // A matched entry is consumed, so only one Changed event is suppressed per
                // recorded entry; nothing is copied or queued for it.
                return;
            }

            //直前にコピー処理を行っている場合には何もしない
            if (FileProc.CheckSameProc(this.m_zCopyProc, zCreateProc))
            {
                // FileSystemWatcher often raises several Changed events for one save; when
                // CheckSameProc finds the new entry equal to the last copied one, the event is
                // skipped rather than copied a second time.
                return;
            }

            //送信バッファへコピー
            int ret = FileAPI.FileCopy(
                zCreateProc.szSourceName,
                tempPath + @"\" + System.IO.Path.GetFileName(zCreateProc.szSourceName)
                    + FileAPI.GetTimeDirName(zCreateProc.lastWriteTime) + @"\" + System.IO.Path.GetFileName(zCreateProc.szSourceName),
                true);
            // The copy went to tempPath, then a folder named from the file name followed by
            // GetTimeDirName of the write time, then the file name. For C:\W\A.TXT and temp C:\TMP
            // this is C:\TMP\A.TXT, plus that time text, plus \A.TXT. ERR_SEND_FILE_NOTEXIST
            // abandons the event, while any other copy failure still queues it as None.
            if (ret != 0)
            {
                //バッファコピー中断の場合
                if (ret == (int)ErrorCode.ERR_SEND_FILE_NOTEXIST)
                {
                    //バッファコピー中断処理は終了する
                    return;
                }

                //バッファコピー失敗の場合、通知用とする
                zCreateProc.zType = FileProc.EnumType.None;
            }

            //最後に処理したファイル情報保存
            this.m_zCopyProc = zCreateProc.Clone();

            //排他ロック
            lock (this.syncObject)
            {
                //処理成功の場合、送信用キューに積む
                m_zProcQueue.Enqueue(zCreateProc);
                LogAPI.DebugWriteLine(">> Enqueue : " + fileName);
                LogAPI.WriteSequence("Changed : Enqueue");
            }
        }

        /// <summary>
        /// 指定フォルダ内で、ファイル、またはディレクトリが作成されたときに実行される関数
        /// </summary>
        /// <param name="sender">送信元の object</param>
        /// <param name="e">イベントデータを含む FileSystemEventArgs</param>
        private void Action_WatcherCreated(object sender, FileSystemEventArgs e)
        {
            // Follows the same steps as the Changed handler, except that there is no watch-list
            // lookup: a created file is only compared with the last copy.
            string fileName = e.FullPath.ToUpper();                          //取得及びデバック出力
            FileProc.EnumType type = FileProc.EnumType.Send;                //送信フラグ

            try
            {
                //ファイル情報取得
                FileInfo info = new FileInfo(fileName);

                // A file already gone when the handler runs is ignored.
                if (!info.Exists)
                {
                    return;
                }

                //読み取り専用に設定
                info.IsReadOnly = true;

            }
            catch (FileNotFoundException ex)
            {
                //例外をログに出力する
                LogAPI.DebugWriteLine(ex.ToString());
                LogAPI.WriteException(ex.Message);
                return;
            }
            catch (Exception ex)
            {
                //例外をログに出力する
                LogAPI.DebugWriteLine(ex.ToString());
                LogAPI.WriteException(ex.Message);

                //何らかの例外はあったとしてもファイルの更新はあったものとする
                type = FileProc.EnumType.None;
            }

            //読み取り用に開くのを待つ
            int iResult = FileAPI.WaitFileOpen(fileName);
            // As in Changed: a missing file ends the handler, and any other wait failure queues
            // the event as None.
            if (iResult != 0)
            {
                //キャンセルの場合は処理を終了する
                if (iResult == (int)ErrorCode.ERR_SEND_FILE_NOTEXIST)
                {
                    return;
                }

                //その他のエラーの場合は何かのエラーが起こったことにしておく
                type = FileProc.EnumType.None;
            }

            //情報取得し直し
            FileInfo finfo = new FileInfo(fileName);

            //処理結果判断
            LogAPI.WriteSequence(
                "Create : " +
                System.IO.Path.GetFileName(fileName) + " " +
                finfo.LastWriteTime.ToString());

            //取得したファイル情報を元に送信情報を作成する
            FileProc zCreateProc = new FileProc();
            zCreateProc.zType = type;
            zCreateProc.szSourceName = fileName;
            zCreateProc.creationTime = finfo.CreationTime;
            zCreateProc.lastWriteTime = finfo.LastWriteTime;

            //直前にコピー処理を行っている場合には何もしない
            if (FileProc.CheckSameProc(this.m_zCopyProc, zCreateProc))
            {
                // Skipped when it matches the last copy; a Changed event handled first for the
                // same write can have made that copy already.
                return;
            }

            //送信バッファへコピー
            int ret = FileAPI.FileCopy(
                zCreateProc.szSourceName,
                tempPath + @"\" + System.IO.Path.GetFileName(zCreateProc.szSourceName)
                    + FileAPI.GetTimeDirName(zCreateProc.lastWriteTime) + @"\" + System.IO.Path.GetFileName(zCreateProc.szSourceName),
                true);
            // Same destination layout as in Changed; only ERR_SEND_FILE_NOTEXIST stops the event,
            // and other failures mark it None.
            if (ret != 0)
            {
                //バッファコピー中断の場合
                if (ret == (int)ErrorCode.ERR_SEND_FILE_NOTEXIST)
                {
                    //バッファコピー中断処理は終了する
                    return;
                }

                //バッファコピー失敗の場合、通知用とする
                zCreateProc.zType = FileProc.EnumType.None;
            }

            //最後に処理したファイル情報保存
            this.m_zCopyProc = zCreateProc.Clone();

            //排他ロック
            lock (this.syncObject)
            {
                //処理成功の場合、送信用キューに積む
                m_zProcQueue.Enqueue(zCreateProc);
                LogAPI.DebugWriteLine(">> Enqueue : " + fileName);
                LogAPI.WriteSequence("Create : Enqueue");
            }
        }

        /// <summary>
        /// 指定フォルダ内で、ファイル、またはディレクトリが削除されたときに実行される関数
        /// </summary>
        /// <param name="sender">送信元の object</param>
        /// <param name="e">イベントデータを含む FileSystemEventArgs</param>
        private void Action_WatcherDeleted(object sender, FileSystemEventArgs e)
        {
            // There is no file left to inspect or copy, so only the name is queued with type
            // Delete. The last-copy record is cleared, so a file recreated with the same name and
            // times is copied again instead of being matched as already done.
            string fileName = e.FullPath.ToUpper();                          //取得及びデバック出力

            //処理結果判断
            LogAPI.WriteSequence(
                "Delete : " +
                System.IO.Path.GetFileName(fileName));

            //送信情報を作成する
            FileProc zDeleteProc = new FileProc();
            zDeleteProc.zType = FileProc.EnumType.Delete;
            zDeleteProc.szSourceName = fileName;

            //最後に処理したファイル情報クリア
            this.m_zCopyProc.Clear();

            //排他ロック
            lock (this.syncObject)
            {
                //処理成功の場合、送信用キューに積む
                m_zProcQueue.Enqueue(zDeleteProc);
                LogAPI.DebugWriteLine(">> Enqueue : " + fileName);
                LogAPI.WriteSequence("Delete : Enqueue");
            }
        }

        /// <summary>
        /// 指定フォルダ内で、ファイル、またはディレクトリの名前が変更された時に実行される関数
        /// </summary>
        /// <param name="sender">送信元の object</param>
        /// <param name="e">イベントデータを含む RenamedEventArgs</param>
        private void Action_WatcherRenamed(object sender, RenamedEventArgs e)
        {
            string fileName = e.FullPath.ToUpper();                          //取得及びデバック出力
            // Both names are upper-cased, so a rename that only changes letter case compares equal
            // below and is ignored.
            string oldFileName = e.OldFullPath.ToUpper();                    //変更前ファイル名

            //処理結果判断
            LogAPI.WriteSequence(
                "Rename : " +
                System.IO.Path.GetFileName(oldFileName) + " > " +
                System.IO.Path.GetFileName(fileName));

            //変更元と変更先のファイル名が同じなら処理は行わない
            if (fileName == oldFileName)
            {
                return;
            }

            //送信情報を作成する
            FileProc zRenameProc = new FileProc();
            // Source holds the old path and Dest the new one; no copy is made, so only the name
            // change is queued.
            zRenameProc.zType = FileProc.EnumType.Rename;
            zRenameProc.szSourceName = oldFileName;
            zRenameProc.szDestName = fileName;

            //監視対象内での重複を確認
            bool bExistTarget = false;
            try
            {
                //排他ロック
                lock (this.syncObject)
                {
                    //リスト中に現在処理中のファイルと同じものがないか調査
                    foreach (FileProc proc in this.m_zWatchEventList)
                    {
                        if (FileProc.CheckSameProc(proc, zRenameProc))
                        {
                            //ファイル操作結果を出力
                            this.m_zWatchEventList.Remove(proc);
                            LogAPI.DebugWriteLine(
                                ">> remove m_zWatchEventList : " +
                                oldFileName + " -> " +
                                fileName);
                            // The break is needed for the same reason as in Changed: the list was
                            // just modified inside its own foreach.
                            bExistTarget = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //監視対象イベントリスト処理中の例外をログ出力
                LogAPI.WriteException(ex.Message);
            }

            //同イベントが存在した場合は処理を行わない
            if (bExistTarget)
            {
                // A matched rename is consumed and nothing is queued. Otherwise the last-copy
                // record is cleared, so the next change under the new name is compared with an
                // empty record and copied.
                return;
            }

            //最後に処理したファイル情報クリア
            this.m_zCopyProc.Clear();

            //排他ロック
            lock (this.syncObject)
            {
                //処理成功の場合、送信用キューに積む
                m_zProcQueue.Enqueue(zRenameProc);
                LogAPI.DebugWriteLine(">> Enqueue : " + fileName);
                LogAPI.WriteSequence("Rename : Enqueue");
            }
        }

        /// <summary>
        /// 指定フォルダ内の FileSystemWatcher 上でエラーが発生したときに実行する関数
        /// </summary>
        /// <param name="sender">送信元の object</param>
        /// <param name="e">イベントデータを含む ErrorEventArgs</param>
        private void Action_WatcherError(object sender, ErrorEventArgs e)
        {
            // GetException returns the watcher's reported error, for example an
            // InternalBufferOverflowException when more changes arrive than the 64 KB
            // InternalBufferSize set in the constructor can hold.
            Exception exp = e.GetException();
            LogAPI.WriteException(exp.Message);

            //不正エラー情報を送信情報を作成する
            FileProc zErrorProc = new FileProc();
            // The entry carries no file name; it only signals that the watcher reported an error.
            zErrorProc.zType = FileProc.EnumType.None;

            //排他ロック
            lock (this.syncObject)
            {
                //送信用キューに積む
                m_zProcQueue.Enqueue(zErrorProc);
                LogAPI.WriteSequence("Error : Enqueue");
            }
        }

        #endregion
    }
}
