namespace EzAdTrans
{
    /// <summary>
    /// エラーコード
    /// </summary>
    enum ErrorCode
    {
        NORMAL                 = 0,         // 正常
        FILE_SND_RD            = -10007,    // ファイル入出力エラー
        USER_CANCEL            = -10010,    // ユーザキャンセル
        RECV_TIMEOUT           = -10011,    // 受信タイムアウト
        MISMATCH_PATH          = -10012,    // パスエラー
        MISMATCH_DATALEN       = -10012,    // データ長エラー
        CTRLFLOW_FAIL          = -10015,    // 通信中止
        FILE_SND_WRT           = -10016,    // 送信エラー
        ERR_SEND_FILE_NOTEXIST = -10018,    // 規定のパスにファイルなし
        CREATEDIR_ERROR        = -10019,    // ディレクトリ作成失敗
        PORT_OPEN_ERR          = -10020,    // ポート未オープン
        CLEANUP_ERR            = -10021,    // ディレクトリ削除失敗
        CREATEFILE_ERROR       = -10021,    // ファイル作成失敗
        INTERNAL_ERROR         = -10099     // オートポート検出失敗
    }
}
