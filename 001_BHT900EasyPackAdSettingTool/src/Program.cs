/*
 * Enables visual styles, turns off GDI+ compatible text rendering, then runs the message loop on a
 * new MainForm until it closes.
 */
using System;
using System.Windows.Forms;

namespace BHT_900_Easy_Pack_Ad_Setting_Tool
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイント
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
