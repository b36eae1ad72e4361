/*
 * Entry point: any /MINIMIZED argument, matched in any case, sets Global.IsAuto before MainForm
 * runs on the STA thread.
 */
namespace PhotoOfTheDay
{
    using System;
    using System.Windows.Forms;

    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            // started by windows with the argument registered in MainForm.GetStartUpPath
            foreach (string arg in args)
                if (arg.ToUpper() == "/MINIMIZED")
                    Global.IsAuto = true;

            Application.EnableVisualStyles();
            // Must run before the first window is created, so it comes ahead of new MainForm().
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
