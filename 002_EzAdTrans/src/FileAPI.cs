/*
 * Static file-system helpers: the config file path, file-name checks, deleting folder trees,
 * read-only flags, adding or removing access rules for the Everyone group, copying with retry, and
 * time formatting and conversion. FileCopy creates the destination folder, clears read-only flags
 * under it through RemoveReadonlyAttribute, then retries File.Copy every 10 ms on a plain
 * IOException for up to FILECOPY_TIMEOUT. WaitFileOpen uses the same retry loop only to test that
 * a file can be opened for reading. Errors are logged through LogAPI and returned as ErrorCode
 * values or false rather than thrown. The class keeps no state, and its private constructor stops
 * instances.
 */
using System;
using System.Text;
using System.IO;
using System.Threading;
using System.Management;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using System.Globalization;

namespace EzAdTrans
{
	class FileAPI
	{
    // ファイルコピータイムアウト
    private const uint      FILECOPY_TIMEOUT = 300000;

    //------------------------------------------------
    // API用フォルダ
    //------------------------------------------------
    public const string     APL_FILE_SAVE_PATH     = @"\DENSO WAVE\Easy Pack Ad File Transfer Tool\";
    public const string     API_CONFIG_FILE_NAME   = @"EzAdTrans.config";

    // 言語ID
    private const int LCID_TH = 0x001e;
    private const int LCID_TH_TH = 0x041e;

    //-----------------------------------------------
    // privateコンストラクタ(呼ばれない)
    //-----------------------------------------------
    private FileAPI()
    {
    }

    //-----------------------------------------------
    // Config用ファイル名取得
    //-----------------------------------------------
    public static string GetConfigFileName()
    {
      // CommonApplicationData is shared by all users of the machine; the subfolder constant starts
      // and ends with a backslash, so joining the three strings gives a full path that ends in the
      // file name.
      string _path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
      _path = _path + FileAPI.APL_FILE_SAVE_PATH + FileAPI.API_CONFIG_FILE_NAME;
      return _path;
    }
    #region filename check

    //------------------------------------------------
    // Check83AsciiFile
    // 内容：8.3形式のファイル名がASCIIコードかチェック
    // param：
    //      string Type:FULLPATHのファイル名
    // return：
    //      true  : 正常
    //      false : 異常
    //------------------------------------------------
    public static bool Check83AsciiFile( string filePath )
    {
		  string _filename = Path.GetFileNameWithoutExtension(filePath);
		  string _ext      = Path.GetExtension(filePath);
		  // Both checks run on the bytes from Encoding.Default, so a character passes only if
		  // every byte it encodes to lies in 0x20 to 0x7E.
		  Encoding _encoding = Encoding.Default;

      if (!CheckCodeASCII(_encoding.GetBytes(_filename)))
      {
        return false;
      }

      if (!CheckCodeASCII(_encoding.GetBytes(_ext)))
      {
        return false;
      }

		  // The limits are in characters: 8 for the name and 4 for the extension, because
		  // Path.GetExtension keeps the leading dot; "REPORT01.TXT" passes and "REPORT001.TXT"
		  // fails.
		  if (8 < _filename.Length)
      {
          return false;
      }

		  if (4 < _ext.Length)
      {
          return false;
      }

		  return true;
	  }

    //------------------------------------------------
    // CheckCodeASCII
    // 内容：ASCIIコードかチェック
    // param：
    //      byte[] Type:チェック対象バイナリ
    // return：
    //      true  : ASCII
    //      false : 非ASCII
    //------------------------------------------------
    public static bool CheckCodeASCII( byte[] data )
    {
		  // Only printable ASCII from 0x20 to 0x7E passes, space included; tab, CR and bytes from
		  // 0x7F up fail. An empty array passes.
		  for ( int i = 0; i < data.Length; i++ )
      {
        if (( data[i] < 0x20) || (  0x7E < data[i] ) )
        {
          return false;
        }
      }

		  return true;
	  }

    //------------------------------------------------
    // CheckExtension
    // 内容：拡張子が既知の拡張子でないかチェック
    // param：
    //      string Type:ファイル名（FULLPATH）
    // return：
    //      true  : 未知の拡張子
    //      false : 既知の拡張子
    //------------------------------------------------
    public static bool CheckExtension( string filename )
    {
      // Case is ignored, so "A.ZIP" counts as known; a name with no extension gives "", which
      // matches neither entry and returns true.
      string[] _extensionList = { ".fld", ".zip" };
      string _extension = Path.GetExtension(filename);
      foreach (string _x in _extensionList)
      {
        if (_extension.ToUpper() == _x.ToUpper())
        {
          return false;
        }
      }
      return true;
    }
    #endregion
    #region File API

    //------------------------------------------------
    // OpenExplorer
    // 内容：エクスプローラ起動
    // param：
    //      string Type:フルパス
    // return：
    //      void
    //------------------------------------------------
    public static void OpenExplorer(string folder)
    {
      // Quotes keep a folder path that contains spaces together as one argument to explorer.
      System.Diagnostics.Process.Start("explorer.exe", "\"" + folder + "\"");
    }

    //-----------------------------------------------
    // フォルダ以下全て削除(サブフォルダ、ファイル、
    // pathフォルダを含む全て)
    //
    // 戻り値
    //  0                   正常終了
    //  -10021              ファイル削除失敗
    //-----------------------------------------------
    public static int DeleteDirectory(string folder)
    {
      try
      {
        DirectoryInfo _dirInfo = new DirectoryInfo(folder);

        // Read-only flags are cleared through the whole tree first, because a recursive delete can
        // fail on a read-only file.
        RemoveReadonlyAttribute(_dirInfo);

        _dirInfo.Delete(true);
      }
      catch (FileNotFoundException e)
      {
        // A FileNotFoundException is only written to the debug log, and the method still returns
        // NORMAL.
        LogAPI.DebugWriteLine(e.ToString());
      }
      catch ( Exception e )
      {
        LogAPI.DebugWriteLine(e.ToString());
        LogAPI.WriteException(e.Message);
        return (int)ErrorCode.CLEANUP_ERR;
      }

      return (int)ErrorCode.NORMAL;
    }

    //-----------------------------------------------
    // 読み取り専用属性削除
    //-----------------------------------------------
    public static void RemoveReadonlyAttribute(DirectoryInfo dirInfo)
    {
      // Only the ReadOnly bit is tested, but a read-only entry gets all its attributes replaced by
      // Normal, so its Hidden or System flags are cleared too.
      if ((dirInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
      {
        dirInfo.Attributes = FileAttributes.Normal;
      }

      foreach (FileInfo _fileInfo in dirInfo.GetFiles())
      {
        if ((_fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
        {
          _fileInfo.Attributes = FileAttributes.Normal;
        }
      }

      // Recursion visits every subfolder; an exception from GetFiles, GetDirectories or an
      // attribute change reaches the caller, which in DeleteDirectory and FileCopy becomes
      // CLEANUP_ERR.
      foreach (DirectoryInfo _dirInfo in dirInfo.GetDirectories())
      {
        RemoveReadonlyAttribute(_dirInfo);
      }
    }

    //------------------------------------------------
    // SettingAllFileAttrReadOnly
    // 内容：フォルダ配下の全ファイルを読み取り専用の設定・解除
    // param：
    //      string Type:フルパス
    //      bool Type:設定・解除
    // return：
    //      void
    //------------------------------------------------
    public static void SettingAllFileAttrReadOnly( string folder, bool isReadOnly )
    {
      // Only files directly inside the folder change; subfolders are not visited. A missing folder
      // returns without any log entry.
      if (!Directory.Exists(folder))
        return;

      string[] _files;
      try
      {
        _files = Directory.GetFiles(folder);
      }
      catch (Exception e)
      {
        LogAPI.DebugWriteLine(e.ToString());
        LogAPI.WriteException(e.Message);
        return;
      }

      foreach (string _file in _files)
      {
        // Each file is handled on its own, so one failure is logged and the remaining files are
        // still changed.
        try
        {
          FileInfo _fileInfo = new FileInfo(_file);
          _fileInfo.IsReadOnly = isReadOnly;
        }
        catch (Exception e)
        {
          LogAPI.DebugWriteLine(e.ToString());
          LogAPI.WriteException(e.Message);
        }
      }
    }

    //------------------------------------------------
    // SetFolderAccessRule
    // 内容：指定フォルダにアクセス許可を設定、または解除する
    // param：
    //      string Type:フルパス
    //      FileSystemRights Type:アクセス権
    //      InheritanceFlags Type:アクセスフラグ
    //      bool Type:権限付与：true 権限剥奪：false
    // return：
    //      true  : 成功
    //      false : 失敗
    //------------------------------------------------
    public static bool SetFolderAccessRule(string folder, FileSystemRights rights, InheritanceFlags flags, bool isSet)
    {
      try
      {
        DirectoryInfo _dir = new DirectoryInfo(folder);

        // The rule is always a Deny for Everyone, so isSet true blocks the given rights and false
        // removes that block.
        FileSystemAccessRule _rule = new FileSystemAccessRule("Everyone",
                                                              rights,
                                                              flags,
                                                              PropagationFlags.None,
                                                              AccessControlType.Deny);

        DirectorySecurity _security = _dir.GetAccessControl();

        if (isSet)
        {
          _security.AddAccessRule(_rule);
        }
        else
        {
          // 失敗したらfalseを返却
          if (!_security.RemoveAccessRule(_rule))
            return false;
        }
        // Changes made to _security take effect on the folder only through this call.
        _dir.SetAccessControl(_security);
      }
      catch (Exception e)
      {
        LogAPI.DebugWriteLine(e.ToString());
        LogAPI.WriteException(e.Message);
        return false;
      }
      return true;
    }

    //------------------------------------------------
    // SetFileAccessRule
    // 内容：指定ファイルにアクセス許可を設定、または解除する
    // param：
    //      string Type:フルパス
    //      FileSystemRights Type:アクセス権
    //      InheritanceFlags Type:アクセスフラグ
    //      bool Type:権限付与：true 権限剥奪：false
    //      bool Type:許可：false 拒否：true
    // return：
    //      true  : 成功
    //      false : 失敗
    //------------------------------------------------
    public static bool SetFileAccessRule( string filePath, FileSystemRights rights, InheritanceFlags flags, bool isSet, bool isDeny )
    {
      try
      {
        FileInfo _fi = new FileInfo(filePath);
        FileSystemAccessRule _rule;

        // isDeny picks Deny or Allow and isSet picks add or remove, giving four combinations for
        // the Everyone group.
        if (isDeny)
        {
          _rule = new FileSystemAccessRule("Everyone",
                                            rights,
                                            flags,
                                            PropagationFlags.None,
                                            AccessControlType.Deny);
        }
        else
        {
          _rule = new FileSystemAccessRule("Everyone",
                                            rights,
                                            flags,
                                            PropagationFlags.None,
                                            AccessControlType.Allow);
        }

        FileSecurity _security = _fi.GetAccessControl();

        if (isSet)
        {
          _security.AddAccessRule(_rule);
        }
        else
        {
          // 失敗したらfalseを返却
          if (!_security.RemoveAccessRule(_rule))
          {
            return false;
          }
        }
        // Changes made to _security take effect on the file only through this call.
        _fi.SetAccessControl(_security);
      }
      catch (Exception e)
      {
        LogAPI.DebugWriteLine(e.ToString());
        LogAPI.WriteException(e.Message);
        return false;
      }
      return true;
    }

    //------------------------------------------------
    // WaitFileOpen
    // 内容：外部アプリが書き込みを
    // param：
    //      string Type:フルパス
    // return：戻り値
    //      0	正常	
    //      -10007	ファイル入出力エラー	
    //      -10012	パスエラー
    //      -10018	規定のパスにファイルなし
    //      -10021  ファイル作成失敗
    //------------------------------------------------
    public static int WaitFileOpen( string sourceFilePath)
    {
      uint _nowTime, _startTime;
      // Elapsed time is an unsigned difference, so it stays right across a TickCount wrap.
      _startTime = (uint)Environment.TickCount;
      FileStream _tmpFile = null;

      int _ret;
      while (true)
      {
        _nowTime = (uint)Environment.TickCount;
        // FILECOPY_TIMEOUT is 300000 ms, 5 minutes, for the whole wait, and running out gives
        // FILE_SND_RD.
        if (FILECOPY_TIMEOUT < _nowTime - _startTime)
        {
          return (int)ErrorCode.FILE_SND_RD;
        }
        try
        {
          // FileShare.Read makes the open fail with an IOException while another process has the
          // file open for writing; that is the case retried below.
          _tmpFile = File.Open(sourceFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);

          // The stream is closed straight away; the method only tests whether the open can
          // succeed.
          if (_tmpFile != null) {
            _tmpFile.Close();
            _tmpFile.Dispose();
          }
          // ファイルオープン成功(書き込み可能)戻る
          _ret = (int)ErrorCode.NORMAL;
        }
        // パスが見つからない、ディスクにアクセスできない時等
        catch (DirectoryNotFoundException e)
        {
          LogAPI.DebugWriteLine(e.ToString());
          LogAPI.WriteException(e.Message);
          _ret = (int)ErrorCode.CREATEFILE_ERROR;
        }
        // ファイル終端に達した時に発生。
        catch (EndOfStreamException e)
        {
          LogAPI.DebugWriteLine(e.ToString());
          LogAPI.WriteException(e.Message);
          _ret = (int)ErrorCode.FILE_SND_RD;
        }
        // ファイルが見つからない場合。
        catch (FileNotFoundException e)
        {
          LogAPI.DebugWriteLine(e.ToString());
          LogAPI.WriteException(e.Message);
          _ret = (int)ErrorCode.ERR_SEND_FILE_NOTEXIST;

        }
        //  パスが不正、ネットワークが通っていない等
        catch (FileLoadException e)
        {
          LogAPI.DebugWriteLine(e.ToString());
          LogAPI.WriteException(e.Message);
          _ret = (int)ErrorCode.FILE_SND_RD;

        }
        // パスが長すぎる場合。
        catch (PathTooLongException e)
        {
          LogAPI.DebugWriteLine(e.ToString());
          LogAPI.WriteException(e.Message);
          _ret = (int)ErrorCode.MISMATCH_PATH;
        }
        catch (IOException e)
        {
          // DirectoryNotFoundException, EndOfStreamException, FileNotFoundException,
          // FileLoadException and PathTooLongException all derive from IOException and are caught
          // above, so only other IOExceptions, such as a sharing violation, reach this retry; they
          // are not written to the exception log.
          LogAPI.DebugWriteLine(e.ToString());
          Thread.Sleep(10);
          continue;
        }
        catch (Exception e)
        {
          LogAPI.DebugWriteLine(e.ToString());
          LogAPI.WriteException(e.Message);
          _ret = (int)ErrorCode.FILE_SND_RD;
        }
        // Every outcome other than the retried IOException leaves the loop with its mapped code.
        break;
      }

      return _ret;
    }

    //------------------------------------------------
    // FileCopy
    // 内容：コピー先はサブフォルダを自動生成する。
    // param：
    //      string Type:コピー元フルパス
    //      string Type:コピー先フルパス
    //      bool Type:上書きフラグ
    // return：
    //      0	正常	
    //      -10007	ファイル入出力エラー	
    //      -10012	パスエラー
    //      -10018	規定のパスにファイルなし
    //      -10019  ディレクトリ作成失敗
    //      -10021	ディレクトリ削除失敗、ファイル作成失敗	
    //------------------------------------------------
    public static int FileCopy( string sourceFilePath, string destFilePath, bool overwrite )
    {
      uint _nowTime, _startTime;

      //コピー先ディレクトリを作成
      try
      {
        // Creates the destination folder along with any missing parents, and does nothing if it
        // already exists; a destination with no folder part gives a null path and so
        // CREATEDIR_ERROR.
        Directory.CreateDirectory(Path.GetDirectoryName(destFilePath));
      }
      catch (Exception e)
      {
        LogAPI.DebugWriteLine(e.ToString());
        LogAPI.WriteException(e.Message);
        return (int)ErrorCode.CREATEDIR_ERROR;
      }

      //コピー先ディレクトリの属性チェック
      try
      {
        DirectoryInfo _dirInfo = new DirectoryInfo( Path.GetDirectoryName( destFilePath ) );
        // Clearing read-only flags under the destination folder lets an overwrite replace a
        // read-only target; other files already in that folder lose the flag as well.
        RemoveReadonlyAttribute(_dirInfo);
      }
      catch (Exception e)
      {
        LogAPI.DebugWriteLine(e.ToString());
        LogAPI.WriteException(e.Message);
        return (int)ErrorCode.CLEANUP_ERR;
      }

      // The timer starts after the folder work, so only the copy attempts count toward the
      // 5-minute limit.
      _startTime = (uint)Environment.TickCount;

      int _ret;
      //ファイルがある場合はコピーする
      while (true)
      {
        _nowTime = (uint)Environment.TickCount;
        if (FILECOPY_TIMEOUT < _nowTime - _startTime)
        {
          return (int)ErrorCode.FILE_SND_RD;
        }
        try
        {
          // With overwrite false, an existing target raises IOException, which is returned at once
          // (see below) instead of being retried until the timeout.
          File.Copy(sourceFilePath, destFilePath, overwrite);
          _ret = (int)ErrorCode.NORMAL;
        }
        // パスが見つからない、ディスクにアクセスできない時等
        catch (DirectoryNotFoundException e)
        {
          LogAPI.DebugWriteLine(e.ToString());
          LogAPI.WriteException(e.Message);
          _ret = (int)ErrorCode.CREATEFILE_ERROR;
        }
        // ファイル終端に達した時に発生。
        catch (EndOfStreamException e)
        {
          LogAPI.DebugWriteLine(e.ToString());
          LogAPI.WriteException(e.Message);
          _ret = (int)ErrorCode.FILE_SND_RD;
        }
        // ファイルが見つからない場合。
        catch (FileNotFoundException e)
        {
          LogAPI.DebugWriteLine(e.ToString());
          LogAPI.WriteException(e.Message);
          _ret = (int)ErrorCode.ERR_SEND_FILE_NOTEXIST;

        }
        //  パスが不正、ネットワークが通っていない等
        catch (FileLoadException e)
        {
          LogAPI.DebugWriteLine(e.ToString());
          LogAPI.WriteException(e.Message);
          _ret = (int)ErrorCode.FILE_SND_RD;

        }
        // パスが長すぎる場合。
        catch (PathTooLongException e)
        {
          LogAPI.DebugWriteLine(e.ToString());
          LogAPI.WriteException(e.Message);
          _ret = (int)ErrorCode.MISMATCH_PATH;
        }
        catch (IOException e)
        {
          LogAPI.DebugWriteLine(e.ToString());
          // 上書きしない指定でコピー先が既にある場合は待っても変わらないので失敗とする
          if (!overwrite && File.Exists(destFilePath))
          {
            LogAPI.WriteException(e.Message);
            return (int)ErrorCode.CREATEFILE_ERROR;
          }
          // Other IOExceptions, such as a source file still locked by a writer, are retried every
          // 10 ms until the limit.
          Thread.Sleep(10);
          continue;
        }
        catch (Exception e)
        {
          LogAPI.DebugWriteLine(e.ToString());
          LogAPI.WriteException(e.Message);
          _ret = (int)ErrorCode.FILE_SND_RD;
        }
        break;
      }

      return _ret;
    }

    //------------------------------------------------
    // GetTimeDirName
    // 内容：作成日時(UTC)を元にフォルダ名を作成する
    // param：
    //      DateTime Type:作成日時(UTC)
    // return：string Type
    //      作成日時(UTC)を元に作成したフォルダ名
    //------------------------------------------------
    public static string GetTimeDirName(DateTime time)
    {
      // The fields are zero-padded to a fixed width, so different times always give different
      // names. For example, 2020-1-11 gives "20200111..." and 2020-11-1 gives "20201101...".
      return  time.Year.ToString()
              + time.Month.ToString("00")
              + time.Day.ToString("00")
              + time.Hour.ToString("00")
              + time.Minute.ToString("00")
              + time.Second.ToString("00")
              + time.Millisecond.ToString("000");
    }

    //------------------------------------------------
    // GetLanguageNum
    // 内容：システム情報言語ID取得
    // param：なし
    // return：
    //      30      タイ
    //      1054    タイ
    //      0       取得失敗
    //------------------------------------------------
    public static int GetLanguageNum()
    {
      // Stays 0 when there is no instance or OSLanguage does not parse.
      int _langid = 0;
      using (ManagementClass _mgClass = new ManagementClass( "Win32_OperatingSystem" )) {
        using (ManagementObjectCollection _mgInstans = _mgClass.GetInstances()) {
          foreach (ManagementObject _x in _mgInstans) {
            // TryParse writes 0 when it fails, so with more than one instance the last one decides
            // the result.
            int.TryParse(_x["OSLanguage"].ToString(), out _langid);
            _x.Dispose();
          }
        }
      }
      return _langid;
    }

    //------------------------------------------------
    // GetCalenderTime
    // 内容：時刻をヨーロピアンカレンダーで取得
    // param：
    //      DateTime Type
    // return：
    //      DateTime Type
    //------------------------------------------------
    public static DateTime GetCalenderTime(DateTime time)
    {
      // Year, month and day are taken from the current culture's calendar and the time is built
      // again in that same calendar. Under a Thai culture the Buddhist-era year is read back as a
      // Buddhist-era year, so the result is the same day (February 29 included).
      Calendar _calendar = Thread.CurrentThread.CurrentCulture.Calendar;
      // This constructor reads year, month and day in the given calendar; the result has
      // DateTimeKind.Unspecified whatever the input's Kind, and any ticks below one millisecond
      // are dropped.
      return new DateTime (
        _calendar.GetYear(time),
        _calendar.GetMonth(time),
        _calendar.GetDayOfMonth(time),
        time.Hour,
        time.Minute,
        time.Second,
        time.Millisecond,
        _calendar
        );
    }

    #endregion
  }
}
