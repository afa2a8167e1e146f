/*
 * Shows messages in custom top-most dialog windows and keeps each open one in a locked list, so
 * CloseMessage can close them from any thread. GetErrorMessage maps error numbers to resource
 * strings. ShowErrorMessage, ShowMessage and MessageCheckAPI all pass through Show, which either
 * blocks the caller until the dialog is answered or shows it on a background STA thread and
 * returns at once. Forms add themselves to the list on Load and remove themselves on FormClosed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace EzAdTrans
{
    /// <summary>
    /// メッセージ表示クラス
    /// 停止・終了時に閉じられるよう、メッセージは専用のウィンドウで表示する
    /// </summary>
    class MessageAPI
    {
        // 表示中のメッセージウィンドウ
        private readonly List<Form> m_zForms = new List<Form>();

        /// <summary>
        /// エラーメッセージ表示
        /// </summary>
        /// <param name="error">エラー番号</param>
        /// <param name="isFileExistMessage">ファイル都合エラーでもメッセージ表示するフラグ</param>
        /// <param name="isThreadRock">スレッドロックフラグ(応答があるまで呼出し元を止める)</param>
        public void ShowErrorMessage(int error, bool isFileExistMessage, bool isThreadRock)
        {
            // The error is logged even when the -10005 case below shows nothing.
            LogAPI.WriteSequence("Error Message : " + error);
            // 同期フォルダにファイルがあるエラーはフォルダを開くのでメッセージは出さない
            if (!isFileExistMessage && error == -10005)
            {
                return;
            }
            Show(GetErrorMessage(error), MessageBoxButtons.OK, isThreadRock);
        }

        /// <summary>
        /// メッセージ表示(応答を返す)
        /// </summary>
        /// <param name="text">メッセージ</param>
        /// <param name="buttons">出力ボタン情報</param>
        /// <returns>応答</returns>
        public DialogResult ShowMessage(string text, MessageBoxButtons buttons)
        {
            // Always blocks, because the answer must be returned to the caller.
            return Show(text, buttons, true);
        }

        /// <summary>
        /// 表示中のメッセージを閉じる
        /// </summary>
        public void CloseMessage()
        {
            Form[] forms;
            // The list is copied under the lock and the forms are closed outside it, because each
            // FormClosed handler also locks m_zForms and removes its form.
            lock (m_zForms)
            {
                forms = m_zForms.ToArray();
            }
            foreach (Form form in forms)
            {
                try
                {
                    // BeginInvoke posts Close to the thread that owns the form, since a dialog may
                    // run on its own thread. If it throws, for example because the handle is gone,
                    // the exception is logged and the loop moves on to the next form.
                    form.BeginInvoke(new MethodInvoker(form.Close));
                }
                catch (Exception e)
                {
                    LogAPI.WriteException(e.Message);
                }
            }
        }

        /// <summary>
        /// 受信確認(同期フォルダに受信ファイルがなければエラー表示)
        /// </summary>
        public void MessageCheckAPI()
        {
            Config cfg = new Config();
            cfg.Load(FileAPI.GetConfigFileName());
            int count = 0;
            try
            {
                // A missing folder and a listing exception both leave count at 0, so both show the
                // error. Only top-level files are counted, not subfolders.
                if (Directory.Exists(cfg.Path))
                {
                    count = Directory.GetFiles(cfg.Path).Length;
                }
            }
            catch (Exception e)
            {
                LogAPI.WriteException(e.Message);
            }
            LogAPI.WriteSequence("Message Check : " + count);
            if (count == 0)
            {
                Show(Resources.Resources.ERROR_SYNCFILEEXIST, MessageBoxButtons.OK, true);
            }
        }

        /// <summary>
        /// エラー番号に対応するメッセージを取得
        /// </summary>
        /// <param name="error">エラー番号</param>
        /// <returns>メッセージ</returns>
        private static string GetErrorMessage(int error)
        {
            // Ymodemの結果(転送ツールの終了コード-20000、例外時は-19899)
            if (error < -10099)
            {
                return Resources.Resources.ERROR_YMODEM;
            }
            if (error == (int)ErrorCode.INTERNAL_ERROR)
            {
                return Resources.Resources.ERROR_AUTOPORT;
            }
            // Codes not listed fall to ERROR_PROGRAM. This includes 0 and the ErrorCode values
            // -10007, -10010, -10012, -10018 and -10020. -10021, which two ErrorCode names share,
            // maps to ERROR_TMPACCESS.
            switch (error)
            {
                case -10000: return Resources.Resources.ERROR_BHTRESPONSE;
                case -10001:
                case -10026: return Resources.Resources.ERROR_SYNCPORTOPEN;
                case -10002: return Resources.Resources.ERROR_DIRCREATE;
                case -10003: return Resources.Resources.ERROR_DIRACCESS;
                case -10004: return Resources.Resources.ERROR_FILEACCESS;
                case -10005: return Resources.Resources.ERROR_EXISTFILE;
                case -10006: return Resources.Resources.ERROR_FILENAME;
                case -10011: return Resources.Resources.ERROR_TIMEOUT;
                case -10015: return Resources.Resources.ERROR_CANCEL;
                case -10016: return Resources.Resources.ERROR_SEND;
                case -10017: return Resources.Resources.ERROR_BHTRENAME;
                case -10019: return Resources.Resources.ERROR_TMPCREATE;
                case -10021: return Resources.Resources.ERROR_TMPACCESS;
                case -10023: return Resources.Resources.ERROR_EXEEXISTSTART;
                case -10024: return Resources.Resources.ERROR_PORTUNACCESS;
                case -10025: return Resources.Resources.ERROR_REOPENPORT;
                default:     return Resources.Resources.ERROR_PROGRAM;
            }
        }

        /// <summary>
        /// メッセージウィンドウ表示
        /// </summary>
        /// <param name="text">メッセージ</param>
        /// <param name="buttons">出力ボタン情報</param>
        /// <param name="isThreadRock">true : 応答まで呼出し元で待つ, false : 別スレッドで表示して戻る</param>
        /// <returns>応答(待たない場合はNone)</returns>
        private DialogResult Show(string text, MessageBoxButtons buttons, bool isThreadRock)
        {
            DialogResult result = DialogResult.None;
            // result is captured by this closure. In the background case, Show returns before the
            // dialog sets it, so the caller gets None.
            ThreadStart show = delegate
            {
                using (Form form = CreateMessageForm(text, buttons))
                {
                    // ShowDialog runs its own modal loop, so it works on a fresh thread without
                    // Application.Run. The using block disposes the form once it closes.
                    result = form.ShowDialog();
                }
            };
            if (isThreadRock)
            {
                show();
            }
            else
            {
                Thread thread = new Thread(show);
                thread.IsBackground = true;
                // WinForms dialogs need an STA thread. Because IsBackground is set, the process
                // can exit without waiting for an unanswered dialog.
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
            }
            return result;
        }

        /// <summary>
        /// メッセージウィンドウ作成
        /// </summary>
        /// <param name="text">メッセージ</param>
        /// <param name="buttons">出力ボタン情報</param>
        /// <returns>フォーム</returns>
        private Form CreateMessageForm(string text, MessageBoxButtons buttons)
        {
            Form form = new Form();
            form.Text = Resources.Resources.APPLICATION_NAME;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowInTaskbar = false;
            form.TopMost = true;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.ClientSize = new Size(400, 150);

            Label label = new Label();
            label.Text = text;
            label.Name = "labelMessage";
            label.SetBounds(12, 12, 376, 90);
            form.Controls.Add(label);

            // Any value other than YesNo gets a single OK button; for example, OKCancel shows only
            // OK.
            DialogResult[] results = (buttons == MessageBoxButtons.YesNo)
                ? new DialogResult[] { DialogResult.Yes, DialogResult.No }
                : new DialogResult[] { DialogResult.OK };
            string[] texts = (buttons == MessageBoxButtons.YesNo)
                ? new string[] { "はい", "いいえ" }
                : new string[] { "OK" };
            for (int i = 0; i < results.Length; i++)
            {
                Button button = new Button();
                button.Text = texts[i];
                button.Name = "button" + results[i].ToString();
                button.DialogResult = results[i];
                // Buttons are right-aligned: x = 400 - (count - i) * 90. For YesNo, Yes is at 220
                // and No at 310. A lone OK is at 310. Each button is 80 wide, leaving 10 px to the
                // right edge.
                button.SetBounds(400 - (results.Length - i) * 90, 112, 80, 26);
                form.Controls.Add(button);
            }

            // 表示し始めから閉じられるよう、表示前(Load)に登録
            form.Load += delegate { lock (m_zForms) { m_zForms.Add(form); } };
            form.FormClosed += delegate { lock (m_zForms) { m_zForms.Remove(form); } };
            return form;
        }
    }
}
