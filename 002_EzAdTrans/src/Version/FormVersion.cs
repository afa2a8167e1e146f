/*
 * Version dialog that lists every .exe and then every .dll in the folder holding this assembly,
 * each with the file version from its version resource. The list is filled once in the
 * constructor, and the OK button closes the dialog with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EzAdTrans.Version
{
    /// <summary>
    /// バージョンダイアログ
    /// </summary>
    public class FormVersion : Form
    {
        private ListView listVersion;
        private Button buttonOK;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormVersion()
        {
            InitializeComponent();
            // プログラムのファイルとバージョンを一覧表示
            foreach (WorkVersion version in GetVersions())
            {
                this.listVersion.Items.Add(new ListViewItem(new string[] { version.szFileName, version.szFileVersion }));
            }
        }

        /// <summary>
        /// デザイン
        /// </summary>
        private void InitializeComponent()
        {
            this.listVersion = new ListView();
            this.buttonOK = new Button();
            // 
            // listVersion
            // 
            this.listVersion.Name = "listVersion";
            this.listVersion.View = View.Details;
            this.listVersion.FullRowSelect = true;
            this.listVersion.SetBounds(12, 12, 360, 180);
            this.listVersion.Columns.Add("ファイル名", 220);
            this.listVersion.Columns.Add("バージョン", 120);
            // 
            // buttonOK
            // 
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Text = "OK";
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.SetBounds(297, 202, 75, 26);
            // 
            // FormVersion
            // 
            this.AcceptButton = this.buttonOK;
            this.ClientSize = new Size(384, 240);
            this.Controls.Add(this.listVersion);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormVersion";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "バージョン情報";
        }

        /// <summary>
        /// プログラムフォルダのファイルのバージョン取得
        /// </summary>
        /// <returns>バージョン一覧</returns>
        private static List<WorkVersion> GetVersions()
        {
            List<WorkVersion> versions = new List<WorkVersion>();
            // Only the top level of the assembly's own folder is searched; subfolders are not
            // included.
            string dir = Path.GetDirectoryName(typeof(FormVersion).Assembly.Location);
            List<string> files = new List<string>(Directory.GetFiles(dir, "*.exe"));
            files.AddRange(Directory.GetFiles(dir, "*.dll"));
            foreach (string file in files)
            {
                WorkVersion version = new WorkVersion();
                version.szFileName = Path.GetFileName(file);
                // Files without a version resource show an empty version instead of null.
                version.szFileVersion = FileVersionInfo.GetVersionInfo(file).FileVersion ?? string.Empty;
                versions.Add(version);
            }
            return versions;
        }
    }
}
