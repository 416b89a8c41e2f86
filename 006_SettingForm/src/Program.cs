/*
 * Starts the Windows Forms app. It enables visual styles and GDI text rendering before any window
 * exists, then runs MainForm's message loop.
 */
using System;
using System.Windows.Forms;

namespace SettingForm
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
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
