/*
 * Appends timestamped, tagged lines to a log file created beside the config file and named with
 * its creation time to the millisecond. The first write calls IniLogFile, which creates that file
 * and also prunes older logs down to the configured count. One lock serialises initialisation and
 * each append. I/O failures go only to the debugger output and never reach the caller.
 */
using System;
using System.IO;
using System.Text;

namespace EzAdTrans
{
    /// <summary>
    /// ログ出力クラス
    /// </summary>
    static class LogAPI
    {
        // ログファイル名の先頭
        private const string LOG_FILE_HEAD = "EzAdTrans_";
        // ログファイルの拡張子
        private const string LOG_FILE_EXT = ".log";
        // ログ保持数の既定値
        private const int LOG_NUM_DEFAULT = 10;

        // 今回のログファイル
        private static string m_szLogFile = null;
        // 排他処理用のオブジェクト
        private static readonly object m_zLock = new object();

        /// <summary>
        /// ログファイル初期化
        /// 今回のログファイルをConfigファイルと同じフォルダに作成し、古いログはLogNum個まで残す
        /// </summary>
        public static void IniLogFile()
        {
            lock (m_zLock)
            {
                try
                {
                    string szDir = Path.GetDirectoryName(FileAPI.GetConfigFileName());
                    Directory.CreateDirectory(szDir);

                    // ログ保持数取得
                    Config cfg = new Config();
                    cfg.Load(FileAPI.GetConfigFileName());
                    int iLogNum;
                    // A non-numeric or negative LogNum falls back to 10. Zero is accepted and
                    // deletes every existing log before the new one is made.
                    if (!int.TryParse(cfg.LogNum, out iLogNum) || iLogNum < 0)
                    {
                        iLogNum = LOG_NUM_DEFAULT;
                    }

                    // 古いログを削除(名前に日時が入るので名前順は作成順)
                    string[] files = Directory.GetFiles(szDir, LOG_FILE_HEAD + "*" + LOG_FILE_EXT);
                    Array.Sort(files, StringComparer.Ordinal);
                    // The fixed-width yyyyMMddHHmmssfff stamp makes ordinal order equal creation
                    // order. Example: 12 files with iLogNum 10 deletes indices 0 and 1, the two
                    // oldest. If there are fewer files than iLogNum, the bound is negative and
                    // nothing is deleted. Pruning runs before the new file is added, so up to
                    // iLogNum+1 logs remain.
                    for (int i = 0; i < files.Length - iLogNum; i++)
                    {
                        File.Delete(files[i]);
                    }

                    // 今回のログファイル
                    m_szLogFile = Path.Combine(szDir, LOG_FILE_HEAD + DateTime.Now.ToString("yyyyMMddHHmmssfff") + LOG_FILE_EXT);
                    // Creates the file at once, so it exists even before the first line is
                    // written.
                    File.AppendAllText(m_szLogFile, string.Empty);
                }
                catch (Exception e)
                {
                    // If this fails before m_szLogFile is set, it stays null and every later write
                    // retries initialisation.
                    DebugWriteLine(e.ToString());
                }
            }
        }

        /// <summary>
        /// 処理シーケンスの出力
        /// </summary>
        /// <param name="text">出力文字列</param>
        public static void WriteSequence(string text)
        {
            WriteLine("[SEQ] " + text);
        }

        /// <summary>
        /// 例外の出力
        /// </summary>
        /// <param name="text">出力文字列</param>
        public static void WriteException(string text)
        {
            WriteLine("[EXC] " + text);
        }

        /// <summary>
        /// デバッグ出力
        /// </summary>
        /// <param name="text">出力文字列</param>
        public static void DebugWriteLine(string text)
        {
            System.Diagnostics.Debug.WriteLine(text);
        }

        /// <summary>
        /// 時刻付きでログファイルへ1行出力(初期化前なら今回のログファイルを作る)
        /// </summary>
        /// <param name="text">出力文字列</param>
        private static void WriteLine(string text)
        {
            // Lazy initialisation: the file name is set only after a successful IniLogFile.
            if (m_szLogFile == null)
            {
                IniLogFile();
            }
            lock (m_zLock)
            {
                try
                {
                    File.AppendAllText(m_szLogFile,
                        DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + " " + text + Environment.NewLine,
                        Encoding.UTF8);
                }
                catch (Exception e)
                {
                    DebugWriteLine(e.ToString());
                }
            }
        }
    }
}
