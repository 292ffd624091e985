using System;
using System.Windows.Forms;

namespace belmevel
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The application starts with MainForm, which opens the invoice form Xarved.
            Application.Run(new MainForm());
        }
    }
}
