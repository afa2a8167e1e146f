/*
 * Holds one item's name and input options. The constructor stores the given name and fixed
 * defaults. Each property setter accepts a value only inside its allowed range or set; otherwise
 * it silently keeps the old value, so no exception signals a rejected value. PropertyWindow reads
 * these properties straight into combo positions and number boxes.
 */
using System;

namespace BHT_900_Easy_Pack_Ad_Setting_Tool
{
    class ItemData
    {
        // アイテムデータの初期値
        private const int INPUT_WAY_INI = 7;
        /// <summary>
        /// The default 8 is BARCODE_MAX, the last position of PropertyWindow's barcode combo, which
        /// that class names BARCODE_ALL.
        /// </summary>
        private const int BARCODE_INI = 8;
        private const int OVERLAP_INI = 0;
        private const int MIN_DIGIT_INI = 1;
        private const int MAX_DIGIT_INI = 99;
        private const int ADD_ON_INI = 1;
        private const int CHECK_DIGIT_INI = 1;
        private const int START_CHAR_INI = 0;
        private const int STOP_CHAR_INI = 0;
        // 最大バイト数
        private const int NAME_MAX = 16;

        // アイテムデータの制限値
        private const int INPUT_WAY_KEY  = 3;
        /// <summary>
        /// The accepted input ways are three separate values, 3, 4 and 7, not a range, so InputWay
        /// tests each one.
        /// </summary>
        private const int INPUT_WAY_BAR  = 4;
        private const int INPUT_WAY_BOTH = 7;
        private const int BARCODE_MIN = 0;
        private const int BARCODE_MAX = 8;
        private const int OVERLAP_MIN = 0;
        private const int OVERLAP_MAX = 1;
        private const int MIN_DIGIT_MIN = 1;
        private const int MIN_DIGIT_MAX = 99;
        private const int MAX_DIGIT_MIN = 1;
        private const int MAX_DIGIT_MAX = 99;
        private const int ADD_ON_MIN = 0;
        private const int ADD_ON_MAX = 1;
        private const int CHECK_DIGIT_MIN = 0;
        private const int CHECK_DIGIT_MAX = 1;
        private const int START_CHAR_MIN = 0;
        private const int START_CHAR_MAX = 4;
        private const int STOP_CHAR_MIN = 0;
        private const int STOP_CHAR_MAX = 4;

        // データ要素
        private String  m_strItemName;
        private int     m_iInputWay;
        private int     m_iBarcode;
        private int     m_iOverlap;
        private int     m_iMinDigit;
        private int     m_iMaxDigit;
        private int     m_iAddOn;
        private int     m_iCheckDigit;
        private int     m_iStartChar;
        private int     m_iStopChar;
        public String Name
        {
            get { return m_strItemName; }
            // Length is measured by CheckString.LenByte rather than by character count. A value
            // above 16 is dropped and the previous name stays.
            set { if ((NAME_MAX) >= CheckString.LenByte(value)) { m_strItemName = value; } }
        }
        public int InputWay
        {
            get { return m_iInputWay;  }
            // Any other value, such as 5, is ignored, so InputWay keeps holding 3, 4 or 7.
            set { if ((INPUT_WAY_KEY == value)
                   || (INPUT_WAY_BAR == value)
                   || (INPUT_WAY_BOTH == value)) { m_iInputWay = value; } 
            }
        }
        public int Barcode
        {
            get { return m_iBarcode; }
            // Bounds are inclusive: 0 and 8 are stored, while -1 or 9 leave Barcode as it was.
            set { if ((BARCODE_MIN <= value) && (BARCODE_MAX >= value)) { m_iBarcode = value;  } }
        }
        public int Overlap
        {
            get { return m_iOverlap; }
            set { if ((OVERLAP_MIN <= value) && (OVERLAP_MAX >= value)) { m_iOverlap = value;  } }
        }
        public int MinDigit
        {
            get { return m_iMinDigit; }
            // MinDigit and MaxDigit are each checked only against 1 to 99, not against each other.
            set { if ((MIN_DIGIT_MIN <= value) && (MIN_DIGIT_MAX >= value)) { m_iMinDigit = value;  } }
        }
        public int MaxDigit
        {
            get { return m_iMaxDigit; }
            set { if ((MAX_DIGIT_MIN <= value) && (MAX_DIGIT_MAX >= value)) { m_iMaxDigit = value;  } }
        }
        public int AddOn
        {
            get { return m_iAddOn; }
            set { if ((ADD_ON_MIN <= value) && (ADD_ON_MAX >= value)) { m_iAddOn = value;  } }
        }
        public int CheckDigit
        {
            get { return m_iCheckDigit; }
            set { if ((CHECK_DIGIT_MIN <= value) && (CHECK_DIGIT_MAX >= value)) { m_iCheckDigit = value;  } }
        }
        public int StartChar
        {
            get { return m_iStartChar; }
            set { if ((START_CHAR_MIN <= value) && (START_CHAR_MAX >= value)) { m_iStartChar = value;  } }
        }
        public int StopChar
        {
            get { return m_iStopChar; }
            set { if ((STOP_CHAR_MIN <= value) && (STOP_CHAR_MAX >= value)) { m_iStopChar = value;  } }
        }

        /// <summary>
        /// アイテムデータインスタンスの生成
        /// <value>
        ///   strName     [I/ ] アイテム名文字列
        /// </value>
        /// </summary>
        public ItemData(string strName)
        {
            // メンバの初期化
            m_strItemName = strName;
            // The name is stored without the LenByte limit that Name applies. The defaults below
            // are written to the fields, not through the setters, and each lies within its
            // setter's range; for example, MaxDigit starts at 99, its upper bound.
            m_iInputWay = INPUT_WAY_INI;
            m_iBarcode = BARCODE_INI;
            m_iOverlap = OVERLAP_INI;
            m_iMinDigit = MIN_DIGIT_INI;
            m_iMaxDigit = MAX_DIGIT_INI;
            m_iAddOn = ADD_ON_INI;
            m_iCheckDigit = CHECK_DIGIT_INI;
            m_iStartChar = START_CHAR_INI;
            m_iStopChar = STOP_CHAR_INI;
        }
    }
}
