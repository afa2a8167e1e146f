/*
 * Holds a file name and its version string as two settable text properties.
 */
using System;

namespace EzAdTrans.Version
{
    /// <summary>
    /// バージョン
    /// </summary>
    class WorkVersion
    {
        /// <summary>
        /// ファイル名を取得／設定する
        /// </summary>
        public string szFileName
        {
            get;
            set;
        }

        /// <summary>
        /// ファイルバージョンを取得／設定する
        /// </summary>
        public string szFileVersion
        {
            get;
            set;
        }

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public WorkVersion()
        {
            // Both start as empty strings rather than null, so callers can read them before they
            // are set.
            this.szFileName = string.Empty;
            this.szFileVersion = string.Empty;
        }
    }
}
