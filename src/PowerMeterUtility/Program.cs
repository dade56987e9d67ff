using System;
using System.Windows.Forms;

namespace PowerMeterUtility
{
    static class Program
    {
        /// <summary>
        /// Starts the main window; the switch -expert adds the Expert tab for identified meters.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(Array.IndexOf(args, "-expert") >= 0));
        }
    }
}
