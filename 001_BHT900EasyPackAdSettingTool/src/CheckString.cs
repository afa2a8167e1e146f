/*
 * Validates user-entered file names and limits input length by encoded byte count. CheckFileName
 * runs its checks in a fixed order and returns the code of the first one that fails, or 0 if all
 * pass. LimitName uses LenByte to decide whether another piece of input still fits under a byte
 * limit. Both byte counts depend on the encoding name held in Resources.CHAR_CODE.
 */
namespace BHT_900_Easy_Pack_Ad_Setting_Tool
{
    using System.Text;
    using System.Collections;
    using BHT_900_Easy_Pack_Ad_Setting_Tool.Properties;

    /// <summary>
    /// 文字列チェッククラス
    /// </summary>
    internal class CheckString
    {
        /// <summary>エラーなし</summary>
        /// <remarks>
        /// リターン値が0の場合は、正常値とする。
        /// </remarks>
        private const int ERROR_SUCCESS = 0;

        /// <summary>ファイル名が空である</summary>
        private const int ERROR_NO_NAME = 1;

        /// <summary>先頭に「.」が存在する</summary>
        private const int ERROR_PERIOD_START = 2;

        /// <summary>「.」が複数ある</summary>
        private const int ERROR_PL_PERIOD = 3;

        /// <summary>拡張子がない</summary>
        private const int ERROR_EXTENSION = 4;

        /// <summary>使用できない文字がある</summary>
        private const int ERROR_SUPPRESSION = 5;

        /// <summary>12文字超</summary>
        private const int ERROR_OVER_CHAR_NUM = 6;

        /// <summary>同じファイル名がある</summary>
        private const int ERROR_SAME_NAME = 7;

        /// <summary>UTF-16定数</summary>
        private const string UNICODE = "Unicode";

        /// <summary>UTF-16(2byte)</summary>
        private const int UNICODE_BYTE = 2;

        /// <summary>拡張子定数(txt)</summary>
        private const string EXTENSION_TXT = ".TXT";

        /// <summary>拡張子定数(csv)</summary>
        private const string EXTENSION_CSV = ".CSV";

        /// <summary>ファイル名最大桁数</summary>
        private const int LIMIT_FILE_NAME = 12;

        /// <summary>
        /// 文字列byte長を取得する
        /// </summary>
        /// <param name="strName">文字列</param>
        /// <returns>byte長</returns>
        public static int LenByte(string strName)
        {
            // UTF8、UTF-16により、最大バイト数が1～4byte間で異なる
            if (Resources.CHAR_CODE == UNICODE)
            {
                // UTF-16やUnicode(UTF-16LE)は、すべて2byte固定
                return strName.Length;
            }
            else
            {
                // For any setting other than "Unicode", the encoding is looked up by name on every
                // call and the real encoded byte count is returned. For example, with UTF-8 an
                // ASCII letter counts as 1 and a kana character as 3.
                return Encoding.GetEncoding(Resources.CHAR_CODE).GetByteCount(strName);
            }
        }

        /// <summary>
        /// ファイル名のチェック
        /// </summary>
        /// <param name="strName">ファイル名</param>
        /// <param name="alWorkData">問い合わせ結果のArrayList</param>
        public static int CheckFileName(string strName, ArrayList alWorkData)
        {
            // strName must not be null, because reading Length on null throws before any check
            // runs.
            if (0 >= strName.Length)
            {
                // ファイル名が空
                return ERROR_NO_NAME;
            }

            // 「.」が先頭にあるチェック
            if (0 == strName.IndexOf("."))
            {
                return ERROR_PERIOD_START;
            }

            // 「.」が複数あるチェック
            if (strName.IndexOf(".") != strName.LastIndexOf("."))
            {
                // IndexOf and LastIndexOf differ only when two or more periods exist. For example,
                // "A.B.TXT" returns 3. A name with no period gives -1 for both, passes here, and
                // is caught by the extension check.
                return ERROR_PL_PERIOD;
            }

            // 拡張子なしチェック
            if (!strName.ToUpper().EndsWith(EXTENSION_TXT, true, null) && !strName.ToUpper().EndsWith(EXTENSION_CSV, true, null))
            {
                // The comparison ignores case, so "data.csv" and "DATA.Csv" both pass, while
                // "data.doc" or "data" return 4.
                return ERROR_EXTENSION;
            }

            // 使用できない文字列チェック
            string[] strSuppressString = {
                                        " ", 
                                        "\"",
                                        "*",
                                        "+",
                                        ",",
                                        "/",
                                        ":",
                                        ";",
                                        "<",
                                        "=",
                                        ">",
                                        "?",
                                        "[",
                                        "\\",
                                        "]",
                                        "{",
                                        "}"
                                    };
            // The check returns on the first forbidden character found, so the position of that
            // character does not matter.
            foreach (string strCheck in strSuppressString)
            {
                if (strName.Contains(strCheck))
                {
                    // 使用できない文字を含む
                    return ERROR_SUPPRESSION;
                }
            }

            // 12文字超のチェック
            if (LIMIT_FILE_NAME < strName.Length)
            {
                // The 12-character limit includes the extension, so "ABCDEFGH.TXT" (12) passes and
                // "ABCDEFGHI.TXT" (13) returns 6.
                return ERROR_OVER_CHAR_NUM;
            }

            // ユニークチェック
            bool _blFileName = false;
            // Every element must be a WorkData, or the cast throws.
            for (int i = 0; i < alWorkData.Count; i++)
            {
                // String == compares ordinally and is case-sensitive, so "a.txt" and "A.TXT" are
                // not treated as the same name.
                if (strName == ((WorkData)alWorkData[i]).WorkFileName)
                {
                    if (_blFileName)
                    {
                        return ERROR_SAME_NAME;
                    }

                    // The first match is allowed, so the entry that already holds this name does
                    // not count against itself. Only a second matching entry returns 7.
                    _blFileName = true;
                }
            }

            // エラーがない場合は「0」を返す
            return ERROR_SUCCESS;
        }

        /// <summary>
        /// 文字列入力制限チェック
        /// </summary>
        /// <param name="strName">入力済文字列</param>
        /// <param name="strInput">入力文字列</param>
        /// <param name="iLimitByte">Byte制限数</param>
        public static bool LimitName(string strName, string strInput, int iLimitByte)
        {
            // With iLimitByte 10 and strName at 9 bytes, a 2-byte input returns false and a 1-byte
            // input returns true. At 10 bytes or more, any input returns false.
            if (iLimitByte <= LenByte(strName))
            {
                // 入力不可
                return false;
            }
            else if ((iLimitByte - 1) == LenByte(strName)
                && UNICODE_BYTE <= LenByte(strInput))
            {
                // 入力不可
                return false;
            }
            else
            {
                // 入力可
                return true;
            }
        }
    }
}
