/*
 * A tray-resident window that opens a serial port chosen in the form and passes it, with a folder
 * path, to FileSync running on a background thread that uses YmodemAPI. Action_Load fills the port
 * list, loads Config, and either starts at once or stays stopped. StartProc calls StartWatcher. If
 * StartWatcher reports -10001 or -10026 and the user answers Yes, AutoPort detection runs and
 * StartWatcher is retried. StopWatcher and EndFormMain stop the sync, wait for the thread and
 * close the port. The shared flag m_isAplEnd decides whether closing hides the form or really ends
 * the program, and WndProc recolours the tray icon on messages whose IDs come from
 * WindowMessageAPI.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;
using System.IO.Ports;

namespace EzAdTrans
{
	/// <summary>
	/// Description of MainForm.
	/// </summary>
	public class FormMain : Form
	{
		#region --- Definition ---
		
		#region --- Private Constant ---
		/// <summary>
		/// Passed unchanged as the first argument to AutoPort.ExecAutoPortOpenProgress in
		/// StartProcSettingAuto.
		/// </summary>
		private const uint   AUTOPORT_TIMEOUT = 300000;		//5分(300秒)
		/// <summary>
		/// Used as milliseconds in both stop paths: as the Thread.Join limit, and as the bound on a
		/// uint TickCount difference. Because the subtraction is unsigned, it survives the counter
		/// wrapping; a start of 4294967000 and an end of 200 give 496 elapsed, not a negative
		/// value.
		/// </summary>
		private const uint	 STOP_TIMEOUT = 90000;			//90秒
		#endregion
		#endregion
		
		#region --- Variable ---
		
		// ファイル同期クラス
		private FileSync           m_zFileSync;
		// メッセージ表示クラス
		private MessageAPI         m_zMessage;
		// コンフィグクラス
		private Config m_zConfig;
		// 処理プロセス
		private Thread m_zThread;
		//オートポートプロセス
		private AutoPort m_AutoPort;
		// アプリケーション終了監視フラグ
		private bool               m_isAplEnd;
		// Ymodemクラス
		private YmodemAPI		   m_zYmodemAPI;
		#endregion
		
		#region --- UserDesignButton ---

		/// <summary>
		/// Owns the context menu, tray icon and serial port created with it, so disposing it in
		/// Dispose releases all three.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox comboComPort;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textFolder;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ComboBox comboTransRate;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button buttonBrows;
		/// <summary>
		/// Disabled together with the form during every modal dialog and long operation, so the
		/// tray menu cannot start, stop or exit while one is running.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip contextMenuTaskIcon;
		private System.Windows.Forms.ToolStripMenuItem menuOpen;
		private System.Windows.Forms.ToolStripSeparator separatorTask1;
		private System.Windows.Forms.ToolStripMenuItem menuStart;
		private System.Windows.Forms.ToolStripMenuItem menuStop;
		/// <summary>
		/// Handed to FileSync in both places a FileSync is built; ChangeIcon swaps its icon.
		/// </summary>
		private System.Windows.Forms.NotifyIcon taskIcon;
		private System.Windows.Forms.ToolStripSeparator separatorTask2;
		private System.Windows.Forms.ToolStripMenuItem menuEnd;
		
		/// <summary>
		/// ディスポーザ
		/// </summary>
		/// <param name="disposing">破棄フラグ</param>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on explicit disposal, not when called from a
			// finalizer.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			
			// Base disposal runs in both cases so the window handle is always released.
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// デザイン
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.comboComPort = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.textFolder = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.comboTransRate = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buttonBrows = new System.Windows.Forms.Button();
			this.contextMenuTaskIcon = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.separatorTask1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuStart = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStop = new System.Windows.Forms.ToolStripMenuItem();
			this.separatorTask2 = new System.Windows.Forms.ToolStripSeparator();
			this.menuEnd = new System.Windows.Forms.ToolStripMenuItem();
			this.taskIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.folderDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.buttonStart = new System.Windows.Forms.Button();
			this.buttonStop = new System.Windows.Forms.Button();
			this.serialPort = new System.IO.Ports.SerialPort(this.components);
			this.buttonAutoPort = new System.Windows.Forms.Button();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.contextMenuTaskIcon.SuspendLayout();
			this.SuspendLayout();
			// 
			// comboComPort
			// 
			this.comboComPort.AccessibleDescription = null;
			this.comboComPort.AccessibleName = null;
			resources.ApplyResources(this.comboComPort, "comboComPort");
			this.comboComPort.BackgroundImage = null;
			this.comboComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboComPort.Font = null;
			this.comboComPort.FormattingEnabled = true;
			this.comboComPort.Name = "comboComPort";
			// 
			// label2
			// 
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Font = null;
			this.label2.Name = "label2";
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Font = null;
			this.label1.Name = "label1";
			// 
			// textFolder
			// 
			this.textFolder.AccessibleDescription = null;
			this.textFolder.AccessibleName = null;
			resources.ApplyResources(this.textFolder, "textFolder");
			this.textFolder.BackgroundImage = null;
			this.textFolder.Font = null;
			this.textFolder.Name = "textFolder";
			// 
			// groupBox2
			// 
			this.groupBox2.AccessibleDescription = null;
			this.groupBox2.AccessibleName = null;
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.BackgroundImage = null;
			this.groupBox2.Controls.Add(this.comboTransRate);
			this.groupBox2.Controls.Add(this.comboComPort);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Font = null;
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// comboTransRate
			// 
			this.comboTransRate.AccessibleDescription = null;
			this.comboTransRate.AccessibleName = null;
			resources.ApplyResources(this.comboTransRate, "comboTransRate");
			this.comboTransRate.BackgroundImage = null;
			this.comboTransRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboTransRate.Font = null;
			this.comboTransRate.FormattingEnabled = true;
			this.comboTransRate.Items.AddRange(new object[] {
									resources.GetString("comboTransRate.Items"),
									resources.GetString("comboTransRate.Items1")});
			this.comboTransRate.Name = "comboTransRate";
			// 
			// label3
			// 
			this.label3.AccessibleDescription = null;
			this.label3.AccessibleName = null;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Font = null;
			this.label3.Name = "label3";
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = null;
			this.groupBox1.AccessibleName = null;
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.BackgroundImage = null;
			this.groupBox1.Controls.Add(this.textFolder);
			this.groupBox1.Controls.Add(this.buttonBrows);
			this.groupBox1.Font = null;
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// buttonBrows
			// 
			this.buttonBrows.AccessibleDescription = null;
			this.buttonBrows.AccessibleName = null;
			resources.ApplyResources(this.buttonBrows, "buttonBrows");
			this.buttonBrows.BackgroundImage = null;
			this.buttonBrows.Font = null;
			this.buttonBrows.Name = "buttonBrows";
			this.buttonBrows.UseVisualStyleBackColor = true;
			this.buttonBrows.Click += new System.EventHandler(this.Action_ButtonBrowsClick);
			// 
			// contextMenuTaskIcon
			// 
			this.contextMenuTaskIcon.AccessibleDescription = null;
			this.contextMenuTaskIcon.AccessibleName = null;
			resources.ApplyResources(this.contextMenuTaskIcon, "contextMenuTaskIcon");
			this.contextMenuTaskIcon.BackgroundImage = null;
			this.contextMenuTaskIcon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.menuOpen,
									this.separatorTask1,
									this.menuStart,
									this.menuStop,
									this.separatorTask2,
									this.menuEnd});
			this.contextMenuTaskIcon.Name = "contextMenuTaskIcon";
			// 
			// menuOpen
			// 
			this.menuOpen.AccessibleDescription = null;
			this.menuOpen.AccessibleName = null;
			resources.ApplyResources(this.menuOpen, "menuOpen");
			this.menuOpen.BackgroundImage = null;
			this.menuOpen.Name = "menuOpen";
			this.menuOpen.ShortcutKeyDisplayString = null;
			this.menuOpen.Click += new System.EventHandler(this.Action_TaskMenuOpenClick);
			
			// 
			// separatorTask1
			// 
			this.separatorTask1.AccessibleDescription = null;
			this.separatorTask1.AccessibleName = null;
			resources.ApplyResources(this.separatorTask1, "separatorTask1");
			this.separatorTask1.Name = "separatorTask1";
			// 
			// menuStart
			// 
			this.menuStart.AccessibleDescription = null;
			this.menuStart.AccessibleName = null;
			resources.ApplyResources(this.menuStart, "menuStart");
			this.menuStart.BackgroundImage = null;
			this.menuStart.Name = "menuStart";
			this.menuStart.ShortcutKeyDisplayString = null;
			this.menuStart.Click += new System.EventHandler(this.Action_TaskMenuStartClick);
			// 
			// menuStop
			// 
			this.menuStop.AccessibleDescription = null;
			this.menuStop.AccessibleName = null;
			resources.ApplyResources(this.menuStop, "menuStop");
			this.menuStop.BackgroundImage = null;
			this.menuStop.Name = "menuStop";
			this.menuStop.ShortcutKeyDisplayString = null;
			this.menuStop.Click += new System.EventHandler(this.Action_TaskMenuStopClick);
			// 
			// separatorTask2
			// 
			this.separatorTask2.AccessibleDescription = null;
			this.separatorTask2.AccessibleName = null;
			resources.ApplyResources(this.separatorTask2, "separatorTask2");
			this.separatorTask2.Name = "separatorTask2";
			// 
			// menuEnd
			// 
			this.menuEnd.AccessibleDescription = null;
			this.menuEnd.AccessibleName = null;
			resources.ApplyResources(this.menuEnd, "menuEnd");
			this.menuEnd.BackgroundImage = null;
			this.menuEnd.Name = "menuEnd";
			this.menuEnd.ShortcutKeyDisplayString = null;
			this.menuEnd.Click += new System.EventHandler(this.Action_TaskMenuEndClick);
			// 
			// taskIcon
			// 
			resources.ApplyResources(this.taskIcon, "taskIcon");
			this.taskIcon.ContextMenuStrip = this.contextMenuTaskIcon;
			// 
			// folderDialog
			// 
			resources.ApplyResources(this.folderDialog, "folderDialog");
			// 
			// buttonStart
			// 
			this.buttonStart.AccessibleDescription = null;
			this.buttonStart.AccessibleName = null;
			resources.ApplyResources(this.buttonStart, "buttonStart");
			this.buttonStart.BackgroundImage = null;
			this.buttonStart.Font = null;
			this.buttonStart.Name = "buttonStart";
			this.buttonStart.UseVisualStyleBackColor = true;
			this.buttonStart.Click += new System.EventHandler(this.Action_ButtonStartClick);
			// 
			// buttonStop
			// 
			this.buttonStop.AccessibleDescription = null;
			this.buttonStop.AccessibleName = null;
			resources.ApplyResources(this.buttonStop, "buttonStop");
			this.buttonStop.BackgroundImage = null;
			this.buttonStop.Font = null;
			this.buttonStop.Name = "buttonStop";
			this.buttonStop.UseVisualStyleBackColor = true;
			this.buttonStop.Click += new System.EventHandler(this.Action_ButtonStopClick);
			// 
			// serialPort
			// 
			this.serialPort.BaudRate = 115200;
			// 
			// buttonAutoPort
			// 
			this.buttonAutoPort.AccessibleDescription = null;
			this.buttonAutoPort.AccessibleName = null;
			resources.ApplyResources(this.buttonAutoPort, "buttonAutoPort");
			this.buttonAutoPort.BackgroundImage = null;
			this.buttonAutoPort.Font = null;
			this.buttonAutoPort.Name = "buttonAutoPort";
			this.buttonAutoPort.UseVisualStyleBackColor = true;
			this.buttonAutoPort.Click += new System.EventHandler(this.Action_ButtonAutoPort_Click);
			// 
			// FormMain
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonAutoPort);
			this.Controls.Add(this.buttonStart);
			this.Controls.Add(this.buttonStop);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormMain";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.Action_Load);
			this.HelpButtonClicked += new CancelEventHandler(this.Action_HelpClicked);
			this.Shown += new System.EventHandler(this.Action_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Action_FormClosing);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.contextMenuTaskIcon.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		private System.Windows.Forms.FolderBrowserDialog folderDialog;
		private System.Windows.Forms.Button buttonStop;
		private System.Windows.Forms.Button buttonStart;
		/// <summary>
		/// The one port object for the whole run: the designer's 115200 baud is overwritten from
		/// Config by StartWatcher before each Open, and StopWatcher and EndFormMain close and
		/// dispose it.
		/// </summary>
		private System.IO.Ports.SerialPort serialPort;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button buttonAutoPort;
		#endregion
		
		#region --- Initialize ---
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FormMain()
		{
			// フォーム情報初期化
			InitializeComponent();
			// ウィンドウメッセージ初期化
			WindowMessageAPI.InitWindowMessageAPI();
			// アプリケーション終了フラグOFF
			m_isAplEnd = false;
			// メッセージウィンドウクラス
			m_zMessage = new MessageAPI();
			// Configファイルクラス
			m_zConfig = new Config();
			//オートポートクラス
			m_AutoPort = new AutoPort();
			// Created before FileSync because the same instance goes into it and is later used by
			// KillYmodemProcess when a stop times out.
			m_zYmodemAPI = new YmodemAPI();
			// ファイル同期クラス
			m_zFileSync = new FileSync( m_zMessage, taskIcon, m_zYmodemAPI);
			// ファイル同期処理スレッドスタート
			m_zThread = new Thread(m_zFileSync.StartFileSync);
			// The sync thread runs the parameterless StartFileSync from construction on, before
			// any port is open; StartWatcher later hands it work through the two-argument overload
			// on the same FileSync object.
			m_zThread.Start();
		}
		
		/// <summary>
		/// フォームロード
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">イベント</param>
		private void Action_Load(object sender, EventArgs e)
		{
			// ロード処理は初回のみ(Monoはタスクバー表示の変更でウィンドウを作り直すたびにLoadを発生させる)
			this.Load -= new System.EventHandler(this.Action_Load);
			// 使用可能Ｃｏｍポート取得
			string[] ports = SerialPort.GetPortNames();
			// 昇順で並び替え
			Array.Sort(ports);
			// コンボポートにポート情報設定
            foreach( String port in ports ){
            	// Array.Sort compares strings, not port numbers, so COM1, COM2 and COM10 are
            	// listed as COM1, COM10, COM2.
            	comboComPort.Items.Add( port );
            }
			// Config読み込み
			LoadConfig();
			//自動スタートが無効のとき
			if(m_zConfig.StartStatus.CompareTo("1") == 0 ){
				//停止状態へ
				StopWatcher(false);
				// Leaves the controls and menu in the stopped state (Start enabled, Stop disabled)
				// without opening any port; any StartStatus other than "1" falls through to
				// StartProc.
				return;
			}
			// 起動判定
			StartProc();
		}
		/// <summary>
		/// 画面表示
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">イベント</param>
		private void Action_Shown(object sender, EventArgs e)
		{
			//起動時にポートが開いているときは画面を非表示へ
			if( serialPort.IsOpen ) {
				//画面を非表示へ
				HideForm();
			}
		}
		/// <summary>
		/// ウィンドウ終了
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">イベント</param>
		private void Action_FormClosing(object sender, FormClosingEventArgs e) {
			//ログ出力
			LogAPI.WriteSequence("Form:Closing");
			// ユーザーによるクローズ AND アプリケーション終了フラグがOFF
			if( e.CloseReason == CloseReason.UserClosing && !m_isAplEnd ) {
				//画面を非表示へ
				HideForm();
				// 破棄イベントをキャンセル
				e.Cancel = true;
				// Only a user close with m_isAplEnd still false is turned into a hide. The End
				// menu and WM_APP_EXIT set the flag first, and other close reasons never take this
				// branch, so both reach the save and full stop below.
				return;
			}
			//コンフィグファイルを保存
			SaveConfig();
			//停止処理
			StopWatcher(true);
		}
		/// <summary>
		/// タスクメニューOpen
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">イベント</param>
		private void Action_TaskMenuOpenClick(object sender, EventArgs e)
		{
			//ログ出力
			LogAPI.WriteSequence("Form:Task Menu Open");
			//画面を表示へ
			ShowForm();
		}
		/// <summary>
		/// タスクメニュースタート
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">イベント</param>
		private void Action_TaskMenuStartClick(object sender, EventArgs e)
		{
			//ログ出力
			LogAPI.WriteSequence("Form:Task Menu Start");
			//開始処理
			StartProc();
		}
		/// <summary>
		/// タスクメニュー停止
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">イベント</param>
		private void Action_TaskMenuStopClick(object sender, EventArgs e)
		{
			//ログ出力
			LogAPI.WriteSequence("Form:Task Menu Stop");
			//停止処理
			StopWatcher(false);
		}
		/// <summary>
		/// タスクメニュー終了
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">イベント</param>
		private void Action_TaskMenuEndClick(object sender, EventArgs e)	{
			//ログ出力
			LogAPI.WriteSequence("Form:Task Menu End");
			// アプリケーション終了フラグON
			m_isAplEnd = true;
			// アプリケーション終了
			Close();
		}
		/// <summary>
		/// ディレクトリ選択ダイアログオープンクリック
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">イベント</param>
		private void Action_ButtonBrowsClick(object sender, EventArgs e)
		{
			//ログ出力
			LogAPI.WriteSequence("Form:Button Brows");
			// ディレクトリ選択ダイアログ表示
			if ( folderDialog.ShowDialog() == DialogResult.OK ){
				// Only the text box changes here; the path reaches Config when SaveConfig runs at
				// the next start or close.
				textFolder.Text = folderDialog.SelectedPath;
			}
		}
		/// <summary>
		/// 監視開始ボタンクリック
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">イベント</param>
		private void Action_ButtonStartClick(object sender, EventArgs e)
		{
			//ログ出力
			LogAPI.WriteSequence("Form:Button Start");
			//開始処理
			StartProc();
		}
		/// <summary>
		/// 監視停止ボタンクリック
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">イベント</param>
		private void Action_ButtonStopClick(object sender, EventArgs e)
		{
			//ログ出力
			LogAPI.WriteSequence("Form:Button Stop");
			//停止処理
			StopWatcher(false);
		}
		/// <summary>
		/// オートポートボタンクリック
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">イベント</param>
		private void Action_ButtonAutoPort_Click(object sender, EventArgs e)
		{
			//ログ出力
			LogAPI.WriteSequence("Form:Button Auto");
			//オートポートで通信設定検出
			if( StartProcSettingAuto() !=0 ) {
				//画面表示
				ShowForm();
			}
		}
		/// <summary>
		/// ヘルプボタンクリックイベント
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">イベント</param>
		private void Action_HelpClicked(object sender, CancelEventArgs e) {
			// ヘルプボタンクリックイベントをキャンセル
			e.Cancel = true;
			// フォーム操作MET
			this.Enabled = false;
			// メニュー操作MET
			contextMenuTaskIcon.Enabled = false;
			// バージョンダイアログをモーダル表示
			Version.FormVersion loFormVersion = new Version.FormVersion();
			// ShowDialog blocks until the version dialog closes, and the form and tray menu stay
			// disabled for that whole time.
			loFormVersion.ShowDialog();
			// フォーム操作MET解除
			this.Enabled = true;
			// メニュー操作MET解除
			contextMenuTaskIcon.Enabled = true;
		}
		#endregion
		
		#region --- overriding ---

		/// <summary>
		/// ウィンドウメッセージ送信
		/// </summary>
		/// <param name="m">Message情報</param>
		protected override void WndProc(ref Message m)
		{
			//MessageID
			switch( m.Msg )
			{
				//開始メッセージ
				case (int)WindowMessageAPI.EnumIcon.IconStart:
				{
					//アイコンを緑色に
					ChangeIcon( EzAdTrans.Resources.Resources.taskG );
					break;
				}
				// 停止メッセージ
				case (int)WindowMessageAPI.EnumIcon.IconEnd:
				{
					//アイコンを青色に
					ChangeIcon( EzAdTrans.Resources.Resources.taskB );
					// ChangeIcon sets both the tray icon and the window icon, so the state shows
					// whether the form is visible or hidden.
					break;
				}
				//タスクエラーメッセージ
				case (int)WindowMessageAPI.EnumIcon.IconSync:
				{
					//アイコンを赤色に
					ChangeIcon( EzAdTrans.Resources.Resources.taskR );
					// StopWatcher also sets this red icon itself when it aborts a thread that
					// outlived STOP_TIMEOUT.
					break;
				}
				//終了メッセージ
				case WindowMessageAPI.WM_APP_EXIT:
				{
					// アプリケーション終了フラグON
					m_isAplEnd = true;
					// アプリケーション終了
					Close();
					//ログ出力
					LogAPI.WriteSequence("Exit Aplication Window Message");
					// The flag is set before Close so Action_FormClosing does a real shutdown;
					// this log line is written only after Close has returned.
					break;
				}
			}
			// Every message, handled or not, still reaches the base handler, so default window
			// processing is never skipped.
			base.WndProc( ref m );
		}
		/// <summary>
		/// アイコンチェンジ
		/// </summary>
		/// <param name="icon">アイコン</param>
		private void ChangeIcon( Icon icon )
		{
			//タスクバーのアイコンを変更
			taskIcon.Icon = icon;
			//ウィンド左上のアイコンを変更
			Icon = icon;
		}
		#endregion
		
		#region --- Procedure Part ---

		/// <summary>
		/// Config読み込み
		/// </summary>
		private void LoadConfig()
		{
			// ファイル読み込み
			m_zConfig.Load( FileAPI.GetConfigFileName() );
			// 対象パス
			textFolder.Text = m_zConfig.Path;
			// ポート情報
			comboComPort.Text = m_zConfig.ComPort;
			// 通信速度
			comboTransRate.Text = m_zConfig.TransRate;
		}
		/// <summary>
		/// Config書き込み
		/// </summary>
		private void SaveConfig()
		{
			// Configデータ書き込み
			// 対象パス
			m_zConfig.Path     = textFolder.Text;
			// ポート情報
			m_zConfig.ComPort  = comboComPort.Text;
			// 通信速度
			m_zConfig.TransRate= comboTransRate.Text;
			//ファイル保存
			if( m_zConfig.Save(FileAPI.GetConfigFileName() ) == false)
			{
				// エラーメッセージ表示
				ShowMessage(EzAdTrans.Resources.Resources.ERROR_FILEACCESS, MessageBoxButtons.OK);
			}
		}
		/// <summary>
		/// メッセージ表示
		/// </summary>
		/// <param name="resourceMessageName">メッセージリソース名</param>
		/// <param name="buttons">出力ボタン情報</param>
		private DialogResult ShowMessage(string resourceMessageName,MessageBoxButtons buttons)
		{
			// フォーム操作MET
			this.Enabled = false;
			// メニュー操作MET
			contextMenuTaskIcon.Enabled = false;
			//エラー出力
			DialogResult ret = m_zMessage.ShowMessage(resourceMessageName, buttons);
			// フォーム操作MET解除
			this.Enabled = true;
			// メニュー操作MET解除
			contextMenuTaskIcon.Enabled = true;
			// The caller receives the pressed button; StartProc tests it for No to decide between
			// showing the form and trying auto-detection.
			return ret;
		}
		/// <summary>
		/// エラーメッセージ表示
		/// </summary>
		/// <param name="error">エラー番号</param>
		/// <param name="isFileExistMessage">ファイル都合エラーでもメッセージ表示するフラグ</param>
		/// <param name="isThreadRock">スレッドロックフラグ</param>
		private void ShowErrorMessage( int error,bool isFileExistMessage,bool isThreadRock)
		{
			// フォーム操作MET
			this.Enabled = false;
			// メニュー操作MET
			contextMenuTaskIcon.Enabled = false;
			//エラー出力
			m_zMessage.ShowErrorMessage( error, false, true);
			// フォーム操作MET解除
			this.Enabled = true;
			// メニュー操作MET解除
			contextMenuTaskIcon.Enabled = true;
		}
		/// <summary>
		/// フォーム表示
		/// </summary>
		private void ShowForm()
		{
			//アプリケーション終了したら
			if( m_isAplEnd ) {
				//終了
				return;
			}
			//タスクバー表示を許可
			ShowInTaskbar = true;
			//画面を表示
			Show();
			//最上位Zオーダーに設定
			TopLevel = true;
			//Activ化
			Activate();
			//フォーカスを画面へセット
			Focus();
		}
		/// <summary>
		/// フォーム非表示
		/// </summary>
		private void HideForm()
		{
			//アプリケーション終了したら
			if( m_isAplEnd ) {
				//終了
				return;
			}
			//タスクバー非表示(Monoは非表示後に変更すると作り直したウィンドウを再表示するので先に行う)
			ShowInTaskbar = false;
			//画面を非表示
			this.Hide();
		}
		/// <summary>
		/// メインスレッドの終了処理
		/// </summary>
		public void EndFormMain() {
			//スレッドが動作中ならば停止へ
			YmodemAPI.AbortYmodem();
			//ファイル同期停止
			m_zFileSync.StopFileSync();
			//オートポート停止
			m_AutoPort.Stop();
			//メッセージ終了
			m_zMessage.CloseMessage();
			//ファイル同期スレッド終了
			m_zFileSync.EndThread();
			
			//同期処理のスレッドが動いていれば処理を抜けるまで待ってから強制終了
			if( m_zThread != null ){
				
				// Exceptions from Join or Abort are caught and logged so the port below is still
				// closed.
				try{
					//スレッドの動作確認
					if( m_zThread.IsAlive ){
						// The thread gets up to STOP_TIMEOUT milliseconds to finish; only after
						// that is any running Ymodem process killed and the thread aborted.
						LogAPI.WriteSequence("Thread Alive....End");
						//スレッドが９０秒以内に終了しなければ強制終了する
						if( m_zThread.Join( (int)STOP_TIMEOUT ) == false ){
							//Ymodemプロトコル実行中であれば強制終了する
							m_zYmodemAPI.KillYmodemProcess();
							//スレッド停止
							m_zThread.Abort(); 
						}
					}
				}catch( Exception e ){
					LogAPI.DebugWriteLine( e.ToString() );
					LogAPI.WriteException(e.Message);
				}
			}
			//ポートを閉じて破棄
			serialPort.Close();
			// Reached whether or not the thread stopped in time, so the port is always released on
			// this path.
			serialPort.Dispose();
		}
		/// <summary>
		/// スタート処理制御
		/// </summary>
		private bool StartProc()
		{
			//開始処理制御
			int lErrMess = StartWatcher();
			//エラーなしの時
			if( lErrMess == 0 ) {
				//終了
				return true;
			}
			//ポートオープン失敗の時
			if( lErrMess == -10001 ) {
				//リトライNOの時
				if( ShowMessage(EzAdTrans.Resources.Resources.MESSAGE_OPENPORT_BAUDRATE,MessageBoxButtons.YesNo) == DialogResult.No ) {
					//画面表示
					ShowForm();
					//終了
					return false;
				}
			}
			//ポート指定不正の時
			else if( lErrMess == -10026 ) {
				//リトライNOの時
				if( ShowMessage(EzAdTrans.Resources.Resources.MESSAGE_OPENPORT_FAILURE,MessageBoxButtons.YesNo) == DialogResult.No ) {
					//画面表示
					ShowForm();
					//終了
					return false;
				}
			}
			//その他のエラーの時
			else {
				//設定用エラーメッセージ表示
				ShowErrorMessage( lErrMess, false, true);
				//画面表示
				ShowForm();
				//終了
				return false;
			}
			//オートポートで通信設定検出
			if( StartProcSettingAuto() !=0 )
			{
				//画面表示
				ShowForm();
				//終了
				return false;
			}
			//終了
			return true;
		}
		/// <summary>
		/// 開始処理.オートポートプロセス
		/// </summary>
		private int StartProcSettingAuto()
		{
			// フォーム操作MET
			this.Enabled = false;
			// メニュー操作MET
			contextMenuTaskIcon.Enabled = false;
			// Assigned on both branches below, so a value is always returned.
			int lErrMess;
			// アプリケーション終了フラグ確認
			if( m_isAplEnd == false ) {
				//ログ出力
				LogAPI.WriteSequence("Auto Port Start");
				// オートポート処理呼出
				string lszPort,lszRate;
				// On success the detected port name and rate go into the combo boxes, and
				// StartWatcher's SaveConfig copies them into Config before the port is opened with
				// them.
				lErrMess = m_AutoPort.ExecAutoPortOpenProgress( AUTOPORT_TIMEOUT, false, out lszPort, out lszRate );
				//ログ出力
				LogAPI.WriteSequence("Auto Port End : " + lErrMess.ToString() );
				//エラーでないとき
				if( lErrMess == 0 ) {
					//計測したポートをセットする
					comboComPort.Text = lszPort;
					//計測した通信速度をセットする
					comboTransRate.Text = lszRate;
					// ポート監視設定
					lErrMess = StartWatcher();
				}
			}
			// 強制終了時の場合
			else {
				// Returned when the program is already ending; it is still shown through
				// ShowErrorMessage below and makes the caller report failure.
				lErrMess = -10010;
			}
			// エラーメッセージ通知
			if( lErrMess != 0 ) {
				//エラーメッセージ
				ShowErrorMessage( lErrMess, false, true);
			}
			// フォーム操作MET解除
			this.Enabled = true;
			// メニュー操作MET解除
			contextMenuTaskIcon.Enabled = true;
			// StartProc reaches this method only after a Yes to the -10001 or -10026 prompt, while
			// the Auto Port button calls it directly; any nonzero result makes both callers show
			// the form.
			return lErrMess;
		}
		/// <summary>
		/// 開始処理.ポートオープンプロセス
		/// </summary>
		private int StartWatcher()
		{
			//ファイル保存
			SaveConfig();
			//ログ出力
			LogAPI.WriteSequence("Form:Start Watcher Start");
			// ファイル同期実施パス設定確認
			if ( Directory.Exists( m_zConfig.Path ) == false ){
				// A missing folder is created, including any missing parent folders, before the
				// port is opened.
				try{
					Directory.CreateDirectory( m_zConfig.Path );
				}catch( Exception e ){
					// An empty or invalid path, or a denied create, ends here: the form is put in
					// the stopped state and -10002 is returned, which StartProc reports without
					// offering a retry.
					LogAPI.WriteException(e.Message);
					//監視停止
					StopWatcher(false);
					// ファイル同期実施パス設定エラー 
					return -10002;
				}
			}
			//ポート開く(すでに開いてたら何も処理しない)
			try{
				// シリアルポート開く
				if( serialPort.IsOpen == false ) {
					// 開くポートの名前
					serialPort.PortName = m_zConfig.ComPort;
					// 通信速度
					serialPort.BaudRate = int.Parse(m_zConfig.TransRate);
					// ポート開く
					serialPort.Open();
				}
			}
			//ポート指定不正エラー(存在しないポートを指定)
			catch( ArgumentException e ){
				// Raised for an unusable PortName, such as a name the system does not accept.
				// StartProc turns -10026 into a Yes/No prompt whose Yes leads to auto-detection.
				LogAPI.DebugWriteLine( e.ToString() );
				LogAPI.WriteException(e.Message);
				//監視停止
				StopWatcher(false);
				// エラー詳細設定
				return -10026;
			}
			//ポートオープン失敗。他のアプリケーションでポートを使用中
			catch( UnauthorizedAccessException e ){
				// Raised when the port is held by another program. -10024 falls into StartProc's
				// general branch, so an error message is shown and no retry is offered.
				LogAPI.DebugWriteLine( e.ToString() );
				LogAPI.WriteException(e.Message);
				//監視停止
				StopWatcher(false);
				// エラー詳細設定
				return -10024;
			}
			//ポートオープン失敗
			catch( Exception e ){
				// Catches every other open failure, including a non-numeric TransRate from
				// int.Parse, as -10001, which StartProc answers with a retry prompt.
				LogAPI.DebugWriteLine( e.ToString() );
				LogAPI.WriteException(e.Message);
				//監視停止
				StopWatcher(false);
				// エラー詳細設定
				return -10001;
			}
			// デバック用にオープンしているポートを出力
			LogAPI.DebugWriteLine( " > port open >> " + serialPort.PortName + ":" + serialPort.BaudRate.ToString() );
			//ファイル同期停止中の時
			if ( m_zThread.IsAlive == false ) {
				// ファイル同期クラス
				m_zFileSync = new FileSync( m_zMessage, taskIcon, m_zYmodemAPI);
				// ファイル同期処理スレッドスタート
				m_zThread = new Thread(m_zFileSync.StartFileSync);
				// A sync thread that has ended is replaced by a new FileSync and thread rather
				// than restarted, so later calls always go to the newest FileSync object.
				m_zThread.Start();
			}
			// ファイル同期処理開始
			m_zFileSync.StartFileSync(serialPort, m_zConfig.Path);
			// 開始ボタン無効
			buttonStart.Enabled = false;
			// 停止ボタン有効
			buttonStop.Enabled = true;
			// ポート選択コンボボックス無効
			comboComPort.Enabled = false;
			// 通信速度選択コンボボックス無効
			comboTransRate.Enabled = false;
			// ファイル送信ファイルバス無効
			textFolder.Enabled = false;
			// 参照ボタン無効
			buttonBrows.Enabled = false;
			// オートポートボタン無効
			buttonAutoPort.Enabled = false;
			// ヘルプボタン無効
			HelpButton = false;
			// メニュー「開始」無効
			menuStart.Enabled = false;
			// メニュー「停止」有効
			menuStop.Enabled = true;
			//ログ出力
			LogAPI.WriteSequence("Form:Start Watcher Success");
			//エラーなし
			return 0;
		}
		/// <summary>
		/// 停止処理
		/// </summary>
		/// <param name="isEnd">ソフト終了フラグ</param>
		private void StopWatcher(bool isEnd )
		{
			//ログ出力
			LogAPI.WriteSequence("Form:Stop Watcher Start");
			// フォーム操作MET
			this.Enabled = false;
			// メニュー操作MET
			contextMenuTaskIcon.Enabled = false;
			//停止処理が走っている時はYmodemプロトコル停止してあげます
			YmodemAPI.AbortYmodem();
			// ファイル同期停止
			m_zFileSync.StopFileSync();
			// オートポート停止
			m_AutoPort.Stop();
			// メッセージ終了
			m_zMessage.CloseMessage();
			
			//終了処理の場合ファイル同期スレッド終了し、停止処理の時はファイル同期スレッド実行状態を確認する
			if( isEnd ) {
				//ファイル同期処理アボート
				m_zFileSync.EndThread();
				//同期処理のスレッドが動いていれば処理を抜けるまで待ってから強制終了
				if( m_zThread != null )
				{
					// Same bounded wait as in EndFormMain: up to STOP_TIMEOUT milliseconds, then
					// Ymodem is killed and the thread aborted.
					try{
						//スレッドが９０秒以内に終了しなければ強制終了する
						if( m_zThread.Join( (int)STOP_TIMEOUT ) == false) {
							//Ymodemプロトコル実行中だったら強制終了する
							m_zYmodemAPI.KillYmodemProcess();
							//スレッド停止
							m_zThread.Abort();
						}
					}catch( Exception e ){
						// Failures are only logged, so the port is still closed and the controls
						// are still re-enabled below.
						LogAPI.DebugWriteLine( e.ToString() );
						LogAPI.WriteException(e.Message);
					}
				}
			}
			else{
				//現在時刻を取得
				uint lStTime = (uint)Environment.TickCount;
				//スレッド終了確認できるまで経過時間を確認(スレッドを待つだけでなく経過時間チェック入れるますよ)
				while(  m_zFileSync.GetThreadStart() == true && m_zThread.IsAlive == true )	{
					//現在時刻取得
					uint lEdTime = (uint)Environment.TickCount;
					//スレッド終了待機中にタイマー監視を行うようにしてあげましょー。
					if( STOP_TIMEOUT < (lEdTime-lStTime)  ) {
						//Ymodemプロトコル実行中だったら強制終了する
						m_zYmodemAPI.KillYmodemProcess();
						//スレッド停止
						m_zThread.Abort();
						//アイコンを赤色に
						ChangeIcon( EzAdTrans.Resources.Resources.taskR );
						//通信エラー表示はさせない
						break;
					}
					//スレッドの終了を待つ場合はスレッド終了が確認できるまで必ず待つようにしてあげましょー。
					System.Threading.Thread.Sleep(10);
				}
			}
			// デバック用にクローズしたポートを出力
			LogAPI.DebugWriteLine( "> port close" );
			// ポートを閉じる
			serialPort.Close();
			// ポートを破棄
			serialPort.Dispose();
			// 開始ボタン有効
			buttonStart.Enabled = true;
			// 停止ボタン無効
			buttonStop.Enabled = false;
			// ポート選択コンボボックス有効
			comboComPort.Enabled = true;
			// 通信速度選択コンボボックス有効
			comboTransRate.Enabled = true;
			// ファイル送信ファイルバス有効
			textFolder.Enabled = true;
			// 参照ボタン有効
			buttonBrows.Enabled = true;
			// オートポートボタン有効
			buttonAutoPort.Enabled = true;
			// ヘルプボタン有効
			HelpButton = true;
			// メニュー「開始」有効
			menuStart.Enabled = true;
			// メニュー「停止」無効
			menuStop.Enabled = false;
			// フォーム操作MET解除
			this.Enabled = true;
			// メニュー操作MET解除
			contextMenuTaskIcon.Enabled = true;
			//ログ出力
			LogAPI.WriteSequence("Form:Stop Watcher Success");
		}
		#endregion
	}
}
