using System.Threading;
using System.Windows;

namespace HiUpdateTools.Client.Wpf
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// The config file and the running version, as UpdateChecker.RunUpdate passes them.
        /// </summary>
        public static string[] Args { get; set; }
        /// <summary>
        /// Only one updater runs at a time.
        /// </summary>
        public static Mutex AppMutex { get; set; }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            Args = e.Args;
            AppMutex = new Mutex(false, "HiUpdateTools.Client.Wpf");
        }
    }
}
