using System;
using System.Threading;
using System.Windows.Forms;

namespace HiUpdateTools.Client.Win
{
    static class Program
    {
        /// <summary>
        /// The config file and the running version, as UpdateChecker.RunUpdate passes them.
        /// </summary>
        public static string[] Args { get; set; }
        /// <summary>
        /// Only one updater runs at a time.
        /// </summary>
        public static Mutex AppMutex { get; set; }

        [STAThread]
        static void Main(string[] args)
        {
            Args = args;
            AppMutex = new Mutex(false, "HiUpdateTools.Client.Win");
            if (!AppMutex.WaitOne(0, false)) return;

            Application.EnableVisualStyles();
            Application.Run(new UpdateForm());
        }
    }
}
