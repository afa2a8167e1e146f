/*
 * Holds the five device-wide settings that go into the common block of the settings file: auto
 * power off, vibration, buzzer volume, LCD brightness and LCD power save. Each property setter
 * stores a value only when it lies inside that setting's inclusive range; any other value is
 * dropped without error and the old value stays. InitCommonData gives every field its starting
 * value and should run before the values are read, since a new instance holds zeros.
 */
namespace BHT_900_Easy_Pack_Ad_Setting_Tool
{
    class CommonData
    {
        const int AUTO_POWER_OFF_MIN = 0;
        const int AUTO_POWER_OFF_MAX = 32767;

        const int BUZZ_VIB_MIN = -1;
        const int BUZZ_VIB_MAX = 3;

        const int BUZZ_VOL_MIN = -1;
        const int BUZZ_VOL_MAX = 3;

        const int LCD_BRIGHT_MIN = -1;
        const int LCD_BRIGHT_MAX = 5;

        const int LCD_POWER_OFF_MIN = -1;
        const int LCD_POWER_OFF_MAX = 30;

        /// <summary>
        /// SYSTEM_VALUE is -1, which is the lower bound of the vibration, buzzer and both LCD
        /// ranges, so those setters also accept it.
        /// </summary>
        const int SYSTEM_VALUE      =    -1;
        const int AUTO_POWER_OFF_INI = 180;

        private int m_iAutoPowerOff;    // オートパワーオフ
        private int m_iBuzzVib;         // バイブ
        private int m_iBuzzVol;         // ブザー
        private int m_iLCDBright;       // ＬＣＤ明るさ
        private int m_iLCDPowerSave;    // ＬＣＤ節電

        public int AutoPowerOff
        {
            get
            {
                return m_iAutoPowerOff;
            }
            set
            {
                // The range is 0 to 32767 inclusive, so 40000 or -5 is ignored and the previous
                // value stays.
                if (AUTO_POWER_OFF_MIN <= value && AUTO_POWER_OFF_MAX >= value)
                {
                    m_iAutoPowerOff = value;
                }
            }

        }

        public int BuzzVib
        {
            get
            {
                return m_iBuzzVib;
            }
            set
            {
                if (BUZZ_VIB_MIN <= value && BUZZ_VIB_MAX >= value)
                {
                    m_iBuzzVib = value;
                }
            }
        }

        public int BuzzVol
        {
            get
            {
                return m_iBuzzVol;
            }
            set
            {
                if (BUZZ_VOL_MIN <= value && BUZZ_VOL_MAX >= value)
                {
                    m_iBuzzVol = value;
                }
            }
        }

        public int LCDBright
        {
            get
            {
                return m_iLCDBright;
            }
            set
            {
                if (LCD_BRIGHT_MIN <= value && LCD_BRIGHT_MAX >= value)
                {
                    m_iLCDBright = value;
                }
            }
        }

        public int LCDPowerSave
        {
            get
            {
                return m_iLCDPowerSave;
            }
            set
            {
                if (LCD_POWER_OFF_MIN <= value && LCD_POWER_OFF_MAX >= value)
                {
                    m_iLCDPowerSave = value;
                }
            }
        }

        ///////////////////////////////////////////////////////////////////////////
        // Desc     システム初期値をセット
        // Param    なし
        // Return   なし
        public void InitCommonData()
        {
            // Fields are assigned directly rather than through the setters. After this call the
            // common line written out reads 180 followed by four -1 values.
            m_iAutoPowerOff = AUTO_POWER_OFF_INI;
            m_iBuzzVib      = SYSTEM_VALUE;
            m_iBuzzVol      = SYSTEM_VALUE;
            m_iLCDBright    = SYSTEM_VALUE;
            m_iLCDPowerSave = SYSTEM_VALUE;
        }
    }
}
