namespace EzAdTrans
{
    /// <summary>
    /// 進捗表示インタフェース
    /// </summary>
    public interface IProgressCallback
    {
        /// <summary>
        /// 中断中
        /// </summary>
        bool IsAborting { get; }

        /// <summary>
        /// 処理を開始する前に呼び出される
        /// </summary>
        void Begin();

        /// <summary>
        /// テキストを変更する
        /// </summary>
        /// <param name="text">設定文字列</param>
        void SetText(string text);

        /// <summary>
        /// 処理を終了する前に呼び出される
        /// </summary>
        void End();
    }
}
