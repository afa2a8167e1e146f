/*
 * Window whose only content is a fill-docked WebBrowser, which goes to the browser home page when
 * the form loads. If navigation throws, the exception message is logged and the form stays open
 * with an empty browser.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EzAdTrans
{
    /// <summary>
    /// ブラウザ(初期ページ)表示フォーム
    /// </summary>
    public class FormBrowser : Form
    {
        // ブラウザ
        private WebBrowser webBrowser;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormBrowser()
        {
            this.webBrowser = new WebBrowser();
            this.webBrowser.Dock = DockStyle.Fill;
            this.webBrowser.Name = "webBrowser";
            this.Controls.Add(this.webBrowser);
            this.ClientSize = new Size(640, 480);
            this.Name = "FormBrowser";
            this.Text = Resources.Resources.APPLICATION_NAME;
            this.ShowInTaskbar = false;
            // Navigation waits for Load, so it happens only when the form is first shown, not at
            // construction.
            this.Load += new EventHandler(this.Action_Load);
            // 生成直後にBeginInvokeされるのでハンドルをここで作る
            this.CreateHandle();
        }

        /// <summary>
        /// フォームロード(ホームページを表示)
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント</param>
        private void Action_Load(object sender, EventArgs e)
        {
            try
            {
                // GoHome goes to the home page set in the system's Internet Explorer settings.
                this.webBrowser.GoHome();
            }
            catch (Exception ex)
            {
                // Only the message is logged, so the stack trace is lost.
                LogAPI.WriteException(ex.Message);
            }
        }
    }
}
