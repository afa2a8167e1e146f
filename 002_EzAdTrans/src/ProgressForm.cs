using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace EzAdTrans
{
    /// <summary>
    /// 送受信状態を表示するフォーム
    /// </summary>
    public partial class ProgressForm : LocaleForm, IProgressCallback
    {
        /// <summary>
        /// 初期表示済みを通知するスレッド間誓約
        /// </summary>
        private ManualResetEvent initEvent = null;
        /// <summary>
        /// 中断通知を出すスレッド間誓約
        /// </summary>
        private ManualResetEvent abortEvent = null;
        /// <summary>
        /// フォームを閉じる必要がある
        /// </summary>
        private bool requiresClose = true;
        /// <summary>
        /// 中止ボタン有効
        /// </summary>
        private bool isCancel;

        /// <summary>
        /// 中断中
        /// </summary>
        public bool IsAborting
        {
            get
            {
                // Polls with a zero timeout, so it never blocks. Nothing in this form resets
                // abortEvent, so once this reads true it stays true.
                return abortEvent.WaitOne(0, false);
            }
        }

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public ProgressForm()
            : this(true)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="isCancel">中断有効</param>
        public ProgressForm(bool isCancel)
        {
            // コンポーネントデザイナ作成によるもの
            InitializeComponent();

            // イベントオブジェクトを生成して正常待ちに設定する
            this.initEvent = new ManualResetEvent(false);
            // Both events start unsignaled. Begin waits on initEvent until OnLoad runs, and
            // IsAborting reads false until AbortWork is called.
            this.abortEvent = new ManualResetEvent(false);
            this.requiresClose = true;
            this.isCancel = isCancel;
        }

        /// <summary>
        /// 中断ボタン押下イベントハンドラ
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">引数</param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // 中断処理を行う
            this.AbortWork();
        }

        /// <summary>
        /// ダイアログ表示時イベントハンドラ
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">引数</param>
        private void dialogShown(object sender, EventArgs e)
        {
            // ダイアログを最前面に表示する
            this.TopMost = true;
        }

        /// <summary>
        /// ロード時イベント
        /// </summary>
        /// <param name="e">引数</param>
        protected override void OnLoad(EventArgs e)
        {
            // initEvent is set only after the base load has run, so a worker blocked in Begin
            // cannot Invoke before the form is loaded.
            base.OnLoad(e);

            // 初期表示済みを通知する
            this.initEvent.Set();
        }

        /// <summary>
        /// 終了時イベント
        /// </summary>
        /// <param name="e">引数</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // 手動で終了しない
            // [×]で画面を終了した場合のみ中断有効にする
            this.requiresClose = false;
            // Any close marks the work as aborted and clears requiresClose. A later End then does
            // not Invoke Close on a form that is already closing.
            this.AbortWork();

            base.OnClosing(e);
        }

        #region インタフェース実装

        /// <summary>
        /// StingInvoker委譲型宣言
        /// </summary>
        /// <param name="text">設定文字列</param>
        public delegate void SetTextInvoker(string text);

        /// <summary>
        /// IntInvoker委譲型宣言
        /// </summary>
        /// <param name="value">設定値</param>
        public delegate void SetValueInvoker(int value);

        /// <summary>
        /// 処理を開始する前に呼び出される
        /// </summary>
        public void Begin()
        {
            //このオブジェクトのイベントを通知するまで待機
            this.initEvent.WaitOne();

            // スレッドセーフ
            this.Invoke(new MethodInvoker(this.DoBegin));
        }

        /// <summary>
        /// テキストを変更する
        /// </summary>
        /// <param name="text">文字列に設定する文字列</param>
        public void SetText(string text)
        {
            // スレッドセーフ
            this.Invoke(new SetTextInvoker(this.DoSetText), new object[] { text });
        }

        /// <summary>
        /// 値を変更する
        /// </summary>
        /// <param name="value">値</param>
        public void SetValue(int value)
        {
            // スレッドセーフ
            this.Invoke(new SetValueInvoker(this.DoSetValue), new object[] { value });
        }

        /// <summary>
        /// 処理を終了する前に呼び出される
        /// </summary>
        public void End()
        {
            // 手動で終了するか
            if (this.requiresClose)
            {
                // スレッドセーフ
                this.Invoke(new MethodInvoker(this.DoEnd));
            }
        }

        #endregion

        #region 内部メソッド

        /// <summary>
        /// 中断処理
        /// </summary>
        private void AbortWork()
        {
            // 中断する
            this.abortEvent.Set();
        }

        /// <summary>
        /// 処理開始(スレッドセーフ)
        /// </summary>
        private void DoBegin()
        {
            // The cancel button stays disabled when the form was built with isCancel false; the
            // parameterless constructor passes true.
            this.buttonCancel.Enabled = this.isCancel;
        }

        /// <summary>
        /// 文字列設定(スレッドセーフ)
        /// </summary>
        /// <param name="text">設定文字列</param>
        private void DoSetText(string text)
        {
            this.labelMessage.Text = text;
        }

        /// <summary>
        /// 値設定(スレッドセーフ)
        /// </summary>
        /// <param name="value">設定値</param>
        private void DoSetValue(int value)
        {
            // ProgressBar.Value throws ArgumentOutOfRangeException for values outside
            // Minimum..Maximum, and Invoke passes that exception back to the calling thread.
            this.progressBar.Value = value;
        }

        /// <summary>
        /// 処理終了(スレッドセーフ)
        /// </summary>
        private void DoEnd()
        {
            // Runs on the UI thread through Invoke from End. Close raises OnClosing, which also
            // sets abortEvent.
            this.Close();
        }

        #endregion

    }
}
