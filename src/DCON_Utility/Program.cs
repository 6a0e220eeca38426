using System;
using System.Windows.Forms;

namespace DCON_Utility
{
    static class Program
    {
        /// <summary>
        /// Platform, Document (folders, search options, settings) and Var first, then the main
        /// window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            LANNOTRA.Utility.Init();
            // A module window's failure is reported as the windows report theirs, and the program
            // goes on.
            Application.ThreadException += delegate(object sender, System.Threading.ThreadExceptionEventArgs e)
            {
                LANNOTRA.EventCenter.Raise(e.Exception.Message, "Exception");
            };
            Application.Run(new frmMain());
        }
    }
}
