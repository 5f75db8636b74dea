/*
 * Shows the published version, downloads each changed file into a folder named after that version,
 * installs that folder into the application's folder and then starts the application.
 * UpdateForm_Load reads the arguments and both configs through UpdateChecker. biUpdate_Click runs
 * the downloads on a thread-pool thread, one WebClient download at a time, polling IsBusy until
 * Downloader_DownloadFileCompleted clears it. Every run ends by releasing the mutex, starting the
 * application and closing the form.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace HiUpdateTools.Client.Win
{
    /// <summary>
    /// The Windows Forms twin of the WPF UpdateWindow.
    /// </summary>
    public partial class UpdateForm : Form
    {
        public UpdateForm()
        {
            InitializeComponent();
        }

        public UpdateChecker Checker { get; set; }

        public void RunOnUiThread(Action action)
        {
            // Invoke is synchronous, so the worker thread waits until the action has run on the UI
            // thread.
            Invoke(action);
        }

        private void UpdateForm_Load(object sender, EventArgs e)
        {
            // Args[0] is the client config path and Args[1] the running version; Check loads both
            // configs, and its result is not used here.
            Checker = new UpdateChecker(Program.Args[0], new Version(Program.Args[1]));
            Checker.Check();

            lbAplicationName.Text = Checker.ServerConfg.Name;
            lbVersion.Text = Checker.ServerConfg.Version;

            if (Checker.ClientConfg.AutoUpdate)
            {
                // With AutoUpdate set, the update starts without a click; the handler never reads
                // its EventArgs, so null is passed.
                biUpdate_Click(sender, null);
            }
        }

        private void biUpdate_Click(object sender, EventArgs e)
        {
            // Installing is skipped while a process named like the application runs; the else
            // branch then only releases the mutex, starts the application and closes.
            if (!Checker.IsProcessOpen(Checker.ServerConfg.Name))
            {
                biUpdate.Visible = false;
                btSkip.Visible = false;
                lbStatus.Visible = true;
                pbStatus.Visible = true;
                pbTotal.Visible = true;

                // Under Mono the main module is the runtime, so the program's own folder is taken.
                string RootPath = Application.StartupPath;
                string VersionPath = RootPath + "\\" + Checker.ServerConfg.Version + "\\";

                // A version such as "..\x" would put the folder outside the application's folder;
                // it is refused before anything is deleted.
                if (!UpdateChecker.IsInside(RootPath, VersionPath))
                    throw new InvalidDataException(string.Format("Version folder {0} lies outside of {1}", VersionPath, RootPath));

                if (Directory.Exists(VersionPath))
                    Directory.Delete(VersionPath, true);

                Directory.CreateDirectory(VersionPath);

                Checker.Downloader.DownloadProgressChanged += Downloader_DownloadProgressChanged;
                Checker.Downloader.DownloadFileCompleted += Downloader_DownloadFileCompleted;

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
                                lbStatus.Text = string.Format("Downloading {0} - {1}Kb", file.Name, file.Size / 1000);
                                pbTotal.Value += 1;
                            });

                            if (file.Name == @"\HiUpdateTools.Client.Win.exe" || file.Name == @"\Ionic.Zip.Reduced.dll" || file.Name == @"\edtFTPnet.dll") continue;

                            Uri url = new Uri(string.Format("{0}://{1}/{2}{3}.deploy",
                                Checker.ClientConfg.ClientPathType,
                                Checker.ClientConfg.ClientPath.TrimEnd("/".ToCharArray()),
                                Checker.ServerConfg.Version,
                                file.Name.Replace(@"\", "/")
                                ));

                            // Each name is checked against both folders, since the file is written
                            // to the version folder and later installed into the application's
                            // folder.
                            if (!UpdateChecker.IsInside(VersionPath, VersionPath + file.Name) || !UpdateChecker.IsInside(RootPath, RootPath + file.Name))
                                throw new InvalidDataException(string.Format("File {0} lies outside of {1}", file.Name, RootPath));

                            string localFile = RootPath + file.Name;

                            if (File.Exists(localFile))
                            {
                                FileInfo fi = new FileInfo(localFile);
                                // A local file with the manifest's size and UTC write time counts
                                // as current and is not downloaded.
                                if (fi.Length == file.Size && fi.LastWriteTimeUtc == file.Date)
                                {
                                    continue;
                                }
                            }

                            // Names start with a backslash: for \bin\a.dll the last backslash is
                            // at 4, so VersionPath + \bin\ is created, while \a.dll (index 0)
                            // needs no folder.
                            if (file.Name.LastIndexOf(@"\") != 0)
                                Directory.CreateDirectory(VersionPath + file.Name.Substring(0, file.Name.LastIndexOf(@"\") + 1));

                            IsBusy = true;
                            Checker.Downloader.DownloadFileAsync(url, VersionPath + file.Name + ".deploy");
                            while (IsBusy)
                                Thread.Sleep(25);
                            // A failed download stops the update before anything is installed.
                            if (downloadError != null)
                                throw downloadError;

                        }
                        RunOnUiThread(() =>
                        {
                            lbStatus.Text = string.Format("Prepare run application...");
                            pbTotal.Visible = false;
                        });
                        // Copy extracts each .deploy archive into the application's folder,
                        // overwriting files, and copies other files as they are; the staging
                        // folder is then removed.
                        UpdateChecker.Copy(VersionPath, RootPath);
                        Directory.Delete(VersionPath, true);
                        RunOnUiThread(() =>
                        {
                            lbStatus.Text = string.Format("Runnnig application...");
                        });

                    }
                    catch (Exception ap)
                    {
                        RunOnUiThread(() => MessageBox.Show(this, ap.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error));
                    }
                    finally
                    {
                        RunOnUiThread(() =>
                        {

                            // Main took the mutex on the UI thread, and only the owning thread may
                            // release a mutex, which is why this runs through Invoke after success
                            // and failure alike.
                            Program.AppMutex.ReleaseMutex();

                            Checker.RunApplication();

                            Close();
                        });
                    }
                }, null);
            }
            else
            {
                Program.AppMutex.ReleaseMutex();

                Checker.RunApplication();

                Close();
            }
        }

        private bool busy = false;
        private Exception downloadError;

        private void Downloader_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // e.Error is null on success; it is stored before IsBusy is cleared, so the polling
            // thread finds it once it stops waiting.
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
            RunOnUiThread(() =>
            {
                pbStatus.Value = e.ProgressPercentage;
            });
        }

        private void btSkip_Click(object sender, EventArgs e)
        {
            Checker.RunApplication();
            Close();
        }
    }
}
