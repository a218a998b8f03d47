using System;
using System.Windows.Forms;

namespace LW_Client300
{
    static class Program
    {
        /// <summary>
        /// The first command-line argument, if any, is the instance suffix.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += LWClient300.LWClient300_UIThreadException;
            Application.Run(new LWClient300(args.Length > 0 ? args[0] : ""));
        }
    }
}
