/*
 * End-to-end tests of the publishing form, driven through Publisher on SDK-style projects created
 * in temp folders. They set controls, click Deploy and read the status label, then check the files
 * that were written: HiUpdate.xml and ClientConfig.xml beside the project, and packages and
 * ServerConfig.xml on the server. FTP deploys run against a pyftpdlib server started as a child
 * process on port 21, the port the FTP client connects to. UpdateChecker then reads the published
 * manifest over FTP, tying publisher and client together. Disposing each Publisher closes the
 * form, and the later asserts read the configs that closing saved.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HiUpdateTools.Client.Win;
using HiUpdateTools.Core;
using Xunit;

namespace HiUpdateTools.Tests
{
    public class PublisherTests
    {
        /// <summary>
        /// A file holding another type makes the cast throw InvalidCastException.
        /// </summary>
        static T Load<T>(string file)
        {
            return (T)XmlSerializationBase.Load(file, typeof(T));
        }

        [Fact]
        public void FirstOpenCreatesBothConfigsAndClosingSavesThemForTheNextOpen()
        {
            string solution = ClientTests.NewFolder();
            string app = Publisher.NewProject(solution, "App", "<AssemblyVersion>2.3.0.0</AssemblyVersion>");
            Publisher.NewProject(solution, "Lib");
            string folder = Path.GetDirectoryName(app);

            // The first project file is the application; Lib is a second project opened with it.
            using (Publisher publisher = new Publisher(app, Path.Combine(solution, "Lib", "Lib.csproj")))
            {
                // Opening alone, before any click, has already written HiUpdate.xml and
                // ClientConfig.xml in the first project's folder.
                DeployConfig created = Load<DeployConfig>(Path.Combine(folder, "HiUpdate.xml"));
                Assert.Equal("App", created.ApplicationName);
                Assert.Equal("2.3.0.0", created.Version);
                Assert.True(File.Exists(Path.Combine(folder, "ClientConfig.xml")));
                // The captured console output reports the reference added to the WinForms updater.
                Assert.Contains("Reference added: ", publisher.Output);
                Assert.Contains("HiUpdateTools.Client.Win.exe", publisher.Output);

                publisher.Set("txServerPath", "/srv/updates");
                publisher.Set("txClientPassword", "secret");
                // These changes are only in the controls until Dispose closes the form.
                publisher.Do(p => p.Find<CheckBox>("cbClientAutoUpdate").Checked = true);
            }

            DeployConfig saved = Load<DeployConfig>(Path.Combine(folder, "HiUpdate.xml"));
            Assert.Equal("/srv/updates", saved.ServerPath);
            // Project names are stored relative to the solution folder, in the order they were
            // opened.
            Assert.Equal(new[] { Path.Combine("App", "App.csproj"), Path.Combine("Lib", "Lib.csproj") }, saved.Projects.Select(p => p.Name));
            // Only the first project, the application, has WriteVerion set.
            Assert.Equal(new[] { true, false }, saved.Projects.Select(p => p.WriteVerion));
            ClientConfig client = Load<ClientConfig>(Path.Combine(folder, "ClientConfig.xml"));
            Assert.True(client.AutoUpdate);
            // The stored password is not the typed text as it stands; the reopened form shows
            // "secret" again.
            Assert.Equal("c2VjcmV0", client.ClientPassword);

            // This open finds HiUpdate.xml and ClientConfig.xml in place and loads them instead of
            // creating new ones.
            using (Publisher publisher = new Publisher(app))
            {
                publisher.Do(p =>
                {
                    Assert.Equal("/srv/updates", p.Find<TextBox>("txServerPath").Text);
                    Assert.Equal("secret", p.Find<TextBox>("txClientPassword").Text);
                    Assert.True(p.Find<CheckBox>("cbClientAutoUpdate").Checked);
                });
            }
        }

        [Fact]
        public void FirstOpenOfAWpfProjectReferencesTheWpfUpdater()
        {
            // With UseWPF set, the first open references the WPF updater and not the WinForms one.
            string app = Publisher.NewProject(ClientTests.NewFolder(), "App", "<UseWPF>true</UseWPF>");
            using (Publisher publisher = new Publisher(app))
            {
                Assert.Contains("HiUpdateTools.Client.Wpf.exe", publisher.Output);
                Assert.DoesNotContain("HiUpdateTools.Client.Win.exe", publisher.Output);
            }
        }

        [Fact]
        public void WizardMovesThroughItsPagesAndAnonymousSwitchesTheLoginFields()
        {
            using (Publisher publisher = new Publisher(Publisher.NewProject(ClientTests.NewFolder(), "App")))
            {
                // All steps run in one Do call, so they run in order on the form's own thread.
                publisher.Do(p =>
                {
                    TabControl wizard = p.Find<TabControl>("tcWizard");
                    Assert.False(p.Find<Button>("btPrevious").Enabled);
                    p.Find<Button>("btNext").PerformClick();
                    Assert.Equal("tpProjects", wizard.SelectedTab.Name);
                    // The label named like the current page turns white, and the label of another
                    // page is black.
                    Assert.Equal(System.Drawing.Color.White, p.Find<Label>("tpProjects").ForeColor);
                    Assert.Equal(System.Drawing.Color.Black, p.Find<Label>("tabPage1").ForeColor);
                    // On the last page Next is disabled, and Previous from there selects tabPage2.
                    wizard.SelectedIndex = wizard.TabCount - 1;
                    Assert.False(p.Find<Button>("btNext").Enabled);
                    p.Find<Button>("btPrevious").PerformClick();
                    Assert.Equal("tabPage2", wizard.SelectedTab.Name);

                    // Each anonymous box disables its login fields; clearing it enables them
                    // again.
                    p.Find<CheckBox>("chServerAnonymous").Checked = true;
                    Assert.False(p.Find<TextBox>("txServerUserName").Enabled);
                    Assert.False(p.Find<TextBox>("txServerPassword").Enabled);
                    p.Find<CheckBox>("cbClientAnonymous").Checked = true;
                    Assert.False(p.Find<TextBox>("txClientUserName").Enabled);
                    p.Find<CheckBox>("cbClientAnonymous").Checked = false;
                    Assert.True(p.Find<TextBox>("txClientPassword").Enabled);
                });
            }
        }

        [Fact]
        public void ChangeLogKeepsAnEntryPerVersionWithItsText()
        {
            string app = Publisher.NewProject(ClientTests.NewFolder(), "App");
            using (Publisher publisher = new Publisher(app))
            {
                // The version is set first, since the change-log entry belongs to the version in
                // this box.
                publisher.Set("txVersion", "1.0.1");
                publisher.Do(p => p.Find<TabControl>("tcWizard").SelectedIndex = 3);
                publisher.Do(p => p.Find<RichTextBox>("rtbVersionInfo").Text = "Fixed the start");
                // Leaving page 3 and coming back must show the same text, so the text is kept for
                // version 1.0.1 and not just held in the box.
                publisher.Do(p => p.Find<TabControl>("tcWizard").SelectedIndex = 0);
                publisher.Do(p => p.Find<TabControl>("tcWizard").SelectedIndex = 3);
                publisher.Do(p => Assert.Equal("Fixed the start", p.Find<RichTextBox>("rtbVersionInfo").Text));
            }

            // Single checks that there is exactly one entry, however often the page was visited.
            VersionInfo entry = Load<DeployConfig>(Path.Combine(Path.GetDirectoryName(app), "HiUpdate.xml")).ChangeLogs.Single();
            Assert.Equal("1.0.1", entry.Version);
            Assert.Equal("Fixed the start", entry.Info);
        }

        [Fact]
        public void DeployToAFolderPacksEachFileAndRefusesTheSameVersionAgain()
        {
            string app = Publisher.NewProject(ClientTests.NewFolder(), "App");
            // The build writes its output to bin\Release under the project folder, and the deploy
            // packs the files found there.
            string release = Path.Combine(Path.GetDirectoryName(app), "bin", "Release");
            string server = ClientTests.NewFolder();
            using (Publisher publisher = new Publisher(app))
            {
                publisher.Set("txVersion", "1.0.1");
                // The default path type is the file system, so the server path is a plain folder.
                publisher.Set("txServerPath", server);

                // Deploy waits up to 60 s for the button to be enabled again with a final status.
                Assert.Equal("deploy is successfully done", publisher.Deploy());

                // The deploy writes the typed version into the build: "1.0.1" gives App.exe
                // version 1.0.1.0.
                Assert.Equal(new Version(1, 0, 1, 0), AssemblyName.GetAssemblyName(Path.Combine(release, "App.exe")).Version);
                // Files ending in .pdb are not published; every other file gets a package in
                // server\App\1.0.1.
                string[] files = Directory.GetFiles(release).Select(Path.GetFileName).Where(name => !name.EndsWith(".pdb")).ToArray();
                Assert.Equal(files.Select(name => name + ".deploy").OrderBy(name => name), Directory.GetFiles(Path.Combine(server, "App", "1.0.1")).Select(Path.GetFileName).OrderBy(name => name));
                ServerConfig published = Load<ServerConfig>(Path.Combine(server, "App", "ServerConfig.xml"));
                Assert.Equal("App", published.Name);
                Assert.Equal("1.0.1", published.Version);
                Assert.Equal(files.OrderBy(name => name), published.Files.Select(file => Path.GetFileName(file.Name)).OrderBy(name => name));
                // The manifest's Size for App.exe is the built file's length in bytes.
                Assert.Equal(new FileInfo(Path.Combine(release, "App.exe")).Length, published.Files.Single(file => file.Name.EndsWith("App.exe")).Size);

                // Deploying the same version a second time is refused with this status text, as it
                // stands.
                Assert.Equal("Error: On destination is exist newer version", publisher.Deploy());
            }
        }

        [Fact]
        public void DeployToAnFtpServerPutsThePackagesAndTheManifestThereForTheClient()
        {
            // root is the FTP server's root folder, so the uploads can be checked on disk there.
            string root = ClientTests.NewFolder();
            string app = Publisher.NewProject(ClientTests.NewFolder(), "App");
            // This first server accepts only the user deployer with password secret; -w lets it
            // accept writes.
            using (Process ftp = StartFtp(root, " -u deployer -P secret"))
            {
                try
                {
                    using (Publisher publisher = new Publisher(app))
                    {
                        publisher.Set("txVersion", "1.0.1");
                        publisher.Do(p =>
                        {
                            // With the ftp type, the server path is only the host; the deploy
                            // creates App under the server root.
                            p.Find<ComboBox>("cbServerPathType").SelectedItem = PathType.ftp;
                            p.Find<CheckBox>("chServerAnonymous").Checked = false;
                            p.Find<TextBox>("txServerPath").Text = "127.0.0.1";
                            p.Find<TextBox>("txServerUserName").Text = "deployer";
                            p.Find<TextBox>("txServerPassword").Text = "secret";
                        });

                        Assert.Equal("deploy is successfully done", publisher.Deploy());
                    }

                    Assert.True(File.Exists(Path.Combine(root, "App", "1.0.1", "App.exe.deploy")));
                    Assert.Equal("1.0.1", Load<ServerConfig>(Path.Combine(root, "App", "ServerConfig.xml")).Version);

                    string config = Path.Combine(ClientTests.NewFolder(), "ClientConfig.xml");
                    // The client logs in as the same user, with the password in the form that
                    // ClientConfig.xml stores it.
                    new ClientConfig() { ClientPathType = PathType.ftp, ClientPath = "127.0.0.1/App", ClientUserName = "deployer", ClientPassword = "c2VjcmV0" }.Save(config);
                    using (UpdateChecker checker = new UpdateChecker(config, new Version(1, 0, 0, 0)))
                    {
                        // Check reads ServerConfig.xml over FTP and finds 1.0.1 newer than
                        // 1.0.0.0.
                        Assert.True(checker.Check());
                    }
                }
                finally
                {
                    // WaitForExit lets port 21 close before the next server starts. Otherwise
                    // Listens could still see the old server and StartFtp would return too early.
                    ftp.Kill();
                    ftp.WaitForExit();
                }
            }

            // A server that takes only anonymous logins gets the next version in anonymous mode.
            using (Process ftp = StartFtp(root, ""))
            {
                try
                {
                    // Reopening loads the saved ftp type, host and user, so only the version and
                    // the anonymous flag change.
                    using (Publisher publisher = new Publisher(app))
                    {
                        publisher.Set("txVersion", "1.0.2");
                        publisher.Do(p => p.Find<CheckBox>("chServerAnonymous").Checked = true);

                        Assert.Equal("deploy is successfully done", publisher.Deploy());
                    }

                    Assert.Equal("1.0.2", Load<ServerConfig>(Path.Combine(root, "App", "ServerConfig.xml")).Version);
                }
                finally
                {
                    ftp.Kill();
                }
            }
        }

        static Process StartFtp(string root, string login)
        {
            // Runs the pyftpdlib module through python3 on port 21 with write access over root; an
            // empty login leaves the server anonymous-only.
            Process ftp = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -p 21 -w -d " + root + login) { UseShellExecute = false });
            // Polls every 100 ms until a connection to the port succeeds.
            while (!Listens(21))
                Thread.Sleep(100);
            return ftp;
        }

        static bool Listens(int port)
        {
            try
            {
                // A successful connection means something listens on the port; the using block
                // closes the connection at once.
                using (new TcpClient("127.0.0.1", port)) return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        [Fact]
        public void DeployRefusesHttpHttpsFtpsABadVersionTextAndAFailedBuild()
        {
            string app = Publisher.NewProject(ClientTests.NewFolder(), "App");
            using (Publisher publisher = new Publisher(app))
            {
                // "abc" is not a version, so the deploy ends with an Error status.
                publisher.Set("txVersion", "abc");
                Assert.StartsWith("Error: ", publisher.Deploy());

                publisher.Set("txVersion", "1.0.1");
                // The http, https and ftps path types are each refused with a fixed text, as it
                // stands.
                publisher.Do(p => p.Find<ComboBox>("cbServerPathType").SelectedItem = PathType.http);
                Assert.Equal("Error: Http deployment is not yet supported.To deploy the Web server use FTP or filesystem.", publisher.Deploy());
                publisher.Do(p => p.Find<ComboBox>("cbServerPathType").SelectedItem = PathType.https);
                Assert.Equal("Error: Https deployment is not yet supported.To deploy the Web server use FTP or filesystem.", publisher.Deploy());
                publisher.Do(p => p.Find<ComboBox>("cbServerPathType").SelectedItem = PathType.ftps);
                Assert.Equal("Error: ftps deployment is not yet supported.To deploy the ftp server use FTP or filesystem.", publisher.Deploy());

                // The builds above left binaries in bin\Release, which a failed build must not publish.
                string server = ClientTests.NewFolder();
                // The unclosed brace makes the next build fail.
                File.WriteAllText(Path.Combine(Path.GetDirectoryName(app), "Program.cs"), "class Program {");
                publisher.Do(p => p.Find<ComboBox>("cbServerPathType").SelectedItem = PathType.file);
                publisher.Set("txServerPath", server);
                Assert.StartsWith("Error: ", publisher.Deploy());
                // The server folder stays empty, so the old binaries in bin\Release were not sent
                // after the failed build.
                Assert.Empty(Directory.GetFileSystemEntries(server));
            }
        }
    }
}
