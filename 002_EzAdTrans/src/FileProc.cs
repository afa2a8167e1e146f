/*
 * Describes one queued file operation and keeps a list of FileProc entries called the BHT file
 * list. AddBHTFile appends an entry with an upper-cased name and two local timestamps.
 * RemoveBHTFile drops the first entry with a given name. DeleteBHTFile drops the first entry whose
 * name and both timestamps match a file's current FileInfo. CheckSameProc compares two operations
 * by type, by the file-name part of each name ignoring folder and case, and by both timestamps.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace EzAdTrans
{
  /// <summary>
  /// One queued file operation: send, delete or rename. The two timestamps are held in local time,
  /// as FileInfo.CreationTime and LastWriteTime give them.
  /// </summary>
  class FileProc
  {
    /// <summary>
    /// Defaults are empty strings rather than null, so the comparison helpers can call
    /// Path.GetFileName and ToUpper without null checks.
    /// </summary>
    public FileProc()
    {
      this.zType = EnumType.None;
      this.szSourceName = string.Empty;
      this.szDestName = string.Empty;
      this.creationTime = DateTime.MinValue;
      this.lastWriteTime = DateTime.MinValue;
    }

    public enum EnumType
    {
      None = 0,
      Send = 1,
      Delete = 2,
      Rename = 3
    };
    public EnumType zType { get; set; }
    public string szSourceName { get; set; }
    public string szDestName { get; set; }
    public DateTime creationTime { get; set; }    // ローカル時刻
    public DateTime lastWriteTime { get; set; }   // ローカル時刻

    //-----------------------------------------------
    // publicメソッド
    //-----------------------------------------------
    //------------------------------------------------
    // Clone
    // 内容：フィールドをクローンする
    // param：なし
    // return：
    //      FileProc Type:クラスインスタンス
    //------------------------------------------------
    public FileProc Clone()
    {
      // Strings are immutable and DateTime is a value type, so this field-by-field copy is fully
      // separate from the original.
      FileProc zClone = new FileProc();

      zClone.zType = this.zType;
      zClone.szSourceName = this.szSourceName;
      zClone.szDestName = this.szDestName;
      zClone.creationTime = this.creationTime;
      zClone.lastWriteTime = this.lastWriteTime;
      return zClone;
    }
    //------------------------------------------------
    // Clear
    // 内容：フィールドをクリアする
    // param：なし
    // return：なし
    //------------------------------------------------
    public void Clear()
    {
      this.zType = EnumType.None;
      this.szSourceName = string.Empty;
      this.szDestName = string.Empty;
      this.creationTime = DateTime.MinValue;
      this.lastWriteTime = DateTime.MinValue;
    }

    //------------------------------------------------
    // CheckSameProc
    // 内容：同一チェック
    // param：
    //      FileProc Type:チェック元
    //      FileProc Type:チェック先
    // return：
    //      true  : 同一
    //      false : 異なる
    //------------------------------------------------
    public static bool CheckSameProc( FileProc proc1, FileProc proc2 )
    {
      // Only the file-name parts are compared, so C:\a\X.TXT and D:\b\x.txt match; the timestamps
      // must be exactly equal, down to the tick.
      if (    ( proc1.zType == proc2.zType )
           && ( Path.GetFileName(proc1.szSourceName).ToUpper() == Path.GetFileName(proc2.szSourceName).ToUpper() )
           && ( Path.GetFileName(proc1.szDestName).ToUpper()   == Path.GetFileName(proc2.szDestName).ToUpper() )
           && ( proc1.creationTime == proc2.creationTime )
           && ( proc1.lastWriteTime == proc2.lastWriteTime ) )
      {
        return true;
      }

      return false;
    }

    //------------------------------------------------
    // AddBHTFile
    // 内容：BHTファイルリストに指定したファイルを追加する
    // param：
    //      List<FileProc> Type:リスト
    //      string Type:登録するファイル名(ベースのみ)
    //      DateTime Type:作成日時(ローカル時刻)
    //      DateTime Type:更新日時(ローカル時刻)
    // return：
    //      true  : 成功
    //      false : 失敗
    //------------------------------------------------
    public static bool AddBHTFile(List<FileProc> bhtFileList, string fileName, DateTime creationTime, DateTime lastWriteTime )
    {
      FileProc _fl = new FileProc();

      // Names are stored upper-cased so later lookups match regardless of case; a null fileName
      // throws here.
      _fl.szSourceName = fileName.ToUpper();
      _fl.creationTime = creationTime;
      _fl.lastWriteTime = lastWriteTime;
      bhtFileList.Add(_fl);

      return true;
    }

    //------------------------------------------------
    // RemoveBHTFile
    // 内容：BHTファイルリストから指定したファイルを除外する
    // param：
    //      List<FileProc> Type:リスト
    //      string Type:除外するファイル名(ベースのみ)
    // return：
    //      true  : 成功
    //      false : 失敗
    //------------------------------------------------
    public static bool RemoveBHTFile( List<FileProc> bhtFileList, string fileName )
    {
      try
      {
        // Removing inside the foreach works only because break leaves the loop before the
        // enumerator moves on; just the first match is removed.
        foreach (FileProc _fl in bhtFileList)
        {
          if (_fl.szSourceName.ToUpper() == fileName.ToUpper())
          {
            bhtFileList.Remove(_fl);
            break;
          }
        }
      }
      catch (Exception e)
      {
        LogAPI.DebugWriteLine(e.ToString());
        LogAPI.WriteException(e.Message);
        // False comes only from an exception; a name that is not in the list still returns true.
        return false;
      }

      return true;
    }

    //------------------------------------------------
    // DeleteBHTFile
    // 内容：BHTファイルリストに指定したファイルが載っていれば、除外する
    // param：
    //      List<FileProc> Type:リスト
    //      string Type:除外するファイル(フルパス)
    // return：
    //      true  : 成功
    //      false : BHTファイルリストに載っていない
    //------------------------------------------------
    public static bool DeleteBHTFile( List<FileProc> bhtFileList, string filePath )
    {
      try
      {
        // FileInfo gives CreationTime and LastWriteTime in local time, the same form as the stored
        // values, so they can be compared directly.
        FileInfo _fi = new FileInfo(filePath);
        string fileName = Path.GetFileName(filePath).ToUpper();

        foreach (FileProc _fl in bhtFileList)
        {
          if (    ( _fl.szSourceName.ToUpper() == fileName )
               && ( _fl.creationTime == _fi.CreationTime )
               && ( _fl.lastWriteTime == _fi.LastWriteTime ) )
          {
            // Returning right after Remove keeps the enumerator from moving past the changed list;
            // only the first match is removed.
            bhtFileList.Remove(_fl);
            return true;
          }
        }
      }
      catch (Exception e)
      {
        LogAPI.DebugWriteLine(e.ToString());
        LogAPI.WriteException(e.Message);
        return false;
      }

      // Reached when no entry matched both the name and the two timestamps.
      return false;
    }
  }
}
