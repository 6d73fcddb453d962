/*
 * Enables visual styles and the default text rendering, then runs the frm_Main window on this STA
 * thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace UpdatePrograms
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frm_Main());
        }
    }
}
