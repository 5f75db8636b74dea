using HiUpdateTools.Core;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace HiUpdateTools.Client.Win
{
    /// <summary>
    /// Checks the update location for a newer version of the application and starts the updater.
    /// </summary>
    public class UpdateChecker : IDisposable
    {
        string clientConfigFile;
        Version currentVersion;

        public UpdateChecker(string clientConfigFile, Version currentVersion)
        {
            this.clientConfigFile = clientConfigFile;
            this.currentVersion = currentVersion;
            Downloader = new WebClient();
        }

        public ClientConfig ClientConfg { get; set; }
        public ServerConfig ServerConfg { get; set; }
        public WebClient Downloader { get; set; }

        /// <summary>
        /// The application's folder, which also holds the updater programs.
        /// </summary>
        static string RootPath
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        public bool Check()
        {
            ClientConfg = XmlSerializationBase.Load(clientConfigFile, typeof(ClientConfig)) as ClientConfig;
            if (!ClientConfg.ClientAnonymous)
            {
                // The publisher stores the client password Base64-encoded.
                Downloader.Credentials = new NetworkCredential(ClientConfg.ClientUserName, Encoding.UTF8.GetString(Convert.FromBase64String(ClientConfg.ClientPassword ?? "")));
            }
            // The remote manifest is staged in a local file because XmlSerializationBase.Load
            // reads from a file path.
            string serverConfigFile = Path.GetTempFileName();
            Downloader.DownloadFile(string.Format("{0}://{1}/ServerConfig.xml",
                ClientConfg.ClientPathType,
                ClientConfg.ClientPath.TrimEnd("/".ToCharArray())), serverConfigFile);
            ServerConfg = XmlSerializationBase.Load(serverConfigFile, typeof(ServerConfig)) as ServerConfig;
            File.Delete(serverConfigFile);
            return new Version(ServerConfg.Version) > currentVersion;
        }

        /// <summary>
        /// Starts the updater with the full path of the config file and the running version, and
        /// returns at once. WPF projects reference the WPF updater, the others the Windows Forms one.
        /// </summary>
        public void RunUpdate()
        {
            string updater = Path.Combine(RootPath, "HiUpdateTools.Client.Wpf.exe");
            if (!File.Exists(updater)) updater = Path.Combine(RootPath, "HiUpdateTools.Client.Win.exe");
            Process.Start(updater, string.Format("\"{0}\" {1}", Path.GetFullPath(clientConfigFile), currentVersion));
        }

        public bool IsProcessOpen(string name)
        {
            return Process.GetProcessesByName(name).Length > 0;
        }

        /// <summary>
        /// "/noupdate" keeps the started application from checking for the update again.
        /// </summary>
        public void RunApplication()
        {
            Process.Start(Path.Combine(RootPath, ServerConfg.Name + ".exe"), "/noupdate");
        }

        public static bool IsInside(string baseDir, string path)
        {
            string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            return full.Length > root.Length && full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        public static void Copy(string sourceDir, string targetDir)
        {
            if (!Directory.Exists(targetDir)) Directory.CreateDirectory(targetDir);

            Directory.GetFiles(targetDir, "*.tmp").ToList().ForEach((file) => File.Delete(file));
            Directory.GetFiles(targetDir, "*.PendingOverwrite").ToList().ForEach((file) => File.Delete(file));

            foreach (var file in Directory.GetFiles(sourceDir))
            {
                if (file.IndexOf(".deploy") > -1)
                {
                    using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(file))
                    {
                        foreach (Ionic.Zip.ZipEntry entry in zip)
                        {
                            if (!IsInside(targetDir, Path.Combine(targetDir, entry.FileName)))
                                throw new InvalidDataException(string.Format("Entry {0} lies outside of {1}", entry.FileName, targetDir));
                            entry.Extract(targetDir, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                        }
                    }
                }
                else
                    File.Copy(file, System.IO.Path.Combine(targetDir, System.IO.Path.GetFileName(file)), true);
            }

            foreach (var dir in Directory.GetDirectories(sourceDir))
                Copy(dir, Path.Combine(targetDir, Path.GetFileName(dir)));
        }

        public void Dispose()
        {
            Downloader.Dispose();
        }
    }
}
