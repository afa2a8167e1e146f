/*
 * Runs the external Ymodem transfer tool as a windowless child process and lets a transfer be
 * stopped from another thread. ExecYmodem blocks until the tool exits and returns its exit code.
 * While the tool runs, its process is registered both in the instance and in a static slot shared
 * by all instances, both guarded by s_zLock. KillYmodemProcess stops this instance's transfer, and
 * AbortYmodem stops whichever process was registered last. Both go through Kill under the same
 * lock, so they cannot interleave with registering or clearing.
 */
using System;
using System.Diagnostics;

namespace EzAdTrans
{
    /// <summary>
    /// Ymodem転送ツール実行クラス
    /// </summary>
    class YmodemAPI
    {
        // Ymodem転送ツール(PATH上のプログラム)
        private const string YMODEM_TOOL = "ezymodem";

        // 実行中の転送(全インスタンス共通)
        private static Process s_zRunning;
        // 排他処理用のオブジェクト
        private static readonly object s_zLock = new object();

        // このインスタンスで実行中の転送
        private Process m_zProcess;

        /// <summary>
        /// Ymodem実行
        /// </summary>
        /// <param name="argv">引数</param>
        /// <returns>転送ツールの終了コード</returns>
        public int ExecYmodem(string argv)
        {
            ProcessStartInfo info = new ProcessStartInfo(YMODEM_TOOL, argv);
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            // If the tool cannot be started, Process.Start throws before anything is registered.
            using (Process process = Process.Start(info))
            {
                // A kill request that arrives before this block runs finds null and does nothing.
                lock (s_zLock)
                {
                    m_zProcess = process;
                    s_zRunning = process;
                }
                // If Kill ends the process, WaitForExit returns and ExitCode is whatever the ended
                // process reports.
                process.WaitForExit();
                // Both references are cleared before the method returns, so a later Kill call
                // finds nothing to stop.
                lock (s_zLock)
                {
                    m_zProcess = null;
                    s_zRunning = null;
                }
                return process.ExitCode;
            }
        }

        /// <summary>
        /// 実行中のYmodemを強制終了
        /// </summary>
        public void KillYmodemProcess()
        {
            lock (s_zLock)
            {
                Kill(m_zProcess);
            }
        }

        /// <summary>
        /// 実行中のYmodem転送を中止
        /// </summary>
        public static void AbortYmodem()
        {
            lock (s_zLock)
            {
                Kill(s_zRunning);
            }
        }

        /// <summary>
        /// プロセス終了
        /// </summary>
        /// <param name="process">プロセス</param>
        private static void Kill(Process process)
        {
            // Any exception is logged and not rethrown, for example one from a process that ends
            // between the HasExited check and Kill.
            try
            {
                if (process != null && !process.HasExited)
                {
                    process.Kill();
                }
            }
            catch (Exception e)
            {
                LogAPI.WriteException(e.Message);
            }
        }
    }
}
