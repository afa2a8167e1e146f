/*
 * Lets code on any thread change the main form's icon, and lets a second copy of the program tell
 * a running copy to quit. InitWindowMessageAPI must run first, on the main form's thread: it
 * creates a hidden control whose handle ties later BeginInvoke calls to that thread. ChangeIcon
 * queues work there that finds the FormMain and feeds it the icon value as a message number
 * straight through its window target, not through the Windows message queue. ExitAplication
 * instead finds a top-level window by its title and posts WM_APP_EXIT to it.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EzAdTrans
{
    /// <summary>
    /// ウィンドウメッセージ送信クラス
    /// </summary>
    static class WindowMessageAPI
    {
        /// <summary>
        /// アイコン種別
        /// </summary>
        public enum EnumIcon
        {
            /// <summary>
            /// ChangeIcon passes each value directly to the form as the message number.
            /// </summary>
            IconStart = 1024,   // 開始(緑)
            IconEnd   = 1025,   // 停止(青)
            IconSync  = 1026    // 同期中(赤)
        }

        // 終了メッセージ
        public const int WM_APP_EXIT = 1280;
        // メインウィンドウのタイトル
        private const string MAIN_WINDOW_TITLE = "EzAdTrans";

        // メインウィンドウのスレッドで処理させるためのコントロール
        private static Control m_zControl;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool PostMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// 初期化(メインウィンドウのスレッドから呼ぶ)
        /// </summary>
        public static void InitWindowMessageAPI()
        {
            // BeginInvoke throws unless the control has a handle, so CreateControl is called here.
            // The handle belongs to the calling thread, which is why this must run on the main
            // window's thread.
            m_zControl = new Control();
            m_zControl.CreateControl();
        }

        /// <summary>
        /// アイコン変更(メインウィンドウのスレッドでWndProcに渡す)
        /// </summary>
        /// <param name="icon">アイコン種別</param>
        public static void ChangeIcon(EnumIcon icon)
        {
            // Until InitWindowMessageAPI has run, icon changes are dropped without any error.
            if (m_zControl == null)
            {
                return;
            }
            // BeginInvoke returns at once, so the caller does not wait for the icon to change.
            m_zControl.BeginInvoke(new MethodInvoker(delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    // Only the first FormMain owned by this thread is used, and a form on another
                    // thread is skipped.
                    if (form is FormMain && !form.InvokeRequired)
                    {
                        Message m = Message.Create(form.Handle, (int)icon, IntPtr.Zero, IntPtr.Zero);
                        // OnMessage runs the form's message handling synchronously, with the icon
                        // value as Msg and both parameters zero.
                        form.WindowTarget.OnMessage(ref m);
                        break;
                    }
                }
            }));
        }

        /// <summary>
        /// 起動中のアプリケーションへ終了メッセージ送信
        /// </summary>
        public static void ExitAplication()
        {
            try
            {
                // With no class name, any top-level window whose title is exactly
                // MAIN_WINDOW_TITLE matches. A zero handle means none was found, and nothing is
                // sent.
                IntPtr hWnd = FindWindow(null, MAIN_WINDOW_TITLE);
                if (hWnd != IntPtr.Zero)
                {
                    // PostMessage only queues the message, so the running copy handles it later.
                    // Its return value is not checked.
                    PostMessage(hWnd, WM_APP_EXIT, IntPtr.Zero, IntPtr.Zero);
                }
            }
            catch (Exception e)
            {
                // user32がない環境(Mono)ではログに残して終わる
                LogAPI.WriteException("ExitAplication : " + e.Message);
            }
        }
    }
}
