/*
 * Entry point that either runs the main form or carries out command-line actions, and returns the
 * process exit code. An -E argument is handled before anything else and only sends an exit
 * request, so it works while another instance is running. Otherwise a named mutex allows a single
 * instance and the log file is created. With no arguments FormMain runs; -A searches for a port
 * and saves it to the config, and -M runs a receive check.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace EzAdTrans
{
    static class Program
    {
        /// <summary>
        /// オートポート検索デフォルトタイムアウト値(msec)
        /// </summary>
        private const uint TIMEOUT_DEFAULT = 300000;

        /// <summary>
        /// アプリケーション名
        /// </summary>
        private const string APLICATION_NAME = "EzAdTrans";

        /// <summary>
        /// アプリケーションのメインエントリポイント
        /// </summary>
        /// <param name="args"></param>
        /// <returns>終了コード</returns>
        [STAThread]
        static int Main(string[] args)
        {
            // Stays 0 for the -E path and for a normal form session.
            int iResult = 0;

            //==========================================================================
            // アプリケーション初期化
            //==========================================================================
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);


            //==========================================================================
            // コマンドラインチェック
            //==========================================================================
            if (ParseCommandLineExitMessage(args))
            {
                //終了
                return iResult;
            }
            //==========================================================================
            // 多重起動チェック
            //==========================================================================
            Mutex mutex = new Mutex(false, APLICATION_NAME);
            // WaitOne(0) tests the named mutex without blocking; false means another process
            // already owns the same name.
            if (!mutex.WaitOne(0, false))
            {
                //多重起動エラー
                iResult = -10023;
                // -10023 is both shown to the user and returned as the exit code.
                MessageAPI mapi = new MessageAPI();
                mapi.ShowErrorMessage(iResult, false, true);

                // The mutex was never acquired on this path, so it is not released.
                return iResult;
            }


            //==========================================================================
            // ログファイル作成
            //==========================================================================
            LogAPI.IniLogFile();


            //==========================================================================
            // コマンドラインチェック
            //==========================================================================
            if (args.Length == 0)
            {
                //通常起動の場合
                FormMain fMain = new FormMain();
                // Blocks until the main form closes; EndFormMain then runs on this thread before
                // the mutex is released.
                Application.Run(fMain);
                fMain.EndFormMain();
            }
            else
            {
                //コマンドライン指定の場合
                iResult = ParseCommandLine(args);
            }

            // Released only after the form or command-line work has finished, so a second instance
            // cannot start while this one is still working.
            mutex.ReleaseMutex();

            return iResult;
        }

        /// <summary>
        /// コマンドライン解析
        /// </summary>
        /// <param name="args">引数配列</param>
        /// <returns>終了コード</returns>
        private static int ParseCommandLine(string[] args)
        {
            // -10008 is returned when no argument sets iResult, for example when only -M or an
            // unknown switch is given.
            int iResult = -10008;

            //引数がない場合は処理を抜ける
            if (args == null || args.Length == 0)
            {
                return iResult;
            }

            //任意の引数パラメータ取得
            foreach (string arg in args)
            {
                // Only the first two characters are compared after upper-casing, so -a, -A15 and
                // -Auto all select the port search.
                if (arg.Length >= 2)
                {
                    //オートポート
                    if (arg.Substring(0, 2).ToUpper().CompareTo("-A") == 0)
                    {
                        //自動ポートタイムアウト値取得
                        uint ui;
                        // The digits after -A are seconds: -A30 gives 30000 ms. A missing or
                        // non-numeric value, as in -A or -Auto, falls back to TIMEOUT_DEFAULT,
                        // 300000 ms.
                        if (uint.TryParse(arg.Substring(2), out ui))
                        {
                            //有効値の場合はそのままとする
                            ui *= 1000;
                        }
                        else
                        {
                            //無効値の場合はデフォルト値とする
                            ui = TIMEOUT_DEFAULT;
                        }


                        //オートポート
                        string comPort;
                        string transRate;
                        AutoPort ap = new AutoPort();
                        LogAPI.WriteSequence("Auto Port Start");
                        // iResult keeps the outcome of the last -A, so with several -A arguments
                        // the exit code reflects the final search.
                        iResult = ap.ExecAutoPortOpenProgress(ui, true, out comPort, out transRate);
                        // Only on success is the config loaded, given the found port and rate, and
                        // saved back to the same file name.
                        if (iResult == 0)
                        {
                            Config cfg = new Config();
                            cfg.Load(FileAPI.GetConfigFileName());
                            cfg.ComPort = comPort;
                            cfg.TransRate = transRate;
                            cfg.Save(FileAPI.GetConfigFileName());
                        }
                        LogAPI.WriteSequence("Auto Port End : " + iResult.ToString());
                    }

                    //受信確認
                    if (arg.Substring(0, 2).ToUpper().CompareTo("-M") == 0)
                    {
                        //受信確認
                        MessageAPI mApi = new MessageAPI();
                        // -M leaves iResult unchanged.
                        mApi.MessageCheckAPI();
                    }
                }
            }

            return iResult;
        }

        /// <summary>
        /// コマンドライン解析・アプリケーション終了
        /// </summary>
        /// <param name="args">引数配列</param>
        /// <returns>true : 終了する, false : そのまま起動</returns>
        private static bool ParseCommandLineExitMessage(string[] args)
        {
            bool bExit = false;

            //引数がない場合は処理を抜ける
            if (args == null || args.Length == 0)
            {
                return bExit;
            }

            //任意の引数パラメータ取得
            foreach (string arg in args)
            {
                if (arg.Length >= 2)
                {
                    //アプリ終了メッセージ送信
                    if (arg.Substring(0, 2).ToUpper().CompareTo("-E") == 0)
                    {
                        // Any argument that begins with -E, in either case, sends the exit
                        // request; the loop keeps scanning, so several -E arguments send several
                        // requests.
                        WindowMessageAPI.ExitAplication();
                        bExit = true;
                    }
                }
            }

            return bExit;
        }

    }
}
