/*
 * Builds command packets for the handheld terminal and parses its replies, all as byte arrays.
 * Every builder ends in MakePacket, which writes STX, a four-digit body length and the ASCII body
 * into a caller-supplied buffer and returns the byte count. Builders that take a file name first
 * pass it through GetName, and they return -1 if it is rejected. Every parser starts with GetBody
 * to check the header and extract the body. Response parsers then use ParseResult to turn the
 * four-digit result into 0, RESULT_BAD_PACKET or -(10000+NNNN). No state is kept between calls.
 */
using System;
using System.Globalization;
using System.Text;

namespace EzAdTrans
{
    /// <summary>
    /// BHTとの間のパケット作成・解析
    /// <para>
    /// パケット : STX(0x02) + 本体長(ASCII10進4桁) + 本体。本体の先頭2文字はコマンドコード。
    /// 数値はASCII10進、ファイル名はフォルダなしの8.3形式ASCII、時刻はローカル時刻の yyyyMMddHHmmss。
    /// </para>
    /// <para>
    /// BHT → PC
    ///   "00" 開始         : "00" + 件数A(4桁) + 件数B(4桁)。続いてA+B個のファイルをYmodemで送る
    ///   応答             : 要求と同じコード + 結果(4桁)
    ///   時刻応答          : 要求と同じコード + 結果(4桁) + 作成日時(14桁) + 更新日時(14桁)
    ///   結果 "0000" 正常, "0013" 再送要求(パケット不正), "0022" ファイルなし, その他 NNNN はエラー -(10000+NNNN)
    /// </para>
    /// <para>
    /// PC → BHT
    ///   "01" 開始応答     : "01" + "0000"受付 / "0001"拒否 / "0002"自動ポート(画面) / "0003"自動ポート(コマンドライン)
    ///                      受付("0000")にはBHTが応答 "01"+"0000" を返してからファイルを送る
    ///   "02" ファイル送信 : "02" + ファイル名。応答後PCがYmodemで送る
    ///   "03" ファイル削除 : "03" + ファイル名。応答
    ///   "04" 名前変更     : "04" + 変更前ファイル名(12桁、空白詰め) + 変更後ファイル名。変更後ファイルの時刻応答
    ///   "05" 時刻要求     : "05" + ファイル名。時刻応答
    ///   "06" キープアライブ : "06"。応答
    /// </para>
    /// </summary>
    static class PacketAPI
    {
        // パケット先頭
        private const byte STX = 0x02;
        // ヘッダ長(STX + 本体長)
        private const int HEADER_SIZE = 5;
        // 結果の桁数
        private const int RESULT_SIZE = 4;
        // 時刻の形式
        private const string TIME_FORMAT = "yyyyMMddHHmmss";
        // 8.3形式のファイル名の最大長
        private const int NAME_SIZE = 12;

        // コマンドコード
        private const string CODE_START     = "00";
        /// <summary>
        /// A reply body is expected to begin with its request's code, and ParseResponcePacket
        /// compares the two.
        /// </summary>
        private const string CODE_RETURN    = "01";
        private const string CODE_SEND      = "02";
        private const string CODE_DELETE    = "03";
        private const string CODE_RENAME    = "04";
        private const string CODE_TIME      = "05";
        private const string CODE_KEEPALIVE = "06";

        // 結果
        private const int RESULT_BAD_PACKET = -10012;

        #region 作成

        /// <summary>
        /// 開始応答パケット作成
        /// </summary>
        /// <param name="data">バッファ</param>
        /// <param name="result">応答("0000"～"0003")</param>
        /// <returns>パケット長</returns>
        public static int MakeReturnPacket(byte[] data, string result)
        {
            // The result string is appended unchecked, so callers must pass a four-digit value;
            // "0000" gives the body "010000".
            return MakePacket(data, CODE_RETURN + result);
        }

        /// <summary>
        /// ファイル送信パケット作成
        /// </summary>
        /// <param name="data">バッファ</param>
        /// <param name="filename">ファイル名(パス可)</param>
        /// <returns>パケット長、ファイル名不正時は負数</returns>
        public static int MakeSendFilePacket(byte[] data, string filename)
        {
            return MakeFilePacket(data, CODE_SEND, filename);
        }

        /// <summary>
        /// ファイル削除パケット作成
        /// </summary>
        /// <param name="data">バッファ</param>
        /// <param name="filename">ファイル名(パス可)</param>
        /// <returns>パケット長、ファイル名不正時は負数</returns>
        public static int MakeDeleteFilePacket(byte[] data, string filename)
        {
            return MakeFilePacket(data, CODE_DELETE, filename);
        }

        /// <summary>
        /// 名前変更パケット作成
        /// </summary>
        /// <param name="data">バッファ</param>
        /// <param name="srcFilename">変更前ファイル名(パス可)</param>
        /// <param name="destFilename">変更後ファイル名(パス可)</param>
        /// <returns>パケット長、ファイル名不正時は負数</returns>
        public static int MakeRenameFilePacket(byte[] data, string srcFilename, string destFilename)
        {
            string src = GetName(srcFilename);
            string dest = GetName(destFilename);
            // If either name is rejected, the method returns -1 before anything is written to the
            // buffer.
            if (src == null || dest == null)
            {
                return -1;
            }
            // Padding the old name to 12 characters puts the new name at a fixed body offset of
            // 14; "A.TXT" gains seven trailing spaces.
            return MakePacket(data, CODE_RENAME + src.PadRight(NAME_SIZE) + dest);
        }

        /// <summary>
        /// 時刻要求パケット作成
        /// </summary>
        /// <param name="data">バッファ</param>
        /// <param name="filename">ファイル名(パス可)</param>
        /// <returns>パケット長、ファイル名不正時は負数</returns>
        public static int MakeRequestFileTimePacket(byte[] data, string filename)
        {
            return MakeFilePacket(data, CODE_TIME, filename);
        }

        /// <summary>
        /// キープアライブパケット作成
        /// </summary>
        /// <param name="data">バッファ</param>
        /// <returns>パケット長</returns>
        public static int MakeKeepAlivePacket(byte[] data)
        {
            return MakePacket(data, CODE_KEEPALIVE);
        }

        #endregion

        #region 解析

        /// <summary>
        /// 開始パケット解析
        /// </summary>
        /// <param name="data">受信パケット</param>
        /// <param name="countA">件数A</param>
        /// <param name="countB">件数B</param>
        /// <returns>0 : 正常、負数 : 不正パケット</returns>
        public static int ParseStartPacket(byte[] data, out int countA, out int countB)
        {
            // The counts are zeroed so the out parameters are set on every failure path; if only
            // countB fails to parse, countA can still hold a parsed value.
            countA = 0;
            countB = 0;
            string body = GetBody(data);
            // The body must be exactly 10 characters: "00" and two four-digit counts.
            // NumberStyles.None allows digits only, so a sign or a space fails. For example, the
            // body "0000030002" gives countA 3 and countB 2.
            if (body == null || body.Length != 10 || !body.StartsWith(CODE_START, StringComparison.Ordinal)
                || !int.TryParse(body.Substring(2, 4), NumberStyles.None, CultureInfo.InvariantCulture, out countA)
                || !int.TryParse(body.Substring(6, 4), NumberStyles.None, CultureInfo.InvariantCulture, out countB))
            {
                return RESULT_BAD_PACKET;
            }
            return 0;
        }

        /// <summary>
        /// 応答パケット解析
        /// </summary>
        /// <param name="data">受信パケット</param>
        /// <param name="code">要求のコマンドコード</param>
        /// <returns>0 : 正常、-10013 : 再送要求、その他 : エラー</returns>
        public static int ParseResponcePacket(byte[] data, string code)
        {
            string body;
            // ParseResult's value is passed through unchanged, so a result of "0022" becomes
            // -10022 and "0013" becomes -10013.
            return ParseResult(data, code, out body);
        }

        /// <summary>
        /// 時刻応答パケット解析
        /// </summary>
        /// <param name="data">受信パケット</param>
        /// <param name="creationTime">作成日時</param>
        /// <param name="lastWriteTime">更新日時</param>
        /// <returns>0 : 正常、-10013 : 再送要求、その他 : エラー</returns>
        public static int ParseTimePacket(byte[] data, ref DateTime creationTime, ref DateTime lastWriteTime)
        {
            string body;
            // Passing null skips the command-code comparison, so a "0000" result is accepted
            // whatever code the body starts with.
            int result = ParseResult(data, null, out body);
            if (result != 0)
            {
                // On every failure path, creationTime and lastWriteTime keep the values the caller
                // passed in.
                return result;
            }
            int pos = 2 + RESULT_SIZE;
            DateTime creation, lastWrite;
            // The body must be exactly 34 characters: a 2-character code, a 4-digit result and two
            // 14-character times. Times parsed this way have DateTimeKind.Unspecified.
            if (body.Length != pos + TIME_FORMAT.Length * 2
                || !DateTime.TryParseExact(body.Substring(pos, TIME_FORMAT.Length), TIME_FORMAT,
                        CultureInfo.InvariantCulture, DateTimeStyles.None, out creation)
                || !DateTime.TryParseExact(body.Substring(pos + TIME_FORMAT.Length), TIME_FORMAT,
                        CultureInfo.InvariantCulture, DateTimeStyles.None, out lastWrite))
            {
                return RESULT_BAD_PACKET;
            }
            creationTime = creation;
            lastWriteTime = lastWrite;
            return 0;
        }

        #endregion

        #region 内部メソッド

        /// <summary>
        /// ファイル名1つのパケット作成
        /// </summary>
        private static int MakeFilePacket(byte[] data, string code, string filename)
        {
            string name = GetName(filename);
            if (name == null)
            {
                return -1;
            }
            return MakePacket(data, code + name);
        }

        /// <summary>
        /// フォルダを除いたファイル名(8.3形式ASCIIでなければnull)
        /// </summary>
        private static string GetName(string filename)
        {
            // LastIndexOfAny returns -1 when there is no separator, so the +1 starts at index 0
            // and keeps the whole string. Both "dir\A.TXT" and "dir/A.TXT" give "A.TXT".
            string name = filename.Substring(filename.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
            // A path ending in a separator leaves an empty name, which is rejected here along with
            // any name FileAPI.Check83AsciiFile refuses.
            if (name.Length == 0 || !FileAPI.Check83AsciiFile(name))
            {
                return null;
            }
            return name;
        }

        /// <summary>
        /// パケット作成
        /// </summary>
        /// <param name="data">バッファ</param>
        /// <param name="body">本体</param>
        /// <returns>パケット長</returns>
        private static int MakePacket(byte[] data, string body)
        {
            // The length prefix counts body characters. The keep-alive body "06" becomes "000206",
            // so the method returns 7 bytes including STX.
            byte[] bytes = Encoding.ASCII.GetBytes(body.Length.ToString("D4") + body);
            data[0] = STX;
            // The buffer is not sized here. It must hold at least 5 bytes plus the body length, or
            // Array.Copy throws.
            Array.Copy(bytes, 0, data, 1, bytes.Length);
            return bytes.Length + 1;
        }

        /// <summary>
        /// 受信パケットの本体取得
        /// </summary>
        /// <param name="data">受信パケット</param>
        /// <returns>本体、不正パケットはnull</returns>
        private static string GetBody(byte[] data)
        {
            int len;
            // Rejects arrays shorter than the 5-byte header, a first byte other than STX, a length
            // field that is not four plain digits, and a declared body that runs past the end of
            // the array. Bytes after the declared body are ignored.
            if (data == null || data.Length < HEADER_SIZE || data[0] != STX
                || !int.TryParse(Encoding.ASCII.GetString(data, 1, 4), NumberStyles.None, CultureInfo.InvariantCulture, out len)
                || HEADER_SIZE + len > data.Length)
            {
                return null;
            }
            return Encoding.ASCII.GetString(data, HEADER_SIZE, len);
        }

        /// <summary>
        /// 応答の結果取得
        /// </summary>
        /// <param name="data">受信パケット</param>
        /// <param name="code">要求のコマンドコード(nullなら照合しない)</param>
        /// <param name="body">本体</param>
        /// <returns>結果</returns>
        private static int ParseResult(byte[] data, string code, out string body)
        {
            int result;
            body = GetBody(data);
            // A body shorter than 6 characters, or a result that is not four plain digits, counts
            // as a bad packet.
            if (body == null || body.Length < 2 + RESULT_SIZE
                || !int.TryParse(body.Substring(2, RESULT_SIZE), NumberStyles.None, CultureInfo.InvariantCulture, out result))
            {
                return RESULT_BAD_PACKET;
            }
            // A nonzero result is returned before the code comparison, so error and resend replies
            // are not matched against the request code.
            if (result != 0)
            {
                return -(10000 + result);
            }
            // Only a "0000" result reaches this check, and a body that does not start with the
            // expected code is reported as a bad packet.
            if (code != null && !body.StartsWith(code, StringComparison.Ordinal))
            {
                return RESULT_BAD_PACKET;
            }
            return 0;
        }

        #endregion
    }
}
