namespace BHT_900_Easy_Pack_Ad_Setting_Tool
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.contextAddWork = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuAddCollect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAddPairCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAddMultiCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.treeView = new System.Windows.Forms.TreeView();
            this.buttonAddWork = new System.Windows.Forms.Button();
            this.buttonAddHeader = new System.Windows.Forms.Button();
            this.buttonAddData = new System.Windows.Forms.Button();
            this.buttonUp = new System.Windows.Forms.Button();
            this.buttonDown = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.panelCommon = new System.Windows.Forms.Panel();
            this.labelAutoPowerOff = new System.Windows.Forms.Label();
            this.numericAutoPowerOff = new System.Windows.Forms.NumericUpDown();
            this.groupSystem = new System.Windows.Forms.GroupBox();
            this.radioUseSystem = new System.Windows.Forms.RadioButton();
            this.radioEachSetting = new System.Windows.Forms.RadioButton();
            this.labelBuzzVib = new System.Windows.Forms.Label();
            this.comboBuzzVib = new System.Windows.Forms.ComboBox();
            this.labelBuzzVol = new System.Windows.Forms.Label();
            this.comboBuzzVol = new System.Windows.Forms.ComboBox();
            this.labelLCDBright = new System.Windows.Forms.Label();
            this.comboLCDBright = new System.Windows.Forms.ComboBox();
            this.labelLCDPowerSave = new System.Windows.Forms.Label();
            this.comboLCDPowerSave = new System.Windows.Forms.ComboBox();
            this.panelCollect = new System.Windows.Forms.Panel();
            this.labelWorkNameCollect = new System.Windows.Forms.Label();
            this.textWorkNameCollect = new System.Windows.Forms.TextBox();
            this.labelFileName = new System.Windows.Forms.Label();
            this.textFileName = new System.Windows.Forms.TextBox();
            this.labelAutoDate = new System.Windows.Forms.Label();
            this.comboAutoDate = new System.Windows.Forms.ComboBox();
            this.panelItem = new System.Windows.Forms.Panel();
            this.labelItemName = new System.Windows.Forms.Label();
            this.textItemName = new System.Windows.Forms.TextBox();
            this.labelInputWay = new System.Windows.Forms.Label();
            this.comboInputWay = new System.Windows.Forms.ComboBox();
            this.labelBarcode = new System.Windows.Forms.Label();
            this.comboBarcode = new System.Windows.Forms.ComboBox();
            this.labelReInput = new System.Windows.Forms.Label();
            this.comboReInput = new System.Windows.Forms.ComboBox();
            this.labelMinDigit = new System.Windows.Forms.Label();
            this.numericMinDigit = new System.Windows.Forms.NumericUpDown();
            this.labelMaxDigit = new System.Windows.Forms.Label();
            this.numericMaxDigit = new System.Windows.Forms.NumericUpDown();
            this.buttonAdvSetItem = new System.Windows.Forms.Button();
            this.groupAdvSetItem = new System.Windows.Forms.GroupBox();
            this.labelAddOnItem = new System.Windows.Forms.Label();
            this.comboAddOnItem = new System.Windows.Forms.ComboBox();
            this.labelCheckDigitItem = new System.Windows.Forms.Label();
            this.comboCheckDigitItem = new System.Windows.Forms.ComboBox();
            this.labelStartCharItem = new System.Windows.Forms.Label();
            this.comboStartChar = new System.Windows.Forms.ComboBox();
            this.labelStopCharItem = new System.Windows.Forms.Label();
            this.comboStopChar = new System.Windows.Forms.ComboBox();
            this.panelCheck = new System.Windows.Forms.Panel();
            this.labelWorkNameCheck = new System.Windows.Forms.Label();
            this.textWorkNameCheck = new System.Windows.Forms.TextBox();
            this.labelMasterName = new System.Windows.Forms.Label();
            this.textMasterName = new System.Windows.Forms.TextBox();
            this.buttonAdvSetCheck = new System.Windows.Forms.Button();
            this.groupAdvSetCheck = new System.Windows.Forms.GroupBox();
            this.labelAddOnCheck = new System.Windows.Forms.Label();
            this.comboAddOnCheck = new System.Windows.Forms.ComboBox();
            this.labelCheckDigitCheck = new System.Windows.Forms.Label();
            this.comboCheckDigitCheck = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericAutoPowerOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMinDigit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxDigit)).BeginInit();
            this.menuStrip.SuspendLayout();
            this.contextAddWork.SuspendLayout();
            this.panelCommon.SuspendLayout();
            this.groupSystem.SuspendLayout();
            this.panelCollect.SuspendLayout();
            this.panelItem.SuspendLayout();
            this.groupAdvSetItem.SuspendLayout();
            this.panelCheck.SuspendLayout();
            this.groupAdvSetCheck.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuFile });
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(712, 24);
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuNew, this.menuOpen, this.menuSave, this.menuSeparator, this.menuExit });
            this.menuFile.Name = "menuFile";
            this.menuFile.Text = "ファイル(&F)";
            // 
            // menuNew
            // 
            this.menuNew.Name = "menuNew";
            this.menuNew.Text = "新規作成(&N)";
            this.menuNew.Click += new System.EventHandler(this.menuNew_Click);
            // 
            // menuOpen
            // 
            this.menuOpen.Name = "menuOpen";
            this.menuOpen.Text = "開く(&O)...";
            this.menuOpen.Click += new System.EventHandler(this.menuOpen_Click);
            // 
            // menuSave
            // 
            this.menuSave.Name = "menuSave";
            this.menuSave.Text = "名前を付けて保存(&S)...";
            this.menuSave.Click += new System.EventHandler(this.menuSave_Click);
            // 
            // menuExit
            // 
            this.menuExit.Name = "menuExit";
            this.menuExit.Text = "終了(&X)";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // contextAddWork
            // 
            this.contextAddWork.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuAddCollect, this.menuAddPairCheck, this.menuAddMultiCheck });
            this.contextAddWork.Name = "contextAddWork";
            // 
            // menuAddCollect
            // 
            this.menuAddCollect.Name = "menuAddCollect";
            this.menuAddCollect.Text = global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.DESCRIPTION_COLLECT;
            this.menuAddCollect.Click += new System.EventHandler(this.menuAddCollect_Click);
            // 
            // menuAddPairCheck
            // 
            this.menuAddPairCheck.Name = "menuAddPairCheck";
            this.menuAddPairCheck.Text = global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.DESCRIPTION_PAIR_CHECK;
            this.menuAddPairCheck.Click += new System.EventHandler(this.menuAddPairCheck_Click);
            // 
            // menuAddMultiCheck
            // 
            this.menuAddMultiCheck.Name = "menuAddMultiCheck";
            this.menuAddMultiCheck.Text = global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.DESCRIPTION_MULTI_CHECK;
            this.menuAddMultiCheck.Click += new System.EventHandler(this.menuAddMultiCheck_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.FILTER_FILE_KIND + "|*.04D;*.04P|" + global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.FILTER_ALL_FILE + "|*.*";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = this.openFileDialog.Filter;
            this.saveFileDialog.OverwritePrompt = false;
            // 
            // treeView
            // 
            this.treeView.Location = new System.Drawing.Point(12, 32);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(266, 420);
            this.treeView.TabIndex = 0;
            this.treeView.HideSelection = false;
            this.treeView.ImageList = this.imageList;
            this.treeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] { new System.Windows.Forms.TreeNode(global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.DESCRIPTION_COMMON), new System.Windows.Forms.TreeNode(global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.DESCRIPTION_WORK_VIEW) });
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            // 
            // buttonAddWork
            // 
            this.buttonAddWork.Location = new System.Drawing.Point(12, 460);
            this.buttonAddWork.Name = "buttonAddWork";
            this.buttonAddWork.Size = new System.Drawing.Size(86, 25);
            this.buttonAddWork.TabIndex = 1;
            this.buttonAddWork.Text = "ワーク追加";
            this.buttonAddWork.UseVisualStyleBackColor = true;
            this.buttonAddWork.Click += new System.EventHandler(this.buttonAddWork_Click);
            // 
            // buttonAddHeader
            // 
            this.buttonAddHeader.Location = new System.Drawing.Point(102, 460);
            this.buttonAddHeader.Name = "buttonAddHeader";
            this.buttonAddHeader.Size = new System.Drawing.Size(86, 25);
            this.buttonAddHeader.TabIndex = 2;
            this.buttonAddHeader.Text = "ヘッダ追加";
            this.buttonAddHeader.UseVisualStyleBackColor = true;
            this.buttonAddHeader.Click += new System.EventHandler(this.buttonAddHeader_Click);
            // 
            // buttonAddData
            // 
            this.buttonAddData.Location = new System.Drawing.Point(192, 460);
            this.buttonAddData.Name = "buttonAddData";
            this.buttonAddData.Size = new System.Drawing.Size(86, 25);
            this.buttonAddData.TabIndex = 3;
            this.buttonAddData.Text = "データ追加";
            this.buttonAddData.UseVisualStyleBackColor = true;
            this.buttonAddData.Click += new System.EventHandler(this.buttonAddData_Click);
            // 
            // buttonUp
            // 
            this.buttonUp.Location = new System.Drawing.Point(12, 490);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(86, 25);
            this.buttonUp.TabIndex = 4;
            this.buttonUp.Text = "上へ";
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // buttonDown
            // 
            this.buttonDown.Location = new System.Drawing.Point(102, 490);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(86, 25);
            this.buttonDown.TabIndex = 5;
            this.buttonDown.Text = "下へ";
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(192, 490);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(86, 25);
            this.buttonDelete.TabIndex = 6;
            this.buttonDelete.Text = "削除";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // panelCommon
            // 
            this.panelCommon.Controls.Add(this.groupSystem);
            this.panelCommon.Controls.Add(this.numericAutoPowerOff);
            this.panelCommon.Controls.Add(this.labelAutoPowerOff);
            this.panelCommon.Location = new System.Drawing.Point(290, 32);
            this.panelCommon.Name = "panelCommon";
            this.panelCommon.Size = new System.Drawing.Size(410, 470);
            this.panelCommon.TabIndex = 7;
            this.panelCommon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCommon.Visible = false;
            // 
            // labelAutoPowerOff
            // 
            this.labelAutoPowerOff.Location = new System.Drawing.Point(10, 15);
            this.labelAutoPowerOff.Name = "labelAutoPowerOff";
            this.labelAutoPowerOff.Size = new System.Drawing.Size(180, 15);
            this.labelAutoPowerOff.TabIndex = 8;
            this.labelAutoPowerOff.Text = global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.DESCRIPTION_AUTO_POWER_OFF;
            // 
            // numericAutoPowerOff
            // 
            this.numericAutoPowerOff.Location = new System.Drawing.Point(200, 12);
            this.numericAutoPowerOff.Name = "numericAutoPowerOff";
            this.numericAutoPowerOff.Size = new System.Drawing.Size(80, 19);
            this.numericAutoPowerOff.TabIndex = 9;
            this.numericAutoPowerOff.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numericAutoPowerOff.Maximum = new decimal(new int[] { 32767, 0, 0, 0 });
            this.numericAutoPowerOff.ValueChanged += new System.EventHandler(this.numericAutoPowerOff_ValueChanged);
            // 
            // groupSystem
            // 
            this.groupSystem.Controls.Add(this.comboLCDPowerSave);
            this.groupSystem.Controls.Add(this.labelLCDPowerSave);
            this.groupSystem.Controls.Add(this.comboLCDBright);
            this.groupSystem.Controls.Add(this.labelLCDBright);
            this.groupSystem.Controls.Add(this.comboBuzzVol);
            this.groupSystem.Controls.Add(this.labelBuzzVol);
            this.groupSystem.Controls.Add(this.comboBuzzVib);
            this.groupSystem.Controls.Add(this.labelBuzzVib);
            this.groupSystem.Controls.Add(this.radioEachSetting);
            this.groupSystem.Controls.Add(this.radioUseSystem);
            this.groupSystem.Location = new System.Drawing.Point(10, 45);
            this.groupSystem.Name = "groupSystem";
            this.groupSystem.Size = new System.Drawing.Size(385, 190);
            this.groupSystem.TabIndex = 10;
            this.groupSystem.Text = global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.DESCRIPTION_SYSTEM_SETTING;
            this.groupSystem.TabStop = false;
            // 
            // radioUseSystem
            // 
            this.radioUseSystem.Location = new System.Drawing.Point(10, 22);
            this.radioUseSystem.Name = "radioUseSystem";
            this.radioUseSystem.Size = new System.Drawing.Size(170, 20);
            this.radioUseSystem.TabIndex = 11;
            this.radioUseSystem.Text = "システム設定を使う";
            this.radioUseSystem.CheckedChanged += new System.EventHandler(this.radioUseSystem_CheckedChanged);
            // 
            // radioEachSetting
            // 
            this.radioEachSetting.Location = new System.Drawing.Point(190, 22);
            this.radioEachSetting.Name = "radioEachSetting";
            this.radioEachSetting.Size = new System.Drawing.Size(170, 20);
            this.radioEachSetting.TabIndex = 12;
            this.radioEachSetting.Text = "個別に設定する";
            this.radioEachSetting.CheckedChanged += new System.EventHandler(this.radioEachSetting_CheckedChanged);
            // 
            // labelBuzzVib
            // 
            this.labelBuzzVib.Location = new System.Drawing.Point(10, 63);
            this.labelBuzzVib.Name = "labelBuzzVib";
            this.labelBuzzVib.Size = new System.Drawing.Size(180, 15);
            this.labelBuzzVib.TabIndex = 13;
            this.labelBuzzVib.Text = global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.DESCRIPTION_BUZZ_VIB;
            // 
            // comboBuzzVib
            // 
            this.comboBuzzVib.Location = new System.Drawing.Point(200, 60);
            this.comboBuzzVib.Name = "comboBuzzVib";
            this.comboBuzzVib.Size = new System.Drawing.Size(170, 20);
            this.comboBuzzVib.TabIndex = 14;
            this.comboBuzzVib.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBuzzVib.Items.AddRange(new object[] { "システム設定", "0", "1", "2", "3" });
            this.comboBuzzVib.SelectedIndexChanged += new System.EventHandler(this.comboBuzzVib_SelectedIndexChanged);
            // 
            // labelBuzzVol
            // 
            this.labelBuzzVol.Location = new System.Drawing.Point(10, 93);
            this.labelBuzzVol.Name = "labelBuzzVol";
            this.labelBuzzVol.Size = new System.Drawing.Size(180, 15);
            this.labelBuzzVol.TabIndex = 15;
            this.labelBuzzVol.Text = global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.DESCRIPTION_BUZZ_VOL;
            // 
            // comboBuzzVol
            // 
            this.comboBuzzVol.Location = new System.Drawing.Point(200, 90);
            this.comboBuzzVol.Name = "comboBuzzVol";
            this.comboBuzzVol.Size = new System.Drawing.Size(170, 20);
            this.comboBuzzVol.TabIndex = 16;
            this.comboBuzzVol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBuzzVol.Items.AddRange(new object[] { "システム設定", "0", "1", "2", "3" });
            this.comboBuzzVol.SelectedIndexChanged += new System.EventHandler(this.comboBuzzVol_SelectedIndexChanged);
            // 
            // labelLCDBright
            // 
            this.labelLCDBright.Location = new System.Drawing.Point(10, 123);
            this.labelLCDBright.Name = "labelLCDBright";
            this.labelLCDBright.Size = new System.Drawing.Size(180, 15);
            this.labelLCDBright.TabIndex = 17;
            this.labelLCDBright.Text = global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.DESCRIPTION_LCD_BRIGHT;
            // 
            // comboLCDBright
            // 
            this.comboLCDBright.Location = new System.Drawing.Point(200, 120);
            this.comboLCDBright.Name = "comboLCDBright";
            this.comboLCDBright.Size = new System.Drawing.Size(170, 20);
            this.comboLCDBright.TabIndex = 18;
            this.comboLCDBright.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLCDBright.Items.AddRange(new object[] { "システム設定", "0", "1", "2", "3", "4", "5" });
            this.comboLCDBright.SelectedIndexChanged += new System.EventHandler(this.comboLCDBright_SelectedIndexChanged);
            // 
            // labelLCDPowerSave
            // 
            this.labelLCDPowerSave.Location = new System.Drawing.Point(10, 153);
            this.labelLCDPowerSave.Name = "labelLCDPowerSave";
            this.labelLCDPowerSave.Size = new System.Drawing.Size(180, 15);
            this.labelLCDPowerSave.TabIndex = 19;
            this.labelLCDPowerSave.Text = global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.DESCRIPTION_LCD_POWER_SAVE;
            // 
            // comboLCDPowerSave
            // 
            this.comboLCDPowerSave.Location = new System.Drawing.Point(200, 150);
            this.comboLCDPowerSave.Name = "comboLCDPowerSave";
            this.comboLCDPowerSave.Size = new System.Drawing.Size(170, 20);
            this.comboLCDPowerSave.TabIndex = 20;
            this.comboLCDPowerSave.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLCDPowerSave.Items.AddRange(new object[] { "システム設定", "0", "5", "10", "15", "20", "25", "30" });
            this.comboLCDPowerSave.SelectedIndexChanged += new System.EventHandler(this.comboLCDPowerSave_SelectedIndexChanged);
            // 
            // panelCollect
            // 
            this.panelCollect.Controls.Add(this.comboAutoDate);
            this.panelCollect.Controls.Add(this.labelAutoDate);
            this.panelCollect.Controls.Add(this.textFileName);
            this.panelCollect.Controls.Add(this.labelFileName);
            this.panelCollect.Controls.Add(this.textWorkNameCollect);
            this.panelCollect.Controls.Add(this.labelWorkNameCollect);
            this.panelCollect.Location = new System.Drawing.Point(290, 32);
            this.panelCollect.Name = "panelCollect";
            this.panelCollect.Size = new System.Drawing.Size(410, 470);
            this.panelCollect.TabIndex = 21;
            this.panelCollect.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCollect.Visible = false;
            // 
            // labelWorkNameCollect
            // 
            this.labelWorkNameCollect.Location = new System.Drawing.Point(10, 15);
            this.labelWorkNameCollect.Name = "labelWorkNameCollect";
            this.labelWorkNameCollect.Size = new System.Drawing.Size(180, 15);
            this.labelWorkNameCollect.TabIndex = 22;
            this.labelWorkNameCollect.Text = global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.DESCRIPTION_WORK_NAME;
            // 
            // textWorkNameCollect
            // 
            this.textWorkNameCollect.Location = new System.Drawing.Point(200, 12);
            this.textWorkNameCollect.Name = "textWorkNameCollect";
            this.textWorkNameCollect.Size = new System.Drawing.Size(170, 19);
            this.textWorkNameCollect.TabIndex = 23;
            this.textWorkNameCollect.TextChanged += new System.EventHandler(this.textWorkNameCollect_TextChanged);
            this.textWorkNameCollect.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textWorkNameCollect_KeyPress);
            // 
            // labelFileName
            // 
            this.labelFileName.Location = new System.Drawing.Point(10, 45);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Size = new System.Drawing.Size(180, 15);
            this.labelFileName.TabIndex = 24;
            this.labelFileName.Text = global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.DESCRIPTION_FILE_NAME;
            // 
            // textFileName
            // 
            this.textFileName.Location = new System.Drawing.Point(200, 42);
            this.textFileName.Name = "textFileName";
            this.textFileName.Size = new System.Drawing.Size(170, 19);
            this.textFileName.TabIndex = 25;
            this.textFileName.TextChanged += new System.EventHandler(this.textFileName_TextChanged);
            this.textFileName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textFileName_KeyPress);
            // 
            // labelAutoDate
            // 
            this.labelAutoDate.Location = new System.Drawing.Point(10, 75);
            this.labelAutoDate.Name = "labelAutoDate";
            this.labelAutoDate.Size = new System.Drawing.Size(180, 15);
            this.labelAutoDate.TabIndex = 26;
            this.labelAutoDate.Text = global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.DESCRIPTION_AUTO_DATE;
            // 
            // comboAutoDate
            // 
            this.comboAutoDate.Location = new System.Drawing.Point(200, 72);
            this.comboAutoDate.Name = "comboAutoDate";
            this.comboAutoDate.Size = new System.Drawing.Size(170, 20);
            this.comboAutoDate.TabIndex = 27;
            this.comboAutoDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAutoDate.Items.AddRange(new object[] { "0", "1", "2", "3", "4" });
            this.comboAutoDate.SelectedIndexChanged += new System.EventHandler(this.comboAutoDate_SelectedIndexChanged);
            // 
            // panelItem
            // 
            this.panelItem.Controls.Add(this.groupAdvSetItem);
            this.panelItem.Controls.Add(this.buttonAdvSetItem);
            this.panelItem.Controls.Add(this.numericMaxDigit);
            this.panelItem.Controls.Add(this.labelMaxDigit);
            this.panelItem.Controls.Add(this.numericMinDigit);
            this.panelItem.Controls.Add(this.labelMinDigit);
            this.panelItem.Controls.Add(this.comboReInput);
            this.panelItem.Controls.Add(this.labelReInput);
            this.panelItem.Controls.Add(this.comboBarcode);
            this.panelItem.Controls.Add(this.labelBarcode);
            this.panelItem.Controls.Add(this.comboInputWay);
            this.panelItem.Controls.Add(this.labelInputWay);
            this.panelItem.Controls.Add(this.textItemName);
            this.panelItem.Controls.Add(this.labelItemName);
            this.panelItem.Location = new System.Drawing.Point(290, 32);
            this.panelItem.Name = "panelItem";
            this.panelItem.Size = new System.Drawing.Size(410, 470);
            this.panelItem.TabIndex = 28;
            this.panelItem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelItem.Visible = false;
            // 
            // labelItemName
            // 
            this.labelItemName.Location = new System.Drawing.Point(10, 15);
            this.labelItemName.Name = "labelItemName";
            this.labelItemName.Size = new System.Drawing.Size(180, 15);
            this.labelItemName.TabIndex = 29;
            this.labelItemName.Text = global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.DESCRIPTION_ITEM_NAME;
            // 
            // textItemName
            // 
            this.textItemName.Location = new System.Drawing.Point(200, 12);
            this.textItemName.Name = "textItemName";
            this.textItemName.Size = new System.Drawing.Size(170, 19);
            this.textItemName.TabIndex = 30;
            this.textItemName.TextChanged += new System.EventHandler(this.textItemName_TextChanged);
            this.textItemName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textItemName_KeyPress);
            // 
            // labelInputWay
            // 
            this.labelInputWay.Location = new System.Drawing.Point(10, 45);
            this.labelInputWay.Name = "labelInputWay";
            this.labelInputWay.Size = new System.Drawing.Size(180, 15);
            this.labelInputWay.TabIndex = 31;
            this.labelInputWay.Text = global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.DESCRIPTION_INPUT_WAY;
            // 
            // comboInputWay
            // 
            this.comboInputWay.Location = new System.Drawing.Point(200, 42);
            this.comboInputWay.Name = "comboInputWay";
            this.comboInputWay.Size = new System.Drawing.Size(170, 20);
            this.comboInputWay.TabIndex = 32;
            this.comboInputWay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboInputWay.Items.AddRange(new object[] { "バーコード入力", "キー入力", "キー入力+バーコード入力" });
            this.comboInputWay.SelectedIndexChanged += new System.EventHandler(this.comboInputWay_SelectedIndexChanged);
            // 
            // labelBarcode
            // 
            this.labelBarcode.Location = new System.Drawing.Point(10, 75);
            this.labelBarcode.Name = "labelBarcode";
            this.labelBarcode.Size = new System.Drawing.Size(180, 15);
            this.labelBarcode.TabIndex = 33;
            this.labelBarcode.Text = global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.DESCRIPTION_BARCODE;
            // 
            // comboBarcode
            // 
            this.comboBarcode.Location = new System.Drawing.Point(200, 72);
            this.comboBarcode.Name = "comboBarcode";
            this.comboBarcode.Size = new System.Drawing.Size(170, 20);
            this.comboBarcode.TabIndex = 34;
            this.comboBarcode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBarcode.Items.AddRange(new object[] { "POS", "ITF", "STF", "Codabar", "Code39", "Code93", "Code128", "RSS", "全て" });
            this.comboBarcode.SelectedIndexChanged += new System.EventHandler(this.comboBarcode_SelectedIndexChanged);
            // 
            // labelReInput
            // 
            this.labelReInput.Location = new System.Drawing.Point(10, 105);
            this.labelReInput.Name = "labelReInput";
            this.labelReInput.Size = new System.Drawing.Size(180, 15);
            this.labelReInput.TabIndex = 35;
            this.labelReInput.Text = global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.DESCRIPTION_OVERLAP;
            // 
            // comboReInput
            // 
            this.comboReInput.Location = new System.Drawing.Point(200, 102);
            this.comboReInput.Name = "comboReInput";
            this.comboReInput.Size = new System.Drawing.Size(170, 20);
            this.comboReInput.TabIndex = 36;
            this.comboReInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboReInput.Items.AddRange(new object[] { "なし", "あり" });
            this.comboReInput.SelectedIndexChanged += new System.EventHandler(this.comboReInput_SelectedIndexChanged);
            // 
            // labelMinDigit
            // 
            this.labelMinDigit.Location = new System.Drawing.Point(10, 135);
            this.labelMinDigit.Name = "labelMinDigit";
            this.labelMinDigit.Size = new System.Drawing.Size(180, 15);
            this.labelMinDigit.TabIndex = 37;
            this.labelMinDigit.Text = global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.DESCRIPTION_MIN_DIGIT;
            // 
            // numericMinDigit
            // 
            this.numericMinDigit.Location = new System.Drawing.Point(200, 132);
            this.numericMinDigit.Name = "numericMinDigit";
            this.numericMinDigit.Size = new System.Drawing.Size(80, 19);
            this.numericMinDigit.TabIndex = 38;
            this.numericMinDigit.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericMinDigit.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.numericMinDigit.ValueChanged += new System.EventHandler(this.numericMinDigit_ValueChanged);
            // 
            // labelMaxDigit
            // 
            this.labelMaxDigit.Location = new System.Drawing.Point(10, 165);
            this.labelMaxDigit.Name = "labelMaxDigit";
            this.labelMaxDigit.Size = new System.Drawing.Size(180, 15);
            this.labelMaxDigit.TabIndex = 39;
            this.labelMaxDigit.Text = global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.DESCRIPTION_MAX_DIGIT;
            // 
            // numericMaxDigit
            // 
            this.numericMaxDigit.Location = new System.Drawing.Point(200, 162);
            this.numericMaxDigit.Name = "numericMaxDigit";
            this.numericMaxDigit.Size = new System.Drawing.Size(80, 19);
            this.numericMaxDigit.TabIndex = 40;
            this.numericMaxDigit.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericMaxDigit.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.numericMaxDigit.ValueChanged += new System.EventHandler(this.numericMaxDigit_ValueChanged);
            // 
            // buttonAdvSetItem
            // 
            this.buttonAdvSetItem.Location = new System.Drawing.Point(10, 200);
            this.buttonAdvSetItem.Name = "buttonAdvSetItem";
            this.buttonAdvSetItem.Size = new System.Drawing.Size(170, 25);
            this.buttonAdvSetItem.TabIndex = 41;
            this.buttonAdvSetItem.Text = "バーコード詳細設定";
            this.buttonAdvSetItem.UseVisualStyleBackColor = true;
            this.buttonAdvSetItem.Click += new System.EventHandler(this.buttonAdvSetItem_Click);
            // 
            // groupAdvSetItem
            // 
            this.groupAdvSetItem.Controls.Add(this.comboStopChar);
            this.groupAdvSetItem.Controls.Add(this.labelStopCharItem);
            this.groupAdvSetItem.Controls.Add(this.comboStartChar);
            this.groupAdvSetItem.Controls.Add(this.labelStartCharItem);
            this.groupAdvSetItem.Controls.Add(this.comboCheckDigitItem);
            this.groupAdvSetItem.Controls.Add(this.labelCheckDigitItem);
            this.groupAdvSetItem.Controls.Add(this.comboAddOnItem);
            this.groupAdvSetItem.Controls.Add(this.labelAddOnItem);
            this.groupAdvSetItem.Location = new System.Drawing.Point(10, 235);
            this.groupAdvSetItem.Name = "groupAdvSetItem";
            this.groupAdvSetItem.Size = new System.Drawing.Size(385, 155);
            this.groupAdvSetItem.TabIndex = 42;
            this.groupAdvSetItem.Text = global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.DESCRIPTION_BARCODE;
            this.groupAdvSetItem.TabStop = false;
            this.groupAdvSetItem.Visible = false;
            // 
            // labelAddOnItem
            // 
            this.labelAddOnItem.Location = new System.Drawing.Point(10, 35);
            this.labelAddOnItem.Name = "labelAddOnItem";
            this.labelAddOnItem.Size = new System.Drawing.Size(180, 15);
            this.labelAddOnItem.TabIndex = 43;
            this.labelAddOnItem.Text = global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.DESCRIPTION_ADD_ON;
            // 
            // comboAddOnItem
            // 
            this.comboAddOnItem.Location = new System.Drawing.Point(200, 32);
            this.comboAddOnItem.Name = "comboAddOnItem";
            this.comboAddOnItem.Size = new System.Drawing.Size(170, 20);
            this.comboAddOnItem.TabIndex = 44;
            this.comboAddOnItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAddOnItem.Items.AddRange(new object[] { "なし", "あり" });
            this.comboAddOnItem.SelectedIndexChanged += new System.EventHandler(this.comboAddOnItem_SelectedIndexChanged);
            // 
            // labelCheckDigitItem
            // 
            this.labelCheckDigitItem.Location = new System.Drawing.Point(10, 65);
            this.labelCheckDigitItem.Name = "labelCheckDigitItem";
            this.labelCheckDigitItem.Size = new System.Drawing.Size(180, 15);
            this.labelCheckDigitItem.TabIndex = 45;
            this.labelCheckDigitItem.Text = global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.DESCRIPTION_CHECK_DIGIT;
            // 
            // comboCheckDigitItem
            // 
            this.comboCheckDigitItem.Location = new System.Drawing.Point(200, 62);
            this.comboCheckDigitItem.Name = "comboCheckDigitItem";
            this.comboCheckDigitItem.Size = new System.Drawing.Size(170, 20);
            this.comboCheckDigitItem.TabIndex = 46;
            this.comboCheckDigitItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCheckDigitItem.Items.AddRange(new object[] { "なし", "あり" });
            this.comboCheckDigitItem.SelectedIndexChanged += new System.EventHandler(this.comboCheckDigitItem_SelectedIndexChanged);
            // 
            // labelStartCharItem
            // 
            this.labelStartCharItem.Location = new System.Drawing.Point(10, 95);
            this.labelStartCharItem.Name = "labelStartCharItem";
            this.labelStartCharItem.Size = new System.Drawing.Size(180, 15);
            this.labelStartCharItem.TabIndex = 47;
            this.labelStartCharItem.Text = global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.DESCRIPTION_START_CHAR;
            // 
            // comboStartChar
            // 
            this.comboStartChar.Location = new System.Drawing.Point(200, 92);
            this.comboStartChar.Name = "comboStartChar";
            this.comboStartChar.Size = new System.Drawing.Size(170, 20);
            this.comboStartChar.TabIndex = 48;
            this.comboStartChar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboStartChar.Items.AddRange(new object[] { "?", "A", "B", "C", "D" });
            this.comboStartChar.SelectedIndexChanged += new System.EventHandler(this.comboStartChar_SelectedIndexChanged);
            // 
            // labelStopCharItem
            // 
            this.labelStopCharItem.Location = new System.Drawing.Point(10, 125);
            this.labelStopCharItem.Name = "labelStopCharItem";
            this.labelStopCharItem.Size = new System.Drawing.Size(180, 15);
            this.labelStopCharItem.TabIndex = 49;
            this.labelStopCharItem.Text = global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.DESCRIPTION_STOP_CHAR;
            // 
            // comboStopChar
            // 
            this.comboStopChar.Location = new System.Drawing.Point(200, 122);
            this.comboStopChar.Name = "comboStopChar";
            this.comboStopChar.Size = new System.Drawing.Size(170, 20);
            this.comboStopChar.TabIndex = 50;
            this.comboStopChar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboStopChar.Items.AddRange(new object[] { "?", "A", "B", "C", "D" });
            this.comboStopChar.SelectedIndexChanged += new System.EventHandler(this.comboStopChar_SelectedIndexChanged);
            // 
            // panelCheck
            // 
            this.panelCheck.Controls.Add(this.groupAdvSetCheck);
            this.panelCheck.Controls.Add(this.buttonAdvSetCheck);
            this.panelCheck.Controls.Add(this.textMasterName);
            this.panelCheck.Controls.Add(this.labelMasterName);
            this.panelCheck.Controls.Add(this.textWorkNameCheck);
            this.panelCheck.Controls.Add(this.labelWorkNameCheck);
            this.panelCheck.Location = new System.Drawing.Point(290, 32);
            this.panelCheck.Name = "panelCheck";
            this.panelCheck.Size = new System.Drawing.Size(410, 470);
            this.panelCheck.TabIndex = 51;
            this.panelCheck.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCheck.Visible = false;
            // 
            // labelWorkNameCheck
            // 
            this.labelWorkNameCheck.Location = new System.Drawing.Point(10, 15);
            this.labelWorkNameCheck.Name = "labelWorkNameCheck";
            this.labelWorkNameCheck.Size = new System.Drawing.Size(180, 15);
            this.labelWorkNameCheck.TabIndex = 52;
            this.labelWorkNameCheck.Text = global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.DESCRIPTION_WORK_NAME;
            // 
            // textWorkNameCheck
            // 
            this.textWorkNameCheck.Location = new System.Drawing.Point(200, 12);
            this.textWorkNameCheck.Name = "textWorkNameCheck";
            this.textWorkNameCheck.Size = new System.Drawing.Size(170, 19);
            this.textWorkNameCheck.TabIndex = 53;
            this.textWorkNameCheck.TextChanged += new System.EventHandler(this.textWorkNameCheck_TextChanged);
            this.textWorkNameCheck.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textWorkNameCheck_KeyPress);
            // 
            // labelMasterName
            // 
            this.labelMasterName.Location = new System.Drawing.Point(10, 45);
            this.labelMasterName.Name = "labelMasterName";
            this.labelMasterName.Size = new System.Drawing.Size(180, 15);
            this.labelMasterName.TabIndex = 54;
            this.labelMasterName.Text = global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.DESCRIPTION_MASTER_NAME;
            // 
            // textMasterName
            // 
            this.textMasterName.Location = new System.Drawing.Point(200, 42);
            this.textMasterName.Name = "textMasterName";
            this.textMasterName.Size = new System.Drawing.Size(170, 19);
            this.textMasterName.TabIndex = 55;
            this.textMasterName.TextChanged += new System.EventHandler(this.textMasterName_TextChanged);
            this.textMasterName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textMasterName_KeyPress);
            // 
            // buttonAdvSetCheck
            // 
            this.buttonAdvSetCheck.Location = new System.Drawing.Point(10, 80);
            this.buttonAdvSetCheck.Name = "buttonAdvSetCheck";
            this.buttonAdvSetCheck.Size = new System.Drawing.Size(170, 25);
            this.buttonAdvSetCheck.TabIndex = 56;
            this.buttonAdvSetCheck.Text = "バーコード詳細設定";
            this.buttonAdvSetCheck.UseVisualStyleBackColor = true;
            this.buttonAdvSetCheck.Click += new System.EventHandler(this.buttonAdvSetCheck_Click);
            // 
            // groupAdvSetCheck
            // 
            this.groupAdvSetCheck.Controls.Add(this.comboCheckDigitCheck);
            this.groupAdvSetCheck.Controls.Add(this.labelCheckDigitCheck);
            this.groupAdvSetCheck.Controls.Add(this.comboAddOnCheck);
            this.groupAdvSetCheck.Controls.Add(this.labelAddOnCheck);
            this.groupAdvSetCheck.Location = new System.Drawing.Point(10, 115);
            this.groupAdvSetCheck.Name = "groupAdvSetCheck";
            this.groupAdvSetCheck.Size = new System.Drawing.Size(385, 100);
            this.groupAdvSetCheck.TabIndex = 57;
            this.groupAdvSetCheck.Text = global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.DESCRIPTION_BARCODE;
            this.groupAdvSetCheck.TabStop = false;
            this.groupAdvSetCheck.Visible = false;
            // 
            // labelAddOnCheck
            // 
            this.labelAddOnCheck.Location = new System.Drawing.Point(10, 35);
            this.labelAddOnCheck.Name = "labelAddOnCheck";
            this.labelAddOnCheck.Size = new System.Drawing.Size(180, 15);
            this.labelAddOnCheck.TabIndex = 58;
            this.labelAddOnCheck.Text = global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.DESCRIPTION_ADD_ON;
            // 
            // comboAddOnCheck
            // 
            this.comboAddOnCheck.Location = new System.Drawing.Point(200, 32);
            this.comboAddOnCheck.Name = "comboAddOnCheck";
            this.comboAddOnCheck.Size = new System.Drawing.Size(170, 20);
            this.comboAddOnCheck.TabIndex = 59;
            this.comboAddOnCheck.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAddOnCheck.Items.AddRange(new object[] { "なし", "あり" });
            this.comboAddOnCheck.SelectedIndexChanged += new System.EventHandler(this.comboAddOnCheck_SelectedIndexChanged);
            // 
            // labelCheckDigitCheck
            // 
            this.labelCheckDigitCheck.Location = new System.Drawing.Point(10, 65);
            this.labelCheckDigitCheck.Name = "labelCheckDigitCheck";
            this.labelCheckDigitCheck.Size = new System.Drawing.Size(180, 15);
            this.labelCheckDigitCheck.TabIndex = 60;
            this.labelCheckDigitCheck.Text = global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.DESCRIPTION_CHECK_DIGIT;
            // 
            // comboCheckDigitCheck
            // 
            this.comboCheckDigitCheck.Location = new System.Drawing.Point(200, 62);
            this.comboCheckDigitCheck.Name = "comboCheckDigitCheck";
            this.comboCheckDigitCheck.Size = new System.Drawing.Size(170, 20);
            this.comboCheckDigitCheck.TabIndex = 61;
            this.comboCheckDigitCheck.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCheckDigitCheck.Items.AddRange(new object[] { "なし", "あり" });
            this.comboCheckDigitCheck.SelectedIndexChanged += new System.EventHandler(this.comboCheckDigitCheck_SelectedIndexChanged);
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(712, 527);
            this.Controls.Add(this.panelCheck);
            this.Controls.Add(this.panelItem);
            this.Controls.Add(this.panelCollect);
            this.Controls.Add(this.panelCommon);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonDown);
            this.Controls.Add(this.buttonUp);
            this.Controls.Add(this.buttonAddData);
            this.Controls.Add(this.buttonAddHeader);
            this.Controls.Add(this.buttonAddWork);
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.menuStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = global::BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources.TITLE_APPLICATION;
            ((System.ComponentModel.ISupportInitialize)(this.numericAutoPowerOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMinDigit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxDigit)).EndInit();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.contextAddWork.ResumeLayout(false);
            this.panelCommon.ResumeLayout(false);
            this.panelCommon.PerformLayout();
            this.groupSystem.ResumeLayout(false);
            this.groupSystem.PerformLayout();
            this.panelCollect.ResumeLayout(false);
            this.panelCollect.PerformLayout();
            this.panelItem.ResumeLayout(false);
            this.panelItem.PerformLayout();
            this.groupAdvSetItem.ResumeLayout(false);
            this.groupAdvSetItem.PerformLayout();
            this.panelCheck.ResumeLayout(false);
            this.panelCheck.PerformLayout();
            this.groupAdvSetCheck.ResumeLayout(false);
            this.groupAdvSetCheck.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem menuNew;
        private System.Windows.Forms.ToolStripMenuItem menuOpen;
        private System.Windows.Forms.ToolStripMenuItem menuSave;
        private System.Windows.Forms.ToolStripMenuItem menuExit;
        private System.Windows.Forms.ToolStripSeparator menuSeparator;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ContextMenuStrip contextAddWork;
        private System.Windows.Forms.ToolStripMenuItem menuAddCollect;
        private System.Windows.Forms.ToolStripMenuItem menuAddPairCheck;
        private System.Windows.Forms.ToolStripMenuItem menuAddMultiCheck;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        internal System.Windows.Forms.TreeView treeView;
        internal System.Windows.Forms.Button buttonAddWork;
        internal System.Windows.Forms.Button buttonAddHeader;
        internal System.Windows.Forms.Button buttonAddData;
        internal System.Windows.Forms.Button buttonUp;
        internal System.Windows.Forms.Button buttonDown;
        internal System.Windows.Forms.Button buttonDelete;
        internal System.Windows.Forms.Panel panelCommon;
        internal System.Windows.Forms.Label labelAutoPowerOff;
        internal System.Windows.Forms.NumericUpDown numericAutoPowerOff;
        internal System.Windows.Forms.GroupBox groupSystem;
        internal System.Windows.Forms.RadioButton radioUseSystem;
        internal System.Windows.Forms.RadioButton radioEachSetting;
        internal System.Windows.Forms.Label labelBuzzVib;
        internal System.Windows.Forms.ComboBox comboBuzzVib;
        internal System.Windows.Forms.Label labelBuzzVol;
        internal System.Windows.Forms.ComboBox comboBuzzVol;
        internal System.Windows.Forms.Label labelLCDBright;
        internal System.Windows.Forms.ComboBox comboLCDBright;
        internal System.Windows.Forms.Label labelLCDPowerSave;
        internal System.Windows.Forms.ComboBox comboLCDPowerSave;
        internal System.Windows.Forms.Panel panelCollect;
        internal System.Windows.Forms.Label labelWorkNameCollect;
        internal System.Windows.Forms.TextBox textWorkNameCollect;
        internal System.Windows.Forms.Label labelFileName;
        internal System.Windows.Forms.TextBox textFileName;
        internal System.Windows.Forms.Label labelAutoDate;
        internal System.Windows.Forms.ComboBox comboAutoDate;
        internal System.Windows.Forms.Panel panelItem;
        internal System.Windows.Forms.Label labelItemName;
        internal System.Windows.Forms.TextBox textItemName;
        internal System.Windows.Forms.Label labelInputWay;
        internal System.Windows.Forms.ComboBox comboInputWay;
        internal System.Windows.Forms.Label labelBarcode;
        internal System.Windows.Forms.ComboBox comboBarcode;
        internal System.Windows.Forms.Label labelReInput;
        internal System.Windows.Forms.ComboBox comboReInput;
        internal System.Windows.Forms.Label labelMinDigit;
        internal System.Windows.Forms.NumericUpDown numericMinDigit;
        internal System.Windows.Forms.Label labelMaxDigit;
        internal System.Windows.Forms.NumericUpDown numericMaxDigit;
        internal System.Windows.Forms.Button buttonAdvSetItem;
        internal System.Windows.Forms.GroupBox groupAdvSetItem;
        internal System.Windows.Forms.Label labelAddOnItem;
        internal System.Windows.Forms.ComboBox comboAddOnItem;
        internal System.Windows.Forms.Label labelCheckDigitItem;
        internal System.Windows.Forms.ComboBox comboCheckDigitItem;
        internal System.Windows.Forms.Label labelStartCharItem;
        internal System.Windows.Forms.ComboBox comboStartChar;
        internal System.Windows.Forms.Label labelStopCharItem;
        internal System.Windows.Forms.ComboBox comboStopChar;
        internal System.Windows.Forms.Panel panelCheck;
        internal System.Windows.Forms.Label labelWorkNameCheck;
        internal System.Windows.Forms.TextBox textWorkNameCheck;
        internal System.Windows.Forms.Label labelMasterName;
        internal System.Windows.Forms.TextBox textMasterName;
        internal System.Windows.Forms.Button buttonAdvSetCheck;
        internal System.Windows.Forms.GroupBox groupAdvSetCheck;
        internal System.Windows.Forms.Label labelAddOnCheck;
        internal System.Windows.Forms.ComboBox comboAddOnCheck;
        internal System.Windows.Forms.Label labelCheckDigitCheck;
        internal System.Windows.Forms.ComboBox comboCheckDigitCheck;
    }
}
