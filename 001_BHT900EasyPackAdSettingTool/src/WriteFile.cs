/*
 * Turns a CommonData and the list of WorkData entries into the text settings file. WriteSetting
 * writes resource comment lines and a [COMMON] block with one line from ConvertCommonSetting. Next
 * comes a [MENU] block with one line per work, then one [WORK_nnn] block per work holding its
 * header items and then its data items. Each data line is a run of double-quoted fields joined by
 * commas, built by string concatenation in the Convert methods. The barcode field comes from
 * ConvertBarcode and its per-symbology helpers.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;

namespace BHT_900_Easy_Pack_Ad_Setting_Tool
{
    class WriteFile
    {
        const int COLLECT_WORK     = 0;
        const int PAIR_CHECK_WORK  = 1;
        const int MULTI_CHECK_WORK = 2;

        /// <summary>
        /// Input-way values: a line with INPUT_KEY gets an empty barcode field, and any other
        /// value, INPUT_BAR and INPUT_BOTH included, gets barcode text.
        /// </summary>
        const int INPUT_BAR  = 4;
        const int INPUT_KEY  = 3;
        const int INPUT_BOTH = 7;

        /// <summary>
        /// Values of ItemData.Barcode; BARCODE_ALL makes ConvertBarcode emit one field for each of
        /// the eight other symbologies.
        /// </summary>
        const int BARCODE_POS     = 0;
        const int BARCODE_ITF     = 1;
        const int BARCODE_STF     = 2;
        const int BARCODE_CODABAR = 3;
        const int BARCODE_CODE39  = 4;
        const int BARCODE_CODE93  = 5;
        const int BARCODE_CODE128 = 6;
        const int BARCODE_RSS     = 7;
        const int BARCODE_ALL     = 8;

        /// <summary>
        /// Values of ItemData.StartChar and StopChar, each mapped to one character by
        /// ConvertStartStopChar.
        /// </summary>
        const int CHAR_WILD = 0;
        const int CHAR_A    = 1;
        const int CHAR_B    = 2;
        const int CHAR_C    = 3;
        const int CHAR_D    = 4;

        /// <summary>
        /// The constructor stores references rather than copies, so changes made to these objects
        /// after construction show up in the next WriteSetting call.
        /// </summary>
        ArrayList alWorkData;

        CommonData cdData;

        public WriteFile(CommonData cdData, ArrayList alWorkData)
        {
            this.cdData     = cdData;
            this.alWorkData = alWorkData;
        }

        /// <summary>
        /// Returns false when access to the path is denied or the file cannot be written (I/O
        /// error); any other exception propagates to the caller. The file is closed either way.
        /// </summary>
        public bool WriteSetting(string strFilePath)
        {
            int iWorkCount = alWorkData.Count;
            StreamWriter objStreamWriter = null;

            try
            {
                //// ストリームオブジェクトの作成 (ファイル書き出し用)
                objStreamWriter = new StreamWriter(strFilePath, false, Encoding.GetEncoding(Properties.Resources.CHAR_CODE));

                ////コメント書き込み
                objStreamWriter.WriteLine(Properties.Resources.FILE_COMMENT_HEADER);

                ////コメント書き込み
                objStreamWriter.WriteLine(Properties.Resources.FILE_COMMENT_COMMON);

                ////コモンブロック書き込み
                objStreamWriter.WriteLine("[COMMON]");
                // After InitCommonData with no later changes, this line reads
                // "180","-1","-1","-1","-1".
                objStreamWriter.WriteLine(ConvertCommonSetting());

                ////コメント書き込み
                objStreamWriter.WriteLine(Properties.Resources.FILE_COMMENT_MENU);

                ////メニューブロック書き込み
                objStreamWriter.WriteLine("[MENU]");
                // Menu lines follow alWorkData order, as do the numbered work blocks below, so
                // menu line n matches [WORK_n].
                for (int i = 0; i < iWorkCount; i++)
                {
                    objStreamWriter.WriteLine(ConvertWorkMenu(i));
                }

                ////コメント書き込み
                objStreamWriter.WriteLine(Properties.Resources.FILE_COMMENT_ITEM);

                ////作業ブロック書き込み
                for (int i = 1; i <= iWorkCount; i++)
                {
                    // Block numbers are 1-based and padded to three digits: the first work gives
                    // WORK_001 and the twelfth WORK_012. PadLeft never truncates, so a thousandth
                    // work would give WORK_1000.
                    string strBlockNumber = i.ToString().PadLeft(3, '0');

                    objStreamWriter.WriteLine("[WORK_" + strBlockNumber + "]");

                    for (int j = 0; j < ((WorkData)alWorkData[i - 1]).alHeader.Count; j++)
                    {
                        // Header items are written before data items, with kind H and D
                        // respectively, and each list keeps its stored order.
                        objStreamWriter.WriteLine(ConvertItemList((ItemData)((WorkData)alWorkData[i - 1]).alHeader[j], "H"));
                    }

                    for (int j = 0; j < ((WorkData)alWorkData[i - 1]).alData.Count; j++)
                    {
                        objStreamWriter.WriteLine(ConvertItemList((ItemData)((WorkData)alWorkData[i - 1]).alData[j], "D"));
                    }
                }

                //// ストリームオブジェクトの終了
                objStreamWriter.Close();
            }
            catch (System.UnauthorizedAccessException eUnauthorized)    // アクセス権限の例外
            {
                // The exception message is shown in a message box before returning false, and the
                // finally block still runs.
                System.Windows.Forms.MessageBox.Show(eUnauthorized.Message, Properties.Resources.TITLE_APPLICATION);
                return false;
            }
            catch (IOException eIO)    // 入出力の例外(他のプロセスが使用中、ディスクの空き不足など)
            {
                System.Windows.Forms.MessageBox.Show(eIO.Message, Properties.Resources.TITLE_APPLICATION);
                return false;
            }
            finally
            {
                //// 例外が起きてもストリームオブジェクトを終了する
                if (null != objStreamWriter)
                {
                    objStreamWriter.Close();
                }
            }

            return true;
        }

        /// <summary>
        /// Five quoted fields in a fixed order: auto power off, vibration, buzzer volume, LCD
        /// brightness and LCD power save.
        /// </summary>
        private string ConvertCommonSetting()
        {
            string strReturnData;
            strReturnData = "\"" + cdData.AutoPowerOff.ToString() +
                       "\",\"" + cdData.BuzzVib.ToString() +
                       "\",\"" + cdData.BuzzVol.ToString() +
                       "\",\"" + cdData.LCDBright.ToString() +
                       "\",\"" + cdData.LCDPowerSave.ToString() + "\"";

            return strReturnData;
        }

        private string  ConvertWorkMenu( int iWorkIndex)
        {
            string strReturnWorkMenu = "\"" + ((WorkData)alWorkData[iWorkIndex]).WorkType.ToString() + "\",\"";
            strReturnWorkMenu += ((WorkData)alWorkData[iWorkIndex]).WorkName + "\",\"";

            // Every work type yields four fields. A non-collect work leaves the last two empty, so
            // type 1 named X gives "1","X","","". A collect work gives type, name, time stamp and
            // file name, for example "0","X","1","F".
            if (((WorkData)alWorkData[iWorkIndex]).WorkType != COLLECT_WORK)
            {
                strReturnWorkMenu += "\",\"\"";
                return strReturnWorkMenu;
            }

            strReturnWorkMenu += ((WorkData)alWorkData[iWorkIndex]).TimeStamp.ToString() + "\",\"";
            strReturnWorkMenu += ((WorkData)alWorkData[iWorkIndex]).WorkFileName + "\"";

            return strReturnWorkMenu;
        }

        /// <summary>
        /// Produces "kind","name","input way","min","max","overlap","barcode"; a key-input item
        /// ends with "overlap","" and has no barcode text.
        /// </summary>
        private string ConvertItemList(ItemData idData, string strItemKind)
        {
            string strReturnItemList = "\"" + strItemKind + "\",\"";
            strReturnItemList += idData.Name + "\",\"";
            strReturnItemList += idData.InputWay + "\",\"";
            strReturnItemList += idData.MinDigit + "\",\"";
            strReturnItemList += idData.MaxDigit + "\",\"";
            strReturnItemList += idData.Overlap + "\",\"";

            if (idData.InputWay == INPUT_KEY)
            {
                strReturnItemList += "\"";
                return strReturnItemList;
            }

            strReturnItemList += ConvertBarcode(idData) + "\"";

            return strReturnItemList;
        }

        private string ConvertBarcode(ItemData idData)
        {
            string strReturnBarcode = "";

            // A Barcode value outside 0 to 8 matches no case and yields an empty barcode field.
            switch (idData.Barcode)
            {
                case BARCODE_POS:
                    strReturnBarcode += ConvertPos(idData);
                    break;

                case BARCODE_ITF:
                    strReturnBarcode += ConvertItf(idData);
                    break;

                case BARCODE_STF:
                    strReturnBarcode += ConvertStf(idData);
                    break;

                case BARCODE_CODABAR:
                    strReturnBarcode += ConvertCodabar(idData);
                    break;

                case BARCODE_CODE39:
                    strReturnBarcode += ConvertCode39(idData);
                    break;

                case BARCODE_CODE93:
                    strReturnBarcode += "L";
                    break;

                case BARCODE_CODE128:
                    strReturnBarcode += "K";
                    break;

                case BARCODE_RSS:
                    strReturnBarcode += "R";
                    break;

                case BARCODE_ALL:
                    strReturnBarcode += ConvertAll(idData);
                    break;
            }

            return strReturnBarcode;
        }

        private string ConvertPos(ItemData idData)
        {
            string strReturnPos = "A";

            // The suffix is added only when AddOn is 0: AddOn 0 gives A:S, and any other value
            // gives A alone.
            if (idData.AddOn == 0)
            {
                strReturnPos += ":S";
            }

            return strReturnPos;
        }

        private string ConvertItf(ItemData idData)
        {
            string strReturnItf = "I";

            // ITF, STF and Code39 follow the same pattern: CheckDigit 0 appends :C, and any other
            // value leaves the letter alone.
            if (idData.CheckDigit == 0)
            {
                strReturnItf += ":C";
            }

            return strReturnItf;
        }

        private string ConvertStf(ItemData idData)
        {
            string strReturnStf = "H";

            if (idData.CheckDigit == 0)
            {
                strReturnStf += ":C";
            }

            return strReturnStf;
        }

        private string ConvertCodabar(ItemData idData)
        {
            // The start and stop characters follow the colon directly, and CheckDigit 0 appends C
            // with no further colon. Start A, stop B and CheckDigit 0 give N:ABC; wildcard start
            // and stop with CheckDigit 1 give N:??.
            string strReturnCodabar  = "N:";
                   strReturnCodabar += ConvertStartStopChar(idData.StartChar);
                   strReturnCodabar += ConvertStartStopChar(idData.StopChar);

            if (idData.CheckDigit == 0)
            {
                strReturnCodabar += "C";
            }

            return strReturnCodabar;
        }

        private string ConvertStartStopChar(int iChar)
        {
            string strReturnStartStopChar = "";

            // A value outside 0 to 4 matches no case and adds nothing, so the Codabar field can
            // lack its start or stop character.
            switch (iChar)
            {
                case CHAR_WILD:
                    strReturnStartStopChar += "?";
                    break;

                case CHAR_A:
                    strReturnStartStopChar += "A";
                    break;

                case CHAR_B:
                    strReturnStartStopChar += "B";
                    break;

                case CHAR_C:
                    strReturnStartStopChar += "C";
                    break;

                case CHAR_D:
                    strReturnStartStopChar += "D";
                    break;
            }

            return strReturnStartStopChar;
        }

        private string ConvertCode39(ItemData idData)
        {
            string strReturnCode39 = "M";

            if (idData.CheckDigit == 0)
            {
                strReturnCode39 += ":C";
            }

            return strReturnCode39;
        }

        private string ConvertAll(ItemData idData)
        {
            // The result contains field separators itself, so the quotes that ConvertItemList puts
            // around it turn it into eight fields: POS, ITF, STF, Codabar and Code39, then the
            // fixed L, K and R.
            string strReturnAll  = ConvertPos(idData);
                   strReturnAll += "\",\"";
                   strReturnAll += ConvertItf(idData);
                   strReturnAll += "\",\"";
                   strReturnAll += ConvertStf(idData);
                   strReturnAll += "\",\"";
                   strReturnAll += ConvertCodabar(idData);
                   strReturnAll += "\",\"";
                   strReturnAll += ConvertCode39(idData);
                   strReturnAll += "\",\"L\",\"K\",\"R";

            return strReturnAll;
        }
    }
}
