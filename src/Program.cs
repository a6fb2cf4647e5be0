using System;
using System.Windows.Forms;

namespace ARK_Cross_Ark_Chat
{
    internal static class Program
    {
        /// <summary>
        /// The UI thread must be single-threaded apartment for WinForms dialogs.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
