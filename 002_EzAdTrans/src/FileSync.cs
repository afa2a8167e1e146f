/*
 * Keeps a local folder in step with a BHT device over a serial port, driven by a worker thread
 * that loops in StartFileSync() while the start flag is set. Each run walks a small state machine.
 * StateStart waits for a start packet, receives the device's files into a temp folder and moves
 * them into the watched folder. StateSync then sends keepalives and replays changes queued by
 * FileWatcher (send, delete, rename) as command packets plus external Ymodem transfers. The queue
 * and the ignore list are shared with FileWatcher under syncLock, and each long command runs on a
 * pool thread behind a modal ProgressForm.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Security.AccessControl;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace EzAdTrans
{
	/// <summary>
	/// BHTとの転送を行います．
	/// </summary>
	internal class FileSync
	{
		/// <summary>
		/// Polled by the worker loop and by each packet send, packet wait and file receive;
		/// clearing it through StopFileSync or EndThread makes them return USER_CANCEL and drives
		/// the state machine to StateEnd.
		/// </summary>
		private bool m_isStart;                             // 起動フラグ
		/// <summary>
		/// True while ExecState is running; read through GetThreadStart and reset once the worker
		/// loop sees the start flag cleared.
		/// </summary>
		private bool m_isThreadStart;                       // Thread起動フラグ
		/// <summary>
		/// Set only by EndThread; it ends the outer worker loop, but only once m_isStart is also
		/// false.
		/// </summary>
		private bool m_isThreadEnd;                         // Thread終了フラグ
		/// <summary>
		/// Guards _settingConnectState so that watching, access rules and cleanup are applied once
		/// per connect and undone once per disconnect.
		/// </summary>
		private bool m_isSync;                              // 同期状態かどうかのフラグ
		/// <summary>
		/// Raised by the progress wrappers after their wait ends or is cancelled, so a worker that
		/// is still sending, waiting or receiving returns CTRLFLOW_FAIL; it is cleared again
		/// afterwards.
		/// </summary>
		private bool m_isCancel;                            // キャンセルフラグ

		/// <summary>
		/// The same instance is handed to FileWatcher in the constructor; ExecProc takes one item
		/// at a time from it under syncLock.
		/// </summary>
		private Queue<FileProc> m_zProcQueue;               // 転送待ち処理のキュー
		/// <summary>
		/// Holds entries this class adds before it changes a file's times or name itself; it is
		/// shared with FileWatcher, and an entry is removed again if the change fails.
		/// </summary>
		private List<FileProc> m_zWatchEventList;           // イベント追加待ち処理のキュー
		private MessageAPI m_zMessage;                      // メッセージAPI
		private SerialPort m_zSerialPort;                   // BHT接続ポート
		private FileWatcher m_zWatcher;                     // フォルダ監視クラス
		/// <summary>
		/// Names of files taken as present on the BHT side. It is built from the initial receive,
		/// updated after each successful command, and consulted by _deleteFilesWithoutBHTFile on
		/// disconnect.
		/// </summary>
		private List<FileProc> m_zBhtFileList;              // BHTで管理しているファイル
		private YmodemAPI m_zYmodemAPI;                     // Ymodem通信
		private NotifyIcon m_zTaskIcon;                     // Taskバーに表示するアイコン
		/// <summary>
		/// Written by the last successful ChangeFileTime; callers read these fields right after a
		/// transfer to record the BHT file entry.
		/// </summary>
		private DateTime m_zCreationTime;                   // 作成日時
		private DateTime m_zLastWriteTime;                  // 更新日時

		/// <summary>
		/// Set by StartFileSync, checked on every StateSync pass, and given to the watcher as its
		/// path on connect.
		/// </summary>
		private string filePath;                            // 監視するディレクトリ名
		/// <summary>
		/// Wiped and recreated at each start. It stages received files, and the copies to send are
		/// looked up under it.
		/// </summary>
		private readonly string tempPath;                   // 送受信用テンポラリディレクトリ名
		private readonly object syncLock;

		/// <summary>
		/// Passed to _waitPacket, where zero disables the timeout, so StateStart blocks until a
		/// packet arrives, a stop or cancel is raised, or the port is lost.
		/// </summary>
		private const uint TIMEOUT_OFF = 0;                 // ポートタイムアウト無
		/// <summary>
		/// Reply wait for each try; with RESEND_COUNT at 5, a command gives up after about five
		/// seconds of silence.
		/// </summary>
		private const uint RESEND_TIME = 1000;              // 再送時間(単位：ms)
		private const int RESEND_COUNT = 5;                 // 再送回数
		/// <summary>
		/// StateSync sends a keepalive once more than this many ms pass inside one call; each
		/// completed command re-enters the state and restarts the count.
		/// </summary>
		private const uint KEEPALIVE_TIME = 5000;           // Keepalive送信間隔(単位：ms)
		private const string TMP_DIR_NAME = @"\Easy Pack Ad File Transfer Tool";

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="message">メッセージAPI</param>
		/// <param name="taskIcon">任意時刻に表示するアイコン</param>
		public FileSync(MessageAPI message, NotifyIcon taskIcon, YmodemAPI ymodemAPI)
		{
			m_isStart = false;
			m_isThreadStart = false;
			m_isThreadEnd = false;
			m_isSync = false;
			m_isCancel = false;
			m_zCreationTime = new DateTime();
			m_zLastWriteTime = new DateTime();

			m_zProcQueue = new Queue<FileProc>();
			m_zWatchEventList = new List<FileProc>();
			m_zBhtFileList = new List<FileProc>();

			syncLock = new Object();
			m_zMessage = message;
			m_zTaskIcon = taskIcon;
			m_zYmodemAPI = ymodemAPI;

			tempPath = Path.GetTempPath() + TMP_DIR_NAME;
			// FileWatcher gets the same queue, ignore list and lock object, so both sides work on
			// one set of collections.
			m_zWatcher = new FileWatcher(m_zProcQueue, m_zWatchEventList, syncLock, tempPath);
		}

		/// <summary>
		/// 接続開始
		/// </summary>
		/// <param name="serialPort">Portアクセス</param>
		/// <param name="filePath">接続フォルダ初期値</param>
		public void StartFileSync(SerialPort serialPort, string filePath)
		{
			// Resets the flags for a new run; with m_isStart set, the worker loop in
			// StartFileSync() enters ExecState on its next 100 ms poll.
			m_isStart = true;               // 起動
			m_isThreadEnd = false;
			m_isSync = false;               // 同期フラグOFF
			m_isCancel = false;             // キャンセルフラグオフ

			// Port情報を保存
			m_zSerialPort = serialPort;
			// Stale bytes from an earlier session are dropped, so the first wait sees only new
			// packets.
			m_zSerialPort.DiscardInBuffer();
			m_zSerialPort.DiscardOutBuffer();

			// 同期フォルダ
			this.filePath = filePath;
		}

		/// <summary>
		/// 接続停止
		/// </summary>
		public void StopFileSync()
		{
			// Only clears the start flag. The helpers notice it on their next check, and the
			// worker loop stays alive, waiting for a restart.
			m_isStart = false;
		}

		/// <summary>
		/// スレッド終了
		/// </summary>
		public void EndThread()
		{
			// m_isStart is cleared first so the current ExecState unwinds; the loop then sees
			// m_isThreadEnd and returns.
			m_isStart = false;
			m_isThreadEnd = true;
		}

		/// <summary>
		/// スレッド状態を取得
		/// </summary>
		/// <returns>スレッド状態</returns>
		public bool GetThreadStart()
		{
			return m_isThreadStart;
		}

		/// <summary>
		/// 転送を開始
		/// </summary>
		public void StartFileSync()
		{
			// Thread body: runs ExecState again and again while started, idles in 100 ms steps
			// while stopped, and returns only after EndThread.
			while (true)
			{
				// 動作停止中は少し待ち後続の判定を行わない．
				if (!m_isStart)
				{
					m_isThreadStart = false;
					// スレッド終了が押された?
					if (m_isThreadEnd)
					{
						break;
					}
					Thread.Sleep(100);
					continue;
				}
				m_isThreadStart = true;
				ExecState();
			}
		}

		/// <summary>
		/// 状態を実行
		/// </summary>
		private void ExecState()
		{
			// The start icon stays up for the whole run, and the end icon is set once StateEnd is
			// reached.
			WindowMessageAPI.ChangeIcon(WindowMessageAPI.EnumIcon.IconStart);
			State state = State.StateStart;
			bool bLoop = true;
			while (bLoop)
			{
				// Each handler returns the next state. When StateSync returns StateSync it is
				// simply re-entered, which restarts its keepalive timer.
				switch (state)
				{
					case State.StateStart:
						state = StateStart();
						break;
					case State.StateSync:
						state = StateSync();
						break;
					case State.StateEnd:
						bLoop = false;
						break;
				}
			}
			WindowMessageAPI.ChangeIcon(WindowMessageAPI.EnumIcon.IconEnd);
		}

		// 状態 ****************************************************************

		/// <summary>
		/// 状態1
		/// </summary>
		/// <returns></returns>
		private State StateStart()
		{
			// 通常受信待ち ***************************************************************
			int error;
			// 520 bytes is the buffer size _waitPacket checks frame lengths against.
			byte[] data = new byte[520];
			if (!m_isStart)
			{
				LogAPI.WriteSequence("S1:Stoped");
				return State.StateEnd;
			}
			// 受信待ち タイムアウト無しで待つ
			error = _waitPacket(m_zSerialPort, data, TIMEOUT_OFF);
			if (error == 0)
			{
				LogAPI.WriteSequence("S1:Sync Start");
				// ExecStart reuses data for its reply and for the follow-up response.
				error = ExecStart(data);
				if (error == 0)
				{
					// 受信成功
					LogAPI.WriteSequence("S1:Sync Success");
					_settingConnectState(true);
					return State.StateSync;
				}
				else
				{
					// 失敗した
					LogAPI.WriteSequence("S1:Sync Failure : " + error);
					// A failed start keeps the state at StateStart, so the next start packet is
					// awaited; the message is dropped if a stop was requested.
					ShowErrorMessage(error, false, true, false);
					return State.StateStart;
				}
			}
			else if (error == -10025)
			{
				// _waitPacket returns -10025 when the port is closed and Open fails, so the run
				// ends with a message instead of looping on a dead port.
				LogAPI.WriteSequence("S1:Port Reopen : " + error);
				ShowErrorMessage(error, false, true, false);
				return State.StateEnd;
			}
			else
			{
				// The remaining errors here are USER_CANCEL or CTRLFLOW_FAIL, raised by the stop
				// or cancel flags.
				LogAPI.WriteSequence("S1:Stoped");
				return State.StateEnd;
			}
		}

		/// <summary>
		/// 状態2
		/// 再同期待ちにする
		/// </summary>
		/// <returns></returns>
		private State StateSync()
		{
			int error;

			// Base for the keepalive timer; it is set again each time StateSync is entered.
			uint start = (uint)Environment.TickCount;
			uint now;

			while (true)
			{
				// キャンセルが押された
				if (!m_isStart)
				{
					LogAPI.WriteSequence("S2:Stoped");
					_settingConnectState(false);
					return State.StateEnd;
				}

				// ディレクトリ消されてないか?
				if (!Directory.Exists(filePath))
				{
					LogAPI.WriteSequence("S2:Directory Deleted");
					_settingConnectState(false);
					// With the sync folder gone, sync is dropped and StateStart waits for the
					// device to start again.
					ShowErrorMessage(-10003, true, true, false);
					return State.StateStart;
				}

				// 定期的にキープアライブ
				now = (uint)Environment.TickCount;
				// In the default unchecked context, unsigned subtraction keeps the elapsed time
				// right across a TickCount wrap: a start of 4294967000 and a now of 200 give 496.
				if (KEEPALIVE_TIME < (now - start))
				{
					LogAPI.DebugWriteLine("> command keep alive");
					// A good keepalive returns StateSync only to restart the timer. A failed one
					// drops sync and goes back to waiting for a start packet.
					if (_execKeepAlive() == 0)
					{
						// 生存確認ＯＫ
						LogAPI.WriteSequence("S2:Keep");
						return State.StateSync;
					}
					else
					{
						// 生存確認エラー
						LogAPI.WriteSequence("S2:Keep Failure");
						_settingConnectState(false);
						return State.StateStart;
					}
				}

				// 転送待ちプロシージャがあるかどうか
				if (m_zProcQueue.Count > 0)
				{
					// Queued changes are handled one per pass. A success returns here again, so
					// the stop, folder and keepalive checks run between items.
					LogAPI.WriteSequence("S2:Proc Start");
					error = ExecProc();
					if (error == 0)
					{
						//データの送受信の成功
						LogAPI.WriteSequence("S2:Proc Success");
						return State.StateSync;
					}
					else
					{
						// タイムアウトは起こりえる 通信が途切れた
						LogAPI.WriteSequence("S2:Proc Failure : " + error);
						// Any command failure ends sync; _settingConnectState then clears the
						// queue through ClearWorkList, so the remaining items are dropped.
						_settingConnectState(false);
						ShowErrorMessage(error, true, true, false);
						return State.StateStart;
					}
				}

				// The 10 ms sleep keeps the idle loop from spinning.
				Thread.Sleep(10);
			}
		}

		/// <summary>
		/// コマンドを処理
		/// </summary>
		/// <returns>エラー番号</returns>
		private int ExecProc()
		{
			int error;
			FileProc proc = new FileProc();
			string szFullPath;

			// 先頭のキューを取り出して処理
			lock (syncLock)
			{
				try
				{
					proc = m_zProcQueue.Dequeue();
				}
				catch (Exception e)
				{
					LogAPI.WriteException(" CAUTION " + e.Message);
				}
			}

			// コマンド送受信
			LogAPI.DebugWriteLine("commandsync start");
			// Only bare file names are used for logs, temp lookups and BHT list entries; the full
			// paths go to the command builders.
			string srcName = Path.GetFileName(proc.szSourceName);
			string destName = Path.GetFileName(proc.szDestName);
			switch (proc.zType)
			{
				// 送信
				case FileProc.EnumType.Send:
					LogAPI.WriteSequence("[SEND] " + srcName + " " + proc.lastWriteTime);
					// The copy to send is looked up in tempPath, under a subfolder named from the
					// file name joined with FileAPI.GetTimeDirName of the queued last-write time.
					szFullPath = tempPath + @"\" + srcName + FileAPI.GetTimeDirName(proc.lastWriteTime) + @"\" + srcName;
					// Names that fail FileAPI.CheckExtension get -10006 before anything is sent.
					if (!FileAPI.CheckExtension(szFullPath))
					{
						error = -10006;
						break;
					}
					error = ExecSend_TimeWithProgress(szFullPath);
					// ファイルが見つからないときは転送中止だが、エラーではない場合があるのでエラーを上書きする
					if (error == -10022)
					{
						LogAPI.WriteSequence("[SEND] File Not Found");
						// -10022 comes from ChangeFileTime when the local file is gone by the time
						// the device's times arrive; the send itself already finished, so the item
						// counts as done.
						error = 0;
					}
					if (error == 0)
					{
						// Removing and then adding replaces any old entry with the times
						// ChangeFileTime just stored.
						FileProc.RemoveBHTFile(m_zBhtFileList, srcName);
						FileProc.AddBHTFile(m_zBhtFileList, srcName, m_zCreationTime, m_zLastWriteTime);
					}
					break;
				// 削除
				case FileProc.EnumType.Delete:
					LogAPI.WriteSequence("[DELETE] " + Path.GetFileName(proc.szSourceName));
					// The full source path goes to the delete packet; on success only the list
					// entry is dropped.
					error = ExecDeleteFileWithProgress(proc.szSourceName);
					if (error == 0)
					{
						FileProc.RemoveBHTFile(m_zBhtFileList, srcName);
					}
					break;
				// 名前の変更
				case FileProc.EnumType.Rename:
					LogAPI.WriteSequence("[RENAME] " + srcName + " > " + destName);
					// The rename reply carries times, and they are applied to the destination
					// file.
					error = ExecRenameFileWithProgress(proc.szSourceName, proc.szDestName);
					if (error == -10022)
					{
						LogAPI.WriteSequence("[RENAME] File Not Found");
						error = 0;
					}
					if (error == 0)
					{
						FileProc.RemoveBHTFile(m_zBhtFileList, srcName);
						FileProc.AddBHTFile(m_zBhtFileList, destName, m_zCreationTime, m_zLastWriteTime);
					}
					else
					{
						// 撤回
						LogAPI.WriteSequence("[RENAME] Error : " + error);
						// On failure the local rename is undone by moving dest back to src. If
						// that works, the user sees -10017 and error becomes 0, so sync goes on;
						// if it fails, the -10004 from RenameFile drops sync.
						error = RenameFile(proc.szDestName, proc.szSourceName);
						if (error == 0)
						{
							ShowErrorMessage(-10017, false, false, false);
						}
					}
					break;
				default:
					// Any type other than the three handled ones gives -10007.
					error = -10007;
					break;
			}
			return error;
		}

		/// <summary>
		/// 接続設定
		/// </summary>
		/// <param name="isConnect">trueなら同期開始 falseなら同期停止</param>
		private void _settingConnectState(bool isConnect)
		{
			if (isConnect)
			{
				if (!m_isSync)
				{
					// 監視設定
					m_isSync = true;
					// The watcher is prepared, pointed at the folder and only then enabled. This
					// happens after ExecStart has already moved the received files in, so that
					// move is not picked up as a change.
					m_zWatcher.InitCopyProc();
					m_zWatcher.Path = filePath;
					m_zWatcher.EnableRaisingEvents = true;
					// The files are made read-only and the folder limited to AppendData; the
					// disconnect branch reverses both.
					FileAPI.SettingAllFileAttrReadOnly(filePath, true);

					// 書き込みだけできる設定とし、一般ユーザが即時削除操作できないように対策
					FileAPI.SetFolderAccessRule(filePath, FileSystemRights.AppendData, InheritanceFlags.None, true);

					// アイコン変更
					WindowMessageAPI.ChangeIcon(WindowMessageAPI.EnumIcon.IconSync);

					// 同期フォルダをExplorerで開く
					FileAPI.OpenExplorer(filePath);
				}
			}
			else
			{
				if (m_isSync)
				{
					// 監視解除
					m_isSync = false;
					// Events are turned off first, so the access, attribute and delete steps below
					// do not queue changes.
					m_zWatcher.EnableRaisingEvents = false;

					// 書き込みだけできる設定だったので、通常に戻す
					FileAPI.SetFolderAccessRule(filePath, FileSystemRights.AppendData, InheritanceFlags.None, false);

					// アイコン変更
					WindowMessageAPI.ChangeIcon(WindowMessageAPI.EnumIcon.IconStart);

					// ファイルパーミッションを書き込める状態にする
					FileAPI.SettingAllFileAttrReadOnly(filePath, false);

					// BHTの管理不明ファイル削除
					_deleteFilesWithoutBHTFile(filePath);
					// The temp folder is removed here and recreated at the next start.
					FileAPI.DeleteDirectory(tempPath);

					// リソースを解放
					ClearWorkList();
					LogAPI.WriteSequence("End Connect Value: " + GC.GetTotalMemory(false));
				}
			}
		}

		/// <summary>
		/// ディレクトリ配下のファイル操作をする
		/// </summary>
		/// <param name="folder">対象フォルダ</param>
		private void _deleteFilesWithoutBHTFile(string folder)
		{
			// A missing folder leaves nothing to clean.
			if (!Directory.Exists(folder))
			{
				return;
			}

			string[] files;
			try
			{
				// If listing fails, the whole cleanup is skipped.
				files = Directory.GetFiles(folder);
			}
			catch (Exception e)
			{
				LogAPI.DebugWriteLine(e.ToString());
				LogAPI.WriteException(e.Message);
				return;
			}

			// Each file is handled on its own; a failing delete is logged and the loop moves on to
			// the rest.
			foreach (string file in files)
			{
				try
				{
					// BHTの管理ファイルじゃない
					if (FileProc.DeleteBHTFile(m_zBhtFileList, file))
					{
						// A file is deleted only when FileProc.DeleteBHTFile returns true for its
						// full path and the BHT list.
						File.Delete(file);
						LogAPI.WriteSequence("End:delete > " + Path.GetFileName(file));
					}
				}
				catch (Exception e)
				{
					LogAPI.DebugWriteLine(e.ToString());
					LogAPI.WriteException(e.Message);
					continue;
				}
			}
		}

		/// <summary>
		/// リソースを解放する
		/// </summary>
		private void ClearWorkList()
		{
			// Empties the queue, the ignore list and the BHT list; called on disconnect and before
			// an initial receive.
			m_zProcQueue.Clear();
			m_zWatchEventList.Clear();
			m_zBhtFileList.Clear();
		}

		/// <summary>
		/// エラーメッセージを表示する
		/// </summary>
		/// <param name="error">エラー番号</param>
		/// <param name="isFileExistMessage">ファイルあったよメッセージを出すかどうか</param>
		/// <param name="isThreadRock">スレッドをロックする設定にする</param>
		private void ShowErrorMessage(int error, bool isFileExistMessage, bool isThreadRock, bool isForce)
		{
			// isForce shows the message even after a stop. Otherwise messages are dropped once
			// m_isStart is false, so a user stop raises no error dialogs. Every call in this class
			// passes false.
			if (isForce)
			{
				m_zMessage.ShowErrorMessage(error, isFileExistMessage, isThreadRock);
				return;
			}
			else
			{
				if (m_isStart)
				{
					m_zMessage.ShowErrorMessage(error, isFileExistMessage, isThreadRock);
				}
			}
		}

		/// <summary>
		/// 接続開始
		/// </summary>
		/// <param name="data">バッファ</param>
		/// <returns>エラー番号</returns>
		private int ExecStart(byte[] data)
		{
			int error;
			int countA;
			int countB;

			// 受信解析
			error = PacketAPI.ParseStartPacket(data, out countA, out countB);
			// A start packet that does not parse gives -10000, and no reply is sent.
			if (error != 0)
			{
				return -10000;
			}

			// 開始中に接続監視フォルダが許可なく削除された
			if (Directory.Exists(filePath))
			{
				// The sync folder must be absent or empty. An empty one is deleted here and
				// recreated by _execSyncStart once the files are received.
				string[] dirs;
				string[] files;
				try
				{
					dirs = Directory.GetDirectories(filePath);
					files = Directory.GetFiles(filePath);
				}
				catch (Exception e)
				{
					LogAPI.DebugWriteLine(e.ToString());
					LogAPI.WriteException(e.Message);
					// 返答
					int retSize0 = PacketAPI.MakeReturnPacket(data, "0001");
					_sendPacket(m_zSerialPort, data, retSize0);
					return -10003;
				}

				// A folder that is not empty is opened in Explorer and -10005 is returned; its
				// contents are left untouched.
				if (dirs.Length != 0 || files.Length != 0)
				{
					// 返答
					int retSize0 = PacketAPI.MakeReturnPacket(data, "0001");
					_sendPacket(m_zSerialPort, data, retSize0);
					FileAPI.OpenExplorer(filePath);
					return -10005;
				}

				// フォルダ削除
				try
				{
					Directory.Delete(filePath);
				}
				catch (Exception e)
				{
					LogAPI.DebugWriteLine(e.ToString());
					LogAPI.WriteException(e.Message);
					// 返答
					int retSize0 = PacketAPI.MakeReturnPacket(data, "0001");
					_sendPacket(m_zSerialPort, data, retSize0);
					return -10003;
				}
			}

			// テンポラリディレクトリをチェックする
			if (FileAPI.DeleteDirectory(tempPath) == (int)ErrorCode.CLEANUP_ERR)
			{
				// 返答
				int retSize0 = PacketAPI.MakeReturnPacket(data, "0001");
				_sendPacket(m_zSerialPort, data, retSize0);
				return (int)ErrorCode.CLEANUP_ERR;
			}

			// テンポラリディレクトリを生成
			try
			{
				// The temp folder has just been wiped (a failure there gives CLEANUP_ERR) and is
				// recreated, so the receive starts with an empty staging folder.
				if (Directory.CreateDirectory(tempPath) == null)
				{
					// 返答
					int retSize0 = PacketAPI.MakeReturnPacket(data, "0001");
					_sendPacket(m_zSerialPort, data, retSize0);
					return (int)ErrorCode.CREATEDIR_ERROR;
				}
			}
			catch (Exception e)
			{
				LogAPI.WriteException(e.Message);
				// 返答
				int retSize0 = PacketAPI.MakeReturnPacket(data, "0001");
				_sendPacket(m_zSerialPort, data, retSize0);
				return (int)ErrorCode.CREATEDIR_ERROR;
			}

			// 返答
			int retSize = PacketAPI.MakeReturnPacket(data, "0000");
			// After the "0000" reply, the device must answer with a response packet tagged "01"
			// within 2000 ms; a timeout or another tag gives -10000.
			error = _sendPacket(m_zSerialPort, data, retSize);
			if (error != 0)
			{
				return error;
			}

			// 確認のための返答待ち
			error = _waitPacket(m_zSerialPort, data, 2000);
			if (error != 0)
			{
				return -10000;
			}
			// RES
			error = PacketAPI.ParseResponcePacket(data, "01");
			if (error != 0)
			{
				return -10000;
			}

			// 受信実行
			int count = countA + countB;
			error = execSyncStartWithProgress(count);
			if (error != 0)
			{
				// On failure both the temp and sync folders are deleted, so the next start finds
				// no folder and passes the emptiness check.
				FileAPI.DeleteDirectory(tempPath);
				FileAPI.DeleteDirectory(filePath);
				return error;
			}

			// OK
			return 0;
		}

		/// <summary>
		/// 開始コマンドを実行する
		/// </summary>
		/// <param name="fileCount">ファイル数</param>
		/// <returns>エラー番号</returns>
		private int execSyncStartWithProgress(int fileCount)
		{
			// 非同期用
			SyncStartProgressDelegate work;
			IAsyncResult ret;

			// 表示開始
			using (ProgressForm form = new ProgressForm(true))
			{
				// The worker starts on a pool thread with the form as its callback. ShowDialog
				// blocks this thread until the worker calls callback.End, and EndInvoke then
				// returns the worker's result after the form is disposed.
				work = new SyncStartProgressDelegate(_syncStartProgress);
				ret = work.BeginInvoke(form, fileCount, null, null);
				// ダイアログ表示（呼出し側のスレッドはブロックされる）
				form.ShowDialog();
			}
			return work.EndInvoke(ret);
		}

		#region Syncスタート用スレッド

		/// <summary>
		/// 開始コマンドプログレス
		/// </summary>
		/// <param name="callback"></param>
		/// <param name="fileCount"></param>
		/// <returns></returns>
		private int _syncStartProgress(IProgressCallback callback, int fileCount)
		{
			// Cleared first so the helpers do not fail at once because of an earlier cancel.
			m_isCancel = false;

			// 処理実行
			int result;
			ExecSyncStartDelegate work = new ExecSyncStartDelegate(_execSyncStart);
			IAsyncResult ret;
			// The transfer runs on its own pool thread while this thread polls the dialog every 10
			// ms.
			ret = work.BeginInvoke(fileCount, null, null);

			// *** 応答待ち ***

			try
			{
				// 開始
				callback.Begin();
				callback.SetText(Resources.Resources.MESSAGE_ACCESS);

				// 処理が完了するかキャンセルが押されるまで待つ
				while (true)
				{
					// 中止（ダイアログのキャンセルボタンを押された）
					if (callback.IsAborting)
					{
						LogAPI.WriteSequence("Cancel Button ON");
						break;
					}

					// 処理完了
					if (ret.IsCompleted)
					{
						break;
					}
					Thread.Sleep(10);
				}
			}
			catch (Exception e)
			{
				LogAPI.WriteException(e.Message);
			}

			// 通信を終了させる
			m_isCancel = true;
			// Runs after a normal finish as well as after a cancel: m_isCancel makes the send,
			// wait and receive helpers return CTRLFLOW_FAIL, and AbortYmodem is asked to end a
			// running transfer.
			YmodemAPI.AbortYmodem();

			uint ct;
			// The worker gets up to 60000 ms to return; e.g. with a start of 1000,
			// KillYmodemProcess is called once the tick count passes 61000, and the wait stops.
			uint start = (uint)Environment.TickCount;

			// 同期が完了するまで待つ
			while (true)
			{
				// 応答なく60000msタイムアウト
				if (ret.IsCompleted)
				{
					break;
				}
				ct = (uint)Environment.TickCount;
				if ((60000) < (ct - start))
				{
					LogAPI.WriteException("Ymodem No Return");
					m_zYmodemAPI.KillYmodemProcess();
					break;
				}
				Thread.Sleep(10);
			}

			try
			{
				// EndInvoke blocks until the worker returns and rethrows its exception, which is
				// mapped to -10012.
				result = work.EndInvoke(ret);
			}
			catch (Exception e)
			{
				LogAPI.DebugWriteLine(e.ToString());
				LogAPI.WriteException(e.Message);
				result = -10012;
			}

			// 終了（※ダイアログを閉じる処理も含む）
			if (callback != null)
			{
				// callback.End closes the dialog, so ShowDialog in the caller returns; m_isCancel
				// is then cleared for the next command.
				callback.End();
			}
			m_isCancel = false;

			// 応答
			return result;
		}

		/// <summary>
		/// 開始コマンド実行
		/// </summary>
		/// <param name="fileCount">ファイル数</param>
		/// <returns>エラー</returns>
		private int _execSyncStart(int fileCount)
		{
			int error;

			LogAPI.WriteSequence("File Count:" + fileCount);
			// The lists are cleared so the BHT list holds only what this receive brings.
			ClearWorkList();

			// ファイルは順番に受ける
			for (int i = 0; i < fileCount; i++)
			{
				// Each call runs one Ymodem receive into tempPath. A count of 0 skips straight to
				// listing the temp folder.
				error = _receiveSingleFile(tempPath);
				if (error != 0)
				{
					// 失敗ならテンポラリを消去
					return error;
				}
			}

			string[] files;
			try
			{
				files = Directory.GetFiles(tempPath);
			}
			catch (Exception e)
			{
				LogAPI.DebugWriteLine(e.ToString());
				LogAPI.WriteException(e.Message);
				return -10021;
			}
			// Times are requested for each file while it is still in temp, and each must succeed
			// before its list entry is added.
			foreach (string file in files)
			{
				error = _execRequestFileTime(file);
				if (error != 0)
				{
					return error;
				}
				// The entry takes the times that ChangeFileTime has just stored.
				FileProc.AddBHTFile(m_zBhtFileList, Path.GetFileName(file), m_zCreationTime, m_zLastWriteTime);
				LogAPI.WriteSequence("Recv : " + Path.GetFileName(file) + " " + m_zLastWriteTime.ToString());
			}

			// The folder is created here because ExecStart deletes an empty one; a failure gives
			// -10002.
			if (!Directory.Exists(filePath))
			{
				try
				{
					if (Directory.CreateDirectory(filePath) == null)
					{
						return -10002;
					}
				}
				catch (Exception e)
				{
					LogAPI.WriteException(e.Message);
					return -10002;
				}
			}

			foreach (string file in files)
			{
				try
				{
					// Files are moved only after every receive and time request has worked. A move
					// failure returns -10004 and leaves the remaining files in temp.
					File.Move(file, filePath + "\\" + Path.GetFileName(file));
				}
				catch (Exception e)
				{
					LogAPI.WriteException(e.Message);
					return -10004;
				}
			}
			return 0;
		}

		/// <summary>
		/// ファイル受信
		/// </summary>
		/// <param name="recvFolder">受信データ保存先のパス</param>
		/// <returns>エラー無し0</returns>
		private int _receiveSingleFile(string recvFolder)
		{
			if (!m_isStart)
			{
				return (int)ErrorCode.USER_CANCEL;
			}

			if (m_isCancel)
			{
				return (int)ErrorCode.CTRLFLOW_FAIL;
			}

			// コマンドライン作成
			int error;
			// The target is passed in quotes as recvFolder\(file), followed by the options shown.
			string argv = "\"" + recvFolder + @"\(file)" + "\"";
			// 受信時には時刻が返る
			argv += " +R -V +F +L10";
			// 大文字小文字を保存
			argv += " +GF";
			// パラメータ
			argv += " +B" + m_zSerialPort.BaudRate;
			// COMn形式以外は対応しない
			if (m_zSerialPort.PortName.Length < 4)
			{
				return -10012;
			}
			// The port number is the text after "COM": "COM3" gives "+P3" and "COM12" gives
			// "+P12"; names shorter than four characters return -10012.
			argv += " +P" + m_zSerialPort.PortName.Substring(3);

			// Ymodemを実行する前にポートを閉じる
			m_zSerialPort.Close();

			// Ymodem実行
			LogAPI.WriteSequence("Ymodem Start(recv)");
			try
			{
				// ExecYmodem gets only the port number and baud rate. The SerialPort is closed
				// just before and reopened just after.
				error = m_zYmodemAPI.ExecYmodem(argv);
				// エラー文字列を補正
				if (error != 0)
				{
					// Nonzero results are shifted by -20000, e.g. 3 becomes -19997; an exception
					// gives -19899 instead.
					error += -20000;
				}
			}
			catch (Exception e)
			{
				LogAPI.DebugWriteLine(e.ToString());
				LogAPI.WriteException(e.Message);
				error = -19899;
			}
			LogAPI.WriteSequence("Ymodem End(recv) : " + error);

			// ポートを開く
			try
			{
				// If the reopen fails, -10025 is returned and the transfer result is discarded.
				m_zSerialPort.Open();
			}
			catch (Exception e)
			{
				LogAPI.WriteException(e.Message);
				return -10025;
			}

			return error;
		}
		#endregion

		// RED受信

		/// <summary>
		/// 受信コマンドを実行する
		/// </summary>
		/// <param name="fileName">ファイル名</param>
		/// <returns>エラー番号</returns>
		private int ExecSend_TimeWithProgress(string fileName)
		{
			// 非同期用
			Send_TimeProgressDelegate work;
			IAsyncResult ret;

			// 表示開始
			using (ProgressForm form = new ProgressForm(true))
			{
				// Same dialog and pool-thread pattern as execSyncStartWithProgress.
				work = new Send_TimeProgressDelegate(_send_TimeProgress);
				ret = work.BeginInvoke(form, fileName, null, null);
				// ダイアログ表示（呼出し側のスレッドはブロックされる）
				form.ShowDialog();
			}
			return work.EndInvoke(ret);
		}

		#region SendスタートTIME用スレッド

		/// <summary>
		/// Sendコマンドプログレス
		/// </summary>
		/// <param name="callback"></param>
		/// <param name="fileName"></param>
		/// <returns></returns>
		private int _send_TimeProgress(IProgressCallback callback, string fileName)
		{
			// Cleared first so the helpers do not fail at once because of an earlier cancel.
			m_isCancel = false;

			// 処理実行
			int result;
			ExecSend_TimeDelegate work = new ExecSend_TimeDelegate(_execSend_Time);
			IAsyncResult ret;
			ret = work.BeginInvoke(fileName, null, null);

			// *** 応答待ち ***

			try
			{
				// 開始
				callback.Begin();
				callback.SetText(Resources.Resources.MESSAGE_ACCESS);

				// 処理が完了するかキャンセルが押されるまで待つ
				while (true)
				{
					// 中止（ダイアログのキャンセルボタンを押された）
					if (callback.IsAborting)
					{
						LogAPI.WriteSequence("Cancel Button ON");
						break;
					}

					// 処理完了
					if (ret.IsCompleted)
					{
						break;
					}
					Thread.Sleep(10);
				}
			}
			catch (Exception e)
			{
				LogAPI.WriteException(e.Message);
			}

			// 通信を終了させる
			m_isCancel = true;
			// Same unwind as _syncStartProgress: the cancel flag, AbortYmodem, then up to 60000 ms
			// before KillYmodemProcess.
			YmodemAPI.AbortYmodem();

			uint endc;
			uint start = (uint)Environment.TickCount;

			// 同期が完了するまで待つ
			while (true)
			{
				// 応答なく60000msタイムアウト
				if (ret.IsCompleted)
				{
					break;
				}
				endc = (uint)Environment.TickCount;
				if ((60000) < (endc - start))
				{
					LogAPI.WriteException("Ymodem No Return");
					m_zYmodemAPI.KillYmodemProcess();
					break;
				}
				Thread.Sleep(10);
			}

			try
			{
				result = work.EndInvoke(ret);
			}
			catch (Exception e)
			{
				LogAPI.DebugWriteLine(e.ToString());
				LogAPI.WriteException(e.Message);
				result = -10012;
			}

			// 終了（※ダイアログを閉じる処理も含む）
			if (callback != null)
			{
				callback.End();
			}
			m_isCancel = false;

			// 応答
			return result;
		}

		/// <summary>
		/// 受信コマンド実行
		/// </summary>
		/// <param name="filename">ファイル名</param>
		/// <returns>エラー</returns>
		private int _execSend_Time(string filename)
		{
			int error;

			// The file goes out first, and its times are requested only after the transfer
			// succeeds.
			error = _execSendFile(filename);
			if (error != 0)
			{
				return error;
			}

			// ファイル時刻を取得する
			string szBHTFileName = filePath + @"\" + Path.GetFileName(filename);
			// The time request names the file under the sync folder, so the device's times land on
			// the watched file, not on the temp copy.
			error = _execRequestFileTime(szBHTFileName);
			if (error != 0)
			{
				return error;
			}
			return 0;
		}



		/// <summary>
		/// ファイル送信
		/// </summary>
		/// <param name="filename">送信データのパス</param>
		/// <returns>エラー無し0</returns>
		private int _execSendFile(string filename)
		{
			int error;
			int size;
			byte[] data = new byte[520];

			// 送信パケット作成
			size = PacketAPI.MakeSendFilePacket(data, filename);
			// A packet builder failure gives -10006.
			if (size < 0)
			{
				return -10006;
			}

			// 送信準備
			error = _sendPrepare(filename);
			if (error != 0)
			{
				return error;
			}

			// 転送依頼
			error = _execCommand(data, size, RESEND_TIME, RESEND_COUNT);
			// The device must acknowledge the send request before the file itself goes out by
			// Ymodem.
			if (error != 0)
			{
				return error;
			}

			// ファイルを転送する
			error = _sendSingleFile(filename);
			if (error != 0)
			{
				return error;
			}

			// OK
			return 0;
		}

		/// <summary>
		/// 送信準備
		/// </summary>
		/// <param name="filename">ファイル名</param>
		/// <returns></returns>
		private int _sendPrepare(string filename)
		{
			// ファイルの時刻
			try
			{
				FileInfo file = new FileInfo(filename);
				// Only existence is checked; a missing or unreadable file gives FILE_SND_RD before
				// any packet is sent.
				if (!file.Exists)
				{
					return (int)ErrorCode.FILE_SND_RD;
				}
			}
			catch (Exception e)
			{
				LogAPI.DebugWriteLine(e.ToString());
				LogAPI.WriteException(e.Message);
				return (int)ErrorCode.FILE_SND_RD;
			}

			return 0;
		}

		/// <summary>
		/// 単体のファイル送信
		/// </summary>
		/// <param name="filename">ファイル名</param>
		/// <returns></returns>
		private int _sendSingleFile(string filename)
		{
			// コマンドライン作成
			int error;

			// Same argument shape as in _receiveSingleFile, with the file path as the source and a
			// different set of options.
			string argv = "\"" + filename + "\"";
			// 送信時には時刻を返さない
			argv += " -R -V -F +L10";
			// 大文字小文字を保存
			argv += " +GF";
			// パラメータ
			argv += " +B" + m_zSerialPort.BaudRate;
			// COMn形式以外は対応しない
			if (m_zSerialPort.PortName.Length < 4)
			{
				return -10012;
			}
			argv += " +P" + m_zSerialPort.PortName.Substring(3);

			// Ymodemを実行する前にポートを閉じる
			m_zSerialPort.Close();

			// Ymodem実行
			LogAPI.WriteSequence("Ymodem Start(send)");
			try
			{
				error = m_zYmodemAPI.ExecYmodem(argv);
				// エラー文字列を補正
				if (error != 0)
				{
					error += -20000;
				}
			}
			catch (Exception e)
			{
				LogAPI.DebugWriteLine(e.ToString());
				LogAPI.WriteException(e.Message);
				error = -19899;
			}
			LogAPI.WriteSequence("Ymodem End(send) : " + error);

			// ポートを開く
			try
			{
				m_zSerialPort.Open();
			}
			catch (Exception e)
			{
				LogAPI.WriteException(e.Message);
				// A failed reopen replaces the transfer result with -10025.
				error = -10025;
			}

			return error;
		}

		/// <summary>
		/// ファイルの時間を取得する
		/// </summary>
		/// <param name="filename">ファイル名</param>
		/// <returns>エラー無し0</returns>
		private int _execRequestFileTime(string filename)
		{
			int error;
			int send;
			int cnt;
			int retry;
			byte[] sendbuf = new byte[520];
			byte[] data = new byte[520];
			DateTime creationTime = new DateTime();
			DateTime lastWriteTime = new DateTime();

			// The encoding is used only to render packets for the debug log.
			Encoding enc = Encoding.GetEncoding("Shift_JIS");

			// 送信パケット作成
			send = PacketAPI.MakeRequestFileTimePacket(sendbuf, filename);
			if (send < 0)
			{
				return -10006;
			}

			LogAPI.DebugWriteLine(">>> [S]:" + enc.GetString(sendbuf, 0, send));
			error = -10012;
			// Up to five tries. A send failure ends at once, a wait timeout retries, and a parse
			// result of -10013 retries; any other result stops the loop. After five timeouts the
			// last wait error is returned.
			retry = 5;
			// MinValue marks a time as unset, so ChangeFileTime rejects a reply that lacks either
			// time.
			creationTime = DateTime.MinValue;
			lastWriteTime = DateTime.MinValue;
			for (cnt = 0; cnt < retry; cnt++)
			{
				LogAPI.DebugWriteLine(">>>> send packet");
				error = _sendPacket(m_zSerialPort, sendbuf, send);
				if (error != 0)
				{
					return error;
				}
				LogAPI.DebugWriteLine(">>>> ok");
				error = _waitPacket(m_zSerialPort, data, RESEND_TIME);
				if (error != 0)
				{
					continue;
				}
				LogAPI.DebugWriteLine(">>> [R]:" + enc.GetString(data) + "\n");

				error = PacketAPI.ParseTimePacket(data, ref creationTime, ref lastWriteTime);
				if (error != -10013)
				{
					break;
				}
			}
			if (error != 0)
			{
				return error;
			}
			// ChangeFileTime writes the times to the file and stores them in the fields.
			return ChangeFileTime(filename, creationTime, lastWriteTime);
		}

		/// <summary>
		/// ファイル時刻を再設定する
		/// </summary>
		/// <param name="filename">ファイル名</param>
		/// <param name="creationTime">作成日時</param>
		/// <param name="lastWriteTime">更新日時</param>
		private int ChangeFileTime(string filename, DateTime creationTime, DateTime lastWriteTime)
		{
			// -10012 when the reply did not supply both times.
			if (creationTime == DateTime.MinValue || lastWriteTime == DateTime.MinValue)
			{
				return -10012;
			}

			FileInfo file;
			FileProc proc;
			try
			{
				file = new FileInfo(filename);
				// ファイルが既に無ければ転送中止(MonoはFileNotFoundExceptionではなくArgumentExceptionを投げる)
				if (!file.Exists)
				{
					return -10022;
				}
				// Read-only is cleared before the times are written and set again at the end.
				file.IsReadOnly = false;
			}
			catch (FileNotFoundException e)
			{
				LogAPI.DebugWriteLine(e.ToString());
				LogAPI.WriteException(e.Message);
				return -10022;
			}
			catch (Exception e)
			{
				LogAPI.DebugWriteLine(e.ToString());
				LogAPI.WriteException(e.Message);
				return -10004;
			}

			// COBOLがミリ秒を見れないので開始時を0msにする
			creationTime = FileAPI.GetCalenderTime(creationTime);
			lastWriteTime = FileAPI.GetCalenderTime(lastWriteTime);

			LogAPI.WriteSequence("File Time:" + creationTime);
			LogAPI.WriteSequence("File Time:" + lastWriteTime);

			// While the watcher is live, the change is first recorded under syncLock as a Send
			// entry with the upper-cased path and the new times, so it is already listed when the
			// watcher reacts. The entry is withdrawn if the write fails.
			if (m_zWatcher.EnableRaisingEvents == true)
			{
				// ファイル時刻を変更するのでこのファイルが来たら無視する
				proc = new FileProc();
				proc.zType = FileProc.EnumType.Send;
				proc.szSourceName = filename.ToUpper();
				proc.creationTime = creationTime;
				proc.lastWriteTime = lastWriteTime;
				lock (syncLock)
				{
					try
					{
						m_zWatchEventList.Add(proc);
					}
					catch (Exception e)
					{
						LogAPI.WriteException(" CAUTION " + e.Message);
					}
				}

				try
				{
					file.CreationTime = creationTime;
					file.LastWriteTime = lastWriteTime;
					LogAPI.DebugWriteLine(">>> File Time Change " + filename + file.LastWriteTime);
				}
				catch (FileNotFoundException e)
				{
					LogAPI.DebugWriteLine(e.ToString());
					LogAPI.WriteException(e.Message);
					lock (syncLock)
					{
						try
						{
							m_zWatchEventList.Remove(proc);
						}
						catch (Exception ex)
						{
							LogAPI.WriteException(" CAUTION " + ex.Message);
						}
					}
					return -10022;
				}
				catch (Exception e)
				{
					LogAPI.DebugWriteLine(e.ToString());
					LogAPI.WriteException(e.Message);
					lock (syncLock)
					{
						try
						{
							m_zWatchEventList.Remove(proc);
						}
						catch (Exception ex)
						{
							LogAPI.WriteException(" CAUTION " + ex.Message);
						}
					}
					return -10004;
				}
			}
			else
			{
				try
				{
					file.CreationTime = creationTime;
					file.LastWriteTime = lastWriteTime;
				}
				catch (Exception e)
				{
					LogAPI.DebugWriteLine(e.ToString());
					LogAPI.WriteException(e.Message);
					return -10004;
				}
			}
			try
			{
				// A failure to restore read-only is only logged and does not change the result.
				file.IsReadOnly = true;
			}
			catch (Exception e)
			{
				LogAPI.DebugWriteLine(e.ToString());
				LogAPI.WriteException(e.Message);
			}
			// Stored for the caller; these lines are reached only on success.
			m_zCreationTime = creationTime;
			m_zLastWriteTime = lastWriteTime;
			return 0;
		}
		#endregion

		// 削除スレッド

		/// <summary>
		/// 削除コマンドを実行する
		/// </summary>
		/// <param name="fileName">ファイル名</param>
		/// <returns>エラー番号</returns>
		private int ExecDeleteFileWithProgress(string fileName)
		{
			// 非同期用
			DeleteFileProgressDelegate work;
			IAsyncResult ret;

			// 表示開始
			using (ProgressForm form = new ProgressForm(true))
			{
				// Same dialog and pool-thread pattern as execSyncStartWithProgress.
				work = new DeleteFileProgressDelegate(_deleteFileProgress);
				ret = work.BeginInvoke(form, fileName, null, null);
				// ダイアログ表示（呼出し側のスレッドはブロックされる）
				form.ShowDialog();
			}
			return work.EndInvoke(ret);
		}

		#region 削除スレッド

		/// <summary>
		/// 削除コマンドプログレス
		/// </summary>
		/// <param name="callback"></param>
		/// <param name="fileName"></param>
		/// <returns></returns>
		private int _deleteFileProgress(IProgressCallback callback, string fileName)
		{
			m_isCancel = false;

			// 処理実行
			int result;
			ExecDeleteFileDelegate work = new ExecDeleteFileDelegate(_execDeleteFile);
			IAsyncResult ret;
			ret = work.BeginInvoke(fileName, null, null);

			// *** 応答待ち ***

			try
			{
				// 開始
				callback.Begin();
				callback.SetText(Resources.Resources.MESSAGE_ACCESS);

				// 処理が完了するかキャンセルが押されるまで待つ
				while (true)
				{
					// 中止（ダイアログのキャンセルボタンを押された）
					if (callback.IsAborting)
					{
						LogAPI.WriteSequence("Cancel Button ON");
						break;
					}

					// 処理完了
					if (ret.IsCompleted)
					{
						break;
					}
					Thread.Sleep(10);
				}
			}
			catch (Exception e)
			{
				LogAPI.WriteException(e.Message);
			}

			// 通信を終了させる
			m_isCancel = true;

			// Unlike send and receive, there is no Ymodem abort and no 60 s limit. EndInvoke waits
			// for the worker, which stops at its next send or wait once m_isCancel is set.
			try
			{
				result = work.EndInvoke(ret);
			}
			catch (Exception e)
			{
				LogAPI.DebugWriteLine(e.ToString());
				LogAPI.WriteException(e.Message);
				result = -10012;
			}

			// 終了（※ダイアログを閉じる処理も含む）
			if (callback != null)
			{
				callback.End();
			}
			m_isCancel = false;

			// 応答
			return result;
		}

		/// <summary>
		/// 削除コマンド実行
		/// </summary>
		/// <param name="filename">ファイル名</param>
		/// <returns>エラー</returns>
		private int _execDeleteFile(string filename)
		{
			int error;
			int size;
			byte[] data = new byte[520];

			// 送信パケット作成
			size = PacketAPI.MakeDeleteFilePacket(data, filename);
			if (size < 0)
			{
				return -10006;
			}

			// 転送依頼
			error = _execCommand(data, size, RESEND_TIME, RESEND_COUNT);
			// A delete needs only the command acknowledgement; no transfer or time update follows.
			if (error != 0)
			{
				return error;
			}
			return 0;
		}
		#endregion // 削除スレッド

		// リネームスレッド

		/// <summary>
		/// リネームコマンドを実行する
		/// </summary>
		/// <param name="srcFileName">変更前ファイル名</param>
		/// <param name="destFileName">変更後ファイル名</param>
		/// <returns>エラー番号</returns>
		private int ExecRenameFileWithProgress(string srcFileName, string destFileName)
		{
			// 非同期用
			RenameFileProgressDelegate work;
			IAsyncResult ret;

			// 表示開始
			using (ProgressForm form = new ProgressForm(true))
			{
				// Same dialog and pool-thread pattern as execSyncStartWithProgress.
				work = new RenameFileProgressDelegate(_renameFileProgress);
				ret = work.BeginInvoke(form, srcFileName, destFileName, null, null);
				// ダイアログ表示（呼出し側のスレッドはブロックされる）
				form.ShowDialog();
			}
			return work.EndInvoke(ret);
		}

		#region Renameスレッド

		/// <summary>
		/// リネームコマンドプログレス
		/// </summary>
		/// <param name="callback"></param>
		/// <param name="srcFileName"></param>
		/// <param name="destFilename"></param>
		/// <returns></returns>
		private int _renameFileProgress(IProgressCallback callback, string srcFileName, string destFilename)
		{
			m_isCancel = false;

			// 処理実行
			int result;
			ExecRenameFileDelegate work = new ExecRenameFileDelegate(_execRenameFile);
			IAsyncResult ret;
			ret = work.BeginInvoke(srcFileName, destFilename, null, null);

			// *** 応答待ち ***

			try
			{
				// 開始
				callback.Begin();
				callback.SetText(Resources.Resources.MESSAGE_ACCESS);

				// 処理が完了するかキャンセルが押されるまで待つ
				while (true)
				{
					// 中止（ダイアログのキャンセルボタンを押された）
					if (callback.IsAborting)
					{
						LogAPI.WriteSequence("Cancel Button ON");
						break;
					}

					// 処理完了
					if (ret.IsCompleted)
					{
						break;
					}
					Thread.Sleep(10);
				}
			}
			catch (Exception e)
			{
				LogAPI.WriteException(e.Message);
			}

			// 通信を終了させる
			m_isCancel = true;

			try
			{
				// As with delete, EndInvoke waits for the worker, which stops at its next send or
				// wait once m_isCancel is set.
				result = work.EndInvoke(ret);
			}
			catch (Exception e)
			{
				LogAPI.DebugWriteLine(e.ToString());
				LogAPI.WriteException(e.Message);
				result = -10012;
			}

			// 終了（※ダイアログを閉じる処理も含む）
			if (callback != null)
			{
				callback.End();
			}
			m_isCancel = false;

			// 応答
			return result;
		}

		/// <summary>
		/// リネームコマンド実行
		/// </summary>
		/// <param name="srcFileName">変更前ファイル名</param>
		/// <param name="destFileName">変更後ファイル名</param>
		/// <returns>エラー</returns>
		private int _execRenameFile(string srcFileName, string destFileName)
		{
			int error;
			int size;
			byte[] data = new byte[520];

			// 送信パケット作成
			size = PacketAPI.MakeRenameFilePacket(data, srcFileName, destFileName);
			if (size < 0)
			{
				return -10006;
			}

			// 転送依頼
			error = _execCommandTime(destFileName, data, size, RESEND_TIME, RESEND_COUNT);
			// The rename reply carries the file's times, which _execCommandTime applies to
			// destFileName.
			if (error != 0)
			{
				return error;
			}
			return 0;
		}
		
		/// <summary>
		/// ファイルをリネームする
		/// </summary>
		/// <param name="oldName">変更前</param>
		/// <param name="newName">変更後</param>
		/// <returns>成功時0</returns>
		private int RenameFile(string oldName, string newName)
		{
			// A missing source gives -10004 before anything is recorded.
			if (!File.Exists(oldName))
			{
				return -10004;
			}

			FileProc proc;
			proc = new FileProc();
			// The rename is recorded under syncLock with upper-cased names before File.Move runs,
			// and it is withdrawn if the move throws.
			proc.zType = FileProc.EnumType.Rename;
			proc.szSourceName = oldName.ToUpper();
			proc.szDestName = newName.ToUpper();
			lock (syncLock)
			{
				try
				{
					m_zWatchEventList.Add(proc);
				}
				catch (Exception e)
				{
					LogAPI.WriteException(" CAUTION " + e.Message);
				}
			}

			try
			{
				File.Move(oldName, newName);
				return 0;
			}
			catch (Exception e)
			{
				LogAPI.DebugWriteLine(e.ToString());
				LogAPI.WriteException(e.Message);
				lock (syncLock)
				{
					try
					{
						m_zWatchEventList.Remove(proc);
					}
					catch (Exception ex)
					{
						LogAPI.WriteException(" CAUTION " + ex.Message);
					}
				}
				return -10004;
			}
		}
		#endregion // Renameスレッド

		/// <summary>
		/// キープアライブを送信する
		/// </summary>
		/// <returns>成功時0</returns>
		private int _execKeepAlive()
		{
			int error;
			int size;
			byte[] data = new byte[520];

			// 送信パケット作成
			size = PacketAPI.MakeKeepAlivePacket(data);
			// A packet builder failure gives -10012.
			if (size < 0)
			{
				return -10012;
			}

			// 転送依頼
			error = _execCommand(data, size, RESEND_TIME, RESEND_COUNT);
			// Uses the same five 1000 ms tries as the other commands, so a silent device is caught
			// within about five seconds.
			if (error != 0)
			{
				return error;
			}
			return 0;
		}

		/// <summary>
		/// 送受信を行います．時間は返しません．
		/// </summary>
		/// <param name="data">バッファ</param>
		/// <param name="len">バッファサイズ</param>
		/// <param name="timeout">タイムアウト(ms)</param>
		/// <param name="retry">再送回数</param>
		/// <returns>エラー無し0</returns>
		private int _execCommand(byte[] data, int len, uint timeout, int retry)
		{
			int error;
			byte[] resdata = new byte[520];
			string res;
			Encoding enc = Encoding.GetEncoding("Shift_JIS");
			// The two characters at offset 5 of the outgoing packet are passed to
			// ParseResponcePacket as the expected response tag.
			res = enc.GetString(data, 5, 2);

			LogAPI.DebugWriteLine(">>> [S]:" + enc.GetString(data, 0, len));
			error = -10012;
			// A send failure ends at once, a timeout retries, and a parse result of -10013
			// retries; any other result stops the loop. With a retry count of 0, the initial
			// -10012 is returned.
			for (int cnt = 0; cnt < retry; cnt++)
			{
				LogAPI.DebugWriteLine(">>>> send packet");
				error = _sendPacket(m_zSerialPort, data, len);
				if (error != 0)
				{
					return error;
				}
				LogAPI.DebugWriteLine(">>>> ok");
				error = _waitPacket(m_zSerialPort, resdata, timeout);
				if (error != 0)
				{
					// タイムアウトは再送
					continue;
				}
				LogAPI.DebugWriteLine(">>> [R]:" + enc.GetString(resdata) + "\n");
				error = PacketAPI.ParseResponcePacket(resdata, res);
				if (error != -10013)
				{
					break;
				}
			}
			return error;
		}
		/// <summary>
		/// 送受信を行います．時間は返します．
		/// </summary>
		/// <param name="data">バッファ</param>
		/// <param name="len">バッファサイズ</param>
		/// <param name="timeout">タイムアウト(ms)</param>
		/// <param name="retry">再送回数</param>
		/// <returns>エラー無し0</returns>
		private int _execCommandTime(string filename, byte[] data, int len, uint timeout, int retry)
		{
			int error;
			byte[] resdata = new byte[520];
			DateTime creationTime = new DateTime();
			DateTime lastWriteTime = new DateTime();
			Encoding enc = Encoding.GetEncoding("Shift_JIS");

			LogAPI.DebugWriteLine(">>> [S]:" + enc.GetString(data, 0, len));
			// Same retry rules as _execCommand, but the reply is parsed for the two times, which
			// are then applied to filename.
			error = -10012;
			for (int cnt = 0; cnt < retry; cnt++)
			{
				LogAPI.DebugWriteLine(">>>> send packet");
				error = _sendPacket(m_zSerialPort, data, len);
				if (error != 0)
				{
					return error;
				}
				LogAPI.DebugWriteLine(">>>> ok");
				error = _waitPacket(m_zSerialPort, resdata, timeout);
				if (error != 0)
				{
					// タイムアウトは再送
					continue;
				}
				LogAPI.DebugWriteLine(">>> [R]:" + enc.GetString(resdata) + "\n");
				error = PacketAPI.ParseTimePacket(resdata, ref creationTime, ref lastWriteTime);
				if (error != -10013)
				{
					break;
				}
			}
			if (error != 0)
			{
				return error;
			}
			return ChangeFileTime(filename, creationTime, lastWriteTime);
		}

		/// <summary>
		/// パケットを送信する
		/// </summary>
		/// <param name="port">通信ポート</param>
		/// <param name="data">バッファ</param>
		/// <param name="len">バッファサイズ</param>
		/// <returns>エラー無し0</returns>
		private int _sendPacket(SerialPort port, byte[] data, int len)
		{
			// Checks run in this order: stop, cancel, closed port, then a length of zero or less.
			if (!m_isStart)
			{
				return (int)ErrorCode.USER_CANCEL;
			}

			if (m_isCancel)
			{
				return (int)ErrorCode.CTRLFLOW_FAIL;
			}

			if (!port.IsOpen)
			{
				return (int)ErrorCode.PORT_OPEN_ERR;
			}
			if (len <= 0)
			{
				return (int)ErrorCode.MISMATCH_DATALEN;
			}
			// パケットの送信
			try
			{
				// Pending input is dropped right before writing, so the wait that follows reads
				// only the reply.
				port.DiscardInBuffer();
				port.Write(data, 0, len);
			}
			catch (Exception e)
			{
				LogAPI.DebugWriteLine(e.ToString());
				LogAPI.WriteException(e.Message);
				return (int)ErrorCode.FILE_SND_WRT;
			}
			return 0;
		}

		/// <summary>
		/// パケットを受信する
		/// </summary>
		/// <param name="port">通信ポート</param>
		/// <param name="data">バッファ</param>
		/// <param name="timeout">タイムアウト(ms) 0指定で永久に待つ</param>
		/// <returns>エラー無し0</returns>
		private int _waitPacket(SerialPort port, byte[] data, uint timeout)
		{
			int state;
			int curPos;
			int wantSize;
			int pktSize;
			uint ct;
			uint start;
			bool bReceive;
			Encoding enc = Encoding.GetEncoding("Shift_JIS");

			// The frame is 0x02, four characters parsed as the decimal body length, then the body,
			// all stored from data[0]: e.g. 0x02, "0012" and 12 bytes fill data[0] to data[16].
			state = 0;
			wantSize = 1;
			curPos = 0;
			bReceive = true;
			start = (uint)Environment.TickCount;

			while (bReceive)
			{
				// 通信を中止
				if (!m_isStart)
				{
					return (int)ErrorCode.USER_CANCEL;
				}

				// ポートが閉じられた
				if (m_isCancel)
				{
					return (int)ErrorCode.CTRLFLOW_FAIL;
				}

				// ポートが開いていないようだ
				if (!port.IsOpen)
				{
					// ポートを再オープン
					try
					{
						// A closed port is reopened once per pass; if it is still closed, -10025
						// is returned.
						port.Open();
					}
					catch (Exception e)
					{
						LogAPI.WriteException(e.ToString());
						// 失敗は無視
					}
					// オープンされてない
					if (!port.IsOpen)
					{
						// 接続端子が抜かれたか？
						// データアクセス不能
						return -10025;
					}
				}

				// パケットの受信
				try
				{
					// Reads only once the whole next piece is buffered, so the running offset curPos
					// and the state advance in whole steps and a short read never leaves a partial
					// length field.
					if (port.BytesToRead >= wantSize)
					{
						port.Read(data, curPos, wantSize);

						switch (state)
						{
							case 0:
								LogAPI.DebugWriteLine(">>>> r state0");
								// A byte other than 0x02 leaves curPos at 0, so the next byte
								// overwrites it.
								if (data[curPos] != 0x02)
								{
									// *STXじゃなかったら無視
									break;
								}
								curPos = curPos + wantSize;
								state = 1;
								wantSize = 4;
								break;
							case 1:
								LogAPI.DebugWriteLine(">>>> r state1");
								// サイズ取得
								try
								{
									pktSize = int.Parse(enc.GetString(data, curPos, wantSize));
								}
								catch
								{
									pktSize = -1;
								}
								// A length that is not a number, is negative, or could overrun the
								// buffer resets the parser to hunt for the next start byte instead
								// of failing the wait. The body is read after the 5-byte header, so
								// with a 520-byte buffer any length of 516 or more is rejected.
								if (pktSize < 0 || curPos + wantSize + pktSize > data.Length)
								{
									// 変なサイズなら無視
									state = 0;
									wantSize = 1;
									curPos = 0;
									break;
								}
								// A length of 0 makes wantSize 0, which BytesToRead always meets,
								// so the frame ends at once with no body.
								state = 2;
								curPos = curPos + wantSize;
								wantSize = pktSize;
								break;
							// Reaching this case means the body has just been read in full.
							case 2:
								LogAPI.DebugWriteLine(">>>> r state2");
								// 受信終了
								bReceive = false;
								break;
							default:
								break;
						}
					}
				}
				catch
				{
					// 捨てる
				}

				// タイムアウト計測
				if (timeout > 0)
				{
					// The timeout counts from entry to this method, not from the last byte; a
					// value of 0 skips the check.
					ct = (uint)Environment.TickCount;
					if (timeout < (ct - start))
					{
						LogAPI.DebugWriteLine(">>>> r timeout" + timeout);
						return (int)ErrorCode.RECV_TIMEOUT;
					}
				}
				Thread.Sleep(10);
			}
			return 0;
		}

		/// <summary>
		/// 非同期追加
		/// </summary>
		/// <param name="callback"></param>
		/// <param name="fileName"></param>
		/// <returns></returns>
		private delegate int DeleteFileProgressDelegate(IProgressCallback callback, string fileName);
		/// <summary>
		/// Each delegate matches one worker or progress method, so it can be started with
		/// BeginInvoke and finished with EndInvoke.
		/// </summary>
		private delegate int ExecDeleteFileDelegate(string fileName);
		private delegate int ExecRenameFileDelegate(string srcFileName, string destFileName);
		private delegate int ExecSend_TimeDelegate(string fileName);
		private delegate int ExecSyncStartDelegate(int fileCount);
		private delegate int RenameFileProgressDelegate(IProgressCallback callback, string srcFileName, string destFileName);
		private delegate int Send_TimeProgressDelegate(IProgressCallback callback, string fileName);
		private delegate int SyncStartProgressDelegate(IProgressCallback callback, int fileCount);

		/// <summary>
		/// 状態
		/// </summary>
		private enum State
		{
			StateStart = 0,     // 同期開始待ち
			StateSync = 1,      // 同期中
			StateEnd = 2        // 同期を終了する
	    }
	}
}
