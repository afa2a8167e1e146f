/*
 * Fixed-size window centred on its parent, holding a fill-docked, read-only, scrollable, unwrapped
 * multiline text box that callers fill through textError.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BHT_900_Easy_Pack_Ad_Setting_Tool
{
    /// <summary>
    /// 設定ファイル読み込み時のエラー一覧
    /// </summary>
    class WarnForm : Form
    {
        // エラー内容
        internal TextBox textError;

        public WarnForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.textError = new TextBox();
            this.SuspendLayout();
            // 
            // textError
            // 
            this.textError.Dock = DockStyle.Fill;
            this.textError.Multiline = true;
            this.textError.Name = "textError";
            this.textError.ReadOnly = true;
            this.textError.ScrollBars = ScrollBars.Both;
            this.textError.WordWrap = false;
            // 
            // WarnForm
            // 
            this.ClientSize = new Size(560, 320);
            this.Controls.Add(this.textError);
            this.Name = "WarnForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Properties.Resources.TITLE_APPLICATION;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
