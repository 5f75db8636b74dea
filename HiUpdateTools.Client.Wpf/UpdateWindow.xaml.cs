/*
 * Shows an update window for the application named by the first command-line argument, checked
 * against the version in the second. It continues only if it can take the shared mutex. It then
 * either downloads the server's file list or, if that application's process is already open,
 * starts it straight away. A thread-pool worker downloads each changed file as a .deploy file into
 * a version-named staging folder, one at a time, waiting on a busy flag that the completion
 * handler clears. When every file is in, the staging folder is copied over the root and deleted.
 * Every UI change goes through RunOnUiThread.
 */
using HiUpdateTools.Client.Win;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace HiUpdateTools.Client.Wpf
{
    /// <summary>
    /// Interaction logic for UpdateWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        public UpdateChecker Checker { get; set; }


        public void RunOnUiThread(Action action)
        {
            // Dispatcher.Invoke blocks the caller until the action has run on the UI thread, so
            // the worker's status updates and the final shutdown happen in order.
            Dispatcher.Invoke(action);
        }

        private void Window_Initialized(object sender, EventArgs e)
        {
            // With a zero timeout, a second instance exits at once instead of waiting for the
            // mutex.
            if (!App.AppMutex.WaitOne(0, false))
            {
                Application.Current.Shutdown();
                return;
            }

            Checker = new UpdateChecker(App.Args[0], new Version(App.Args[1]));
            Checker.Check();

            lbAplicationName.Content = Checker.ServerConfg.Name;
            lbVersion.Content = Checker.ServerConfg.Version;

            if (Checker != null)
            {
                // With AutoUpdate set, the update starts without a click; passing null event args
                // works because the handler never reads them.
                if(Checker.ClientConfg.AutoUpdate)
                {
                    biUpdate_Click(sender, null);
                }
            }
        }

        private void biUpdate_Click(object sender, RoutedEventArgs e)
        {
            // If the target process is open, no files are touched and the else branch hands
            // control straight back to it.
            if (!Checker.IsProcessOpen(Checker.ServerConfg.Name))
            {
                biUpdate.Visibility = Visibility.Hidden;
                btSkip.Visibility = Visibility.Hidden;
                lbStatus.Visibility = Visibility.Visible;
                pbStatus.Visibility = Visibility.Visible;
                pbTotal.Visibility = Visibility.Visible;

                string RootPath = Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
                // For example, root C:\App and server version 2.1 give the staging folder
                // C:\App\2.1\.
                string VersionPath = RootPath + "\\" + Checker.ServerConfg.Version + "\\";

                // This check runs before the recursive delete below, so a version string that
                // resolves outside the root is rejected first.
                if (!UpdateChecker.IsInside(RootPath, VersionPath))
                    throw new InvalidDataException(string.Format("Version folder {0} lies outside of {1}", VersionPath, RootPath));

                // Removing a leftover staging folder means only files from this run are copied to
                // the root.
                if (Directory.Exists(VersionPath))
                    Directory.Delete(VersionPath, true);

                Directory.CreateDirectory(VersionPath);

                Checker.Downloader.DownloadProgressChanged += Downloader_DownloadProgressChanged;
                Checker.Downloader.DownloadFileCompleted += Downloader_DownloadFileCompleted;

                // pbTotal steps once per entry, including skipped and unchanged files.
                pbTotal.Maximum = Checker.ServerConfg.Files.Count;

                ThreadPool.QueueUserWorkItem((a) =>
                {
                    Thread.Sleep(2000);
                    try
                    {
                        foreach (var file in Checker.ServerConfg.Files)
                        {
                            RunOnUiThread(() =>
                            {
                                // Integer division by 1000: a 1999-byte file shows as 1Kb.
                                lbStatus.Content = string.Format("Downloading {0} - {1}Kb", file.Name, file.Size / 1000);
                                pbTotal.Value += 1;
                            });

                            // These three names, matched exactly with their leading backslash, are
                            // never downloaded or replaced.
                            if (file.Name == @"\HiUpdateTools.Client.Win.exe" || file.Name == @"\Ionic.Zip.Reduced.dll" || file.Name == @"\edtFTPnet.dll") continue;

                            Uri url = new Uri(string.Format("{0}://{1}/{2}{3}.deploy",
                                Checker.ClientConfg.ClientPathType,
                                Checker.ClientConfg.ClientPath.TrimEnd("/".ToCharArray()),
                                Checker.ServerConfg.Version,
                                file.Name.Replace(@"\", "/")
                                ));

                            // A name that leaves either folder, such as "\..\x", stops the whole
                            // update.
                            if (!UpdateChecker.IsInside(VersionPath, VersionPath + file.Name) || !UpdateChecker.IsInside(RootPath, RootPath + file.Name))
                                throw new InvalidDataException(string.Format("File {0} lies outside of {1}", file.Name, RootPath));

                            string localFile = RootPath + file.Name;

                            // A local file is skipped as current only when both its length and its
                            // UTC write time match the server entry.
                            if (File.Exists(localFile))
                            {
                                FileInfo fi = new FileInfo(localFile);
                                if (fi.Length == file.Size && fi.LastWriteTimeUtc == file.Date)
                                {
                                    continue;
                                }
                            }

                            // A last backslash past index 0 means the file is in a subfolder, so
                            // \bin\a.dll creates the bin folder under the staging folder.
                            if (file.Name.LastIndexOf(@"\") != 0)
                                Directory.CreateDirectory(VersionPath + file.Name.Substring(0, file.Name.LastIndexOf(@"\") + 1));

                            // The busy flag is set before the download starts and polled every 25
                            // ms, so only one download runs at a time.
                            IsBusy = true;
                            Checker.Downloader.DownloadFileAsync(url, VersionPath + file.Name+".deploy");
                            while (IsBusy)
                                Thread.Sleep(25);
                            // A failed download stops the update before anything is installed.
                            if (downloadError != null)
                                throw downloadError;

                        }
                        RunOnUiThread(() => {
                            lbStatus.Content = string.Format("Prepare run application...");
                            pbTotal.Visibility = Visibility.Hidden;
                        });
                        // This is reached only when every file has downloaded, so a failure leaves
                        // the root unchanged.
                        UpdateChecker.Copy(VersionPath, RootPath);
                        Directory.Delete(VersionPath, true);
                        RunOnUiThread(() => {
                            lbStatus.Content = string.Format("Runnnig application...");
                        });
                        
                    }
                    catch (Exception ap)
                    {
                        // The error dialog is modal, and the finally block still starts the
                        // application after it closes.
                        RunOnUiThread(() => new ErrorWindow() { Error = ap }.ShowDialog());
                    }
                    finally
                    {
                        RunOnUiThread(() => {

                            // The mutex was taken on the UI thread, and only the owning thread can
                            // release it, so this is marshalled there.
                            App.AppMutex.ReleaseMutex();

                            Checker.RunApplication();

                            App.Current.Shutdown();
                        });
                    }
                }, null);
            }
            else
            {
                App.AppMutex.ReleaseMutex();

                Checker.RunApplication();

                Application.Current.Shutdown();
            }
        }

        private bool busy = false;
        /// <summary>
        /// Shared between the worker loop and the completion callback.
        /// </summary>
        private Exception downloadError;

        private void Downloader_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // On success e.Error is null, which also clears any earlier file's error.
            downloadError = e.Error;
            IsBusy = false;
        }

        public bool IsBusy
        {
            get { return busy; }
            set { busy = value; }
        }

        private void Downloader_DownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            RunOnUiThread(() => {
                // This bar shows the current file's percentage, while pbTotal counts files.
                pbStatus.Value = e.ProgressPercentage; }
                );
        }

        private void btSkip_Click(object sender, RoutedEventArgs e)
        {
            // Skip starts the application without downloading anything.
            Checker.RunApplication();
            Application.Current.Shutdown();
        }
    }
}
