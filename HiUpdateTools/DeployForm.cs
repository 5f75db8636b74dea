/*
 * Collects publish settings for the current Visual Studio project, keeps them in HiUpdate.xml and
 * ClientConfig.xml inside that project, builds the project in Release and publishes its
 * bin\Release output to a folder or an FTP server. Load reads or creates both XML files, lists
 * every solution project in the grid and fills the controls; SaveConfig writes the controls back
 * through the editor and runs both before a deploy and when the form closes. A deploy saves the
 * settings, stamps versions, builds, and then hands the copy to a thread-pool worker. The worker
 * zips each output file into a version folder, records it in serverConfig, and then writes
 * ServerConfig.xml. Control updates from the worker go through RunOnUiThread, and DTE and
 * CurrentProject must be assigned before the form loads.
 */
namespace HiUpdateTools
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Collections.Generic;
    using System.Text;
    using System.Windows.Forms;
    using EnvDTE;
    using EnvDTE80;
    using System.IO;
    using System.Runtime.InteropServices;
    using HiUpdateTools.Core;
    using Ionic.Zip;
    using System.Linq;
    using EnterpriseDT.Net.Ftp;
    using System.Resources;
    using System.Threading;
    using SolriRix.HiUpdateTools_Addin;

    [Guid("5D92A891-23AB-4550-9BD8-72DA499FF39B")]
    public partial class DeployForm : Form
    {

        /// <summary>
        /// Compared with Project.Kind to recognise solution folders, whose ProjectItems hold nested
        /// projects through SubProject.
        /// </summary>
        const string vsProjectKindSolutionItems = "{66A26720-8FB5-11D2-AA7E-00C04F688DDE}";
        /// <summary>
        /// Window kind passed to DTE.Windows.Item in WriteLine to reach the Output window.
        /// </summary>
        const string vsWindowKindOutput = "{34E76E81-EE4A-11D0-AE2E-00A0C90FFFC3}";

        DTE dte;
        /// <summary>
        /// Load, deploy and WriteLine all call into this object, so it has to be set before the
        /// form is shown.
        /// </summary>
        public DTE DTE
        {
            get { return dte; }
            set { dte = value; }
        }
        Project current;
        /// <summary>
        /// Load derives ProjectPath from this project, adds the config files to it and builds it on
        /// deploy.
        /// </summary>
        public Project CurrentProject
        {
            get { return current; }
            set { current = value; }
        }
        /// <summary>
        /// Folder of the project file, with its trailing separator, set in Load; every bin\Release
        /// path and config path is built from it.
        /// </summary>
        string ProjectPath = "";
        /// <summary>
        /// Parsed from the version box in SaveConfig; the worker uses it for the version check and
        /// the folder name, so SaveConfig must run before the worker starts.
        /// </summary>
        Version NewVersion;
        /// <summary>
        /// Shared between the worker and Copy: Copy appends to Files, so the worker must assign a
        /// non-null Files list before calling Copy.
        /// </summary>
        ServerConfig serverConfig;
        /// <summary>
        /// Output pane used for log lines, fetched on the first WriteLine call and reused after
        /// that.
        /// </summary>
        OutputWindowPane OutputPanel;

        /// <summary>
        /// Deploy settings loaded or created in Load; its Projects list is the grid's data source
        /// and its ChangeLogs list feeds the change-log combo.
        /// </summary>
        public DeployConfig conf;
        ClientConfig clientConfig;
        /// <summary>
        /// Project items for HiUpdate.xml and ClientConfig.xml, set in Load and rewritten by
        /// SaveConfig.
        /// </summary>
        ProjectItem confFile;
        ProjectItem clientConfFile;

        public DeployForm()
        {
            InitializeComponent();
            pictureBox1.Image = SolriRix.HiUpdateTools_Addin.Resources.ic_update_metro;
            // The status icon stays hidden until the first SetStatus call shows it.
            pictureBox2.Image = SolriRix.HiUpdateTools_Addin.Resources.animatedCircle;
            pictureBox2.Visible = false;
        }

        /// <summary>
        /// Copies the controls into conf and clientConfig and replaces the whole text of each
        /// file's editor document with the serialized XML. It then saves the project item, so the
        /// editor and the file on disk agree.
        /// </summary>
        private void SaveConfig()
        {
            //set focus if not lost focus of textbox if app is closed file is corrupt
            txApplicationName.Focus();
            Window window = confFile.Open(EnvDTE.Constants.vsViewKindPrimary);
            TextDocument doc = (TextDocument)window.Document.Object("TextDocument");

            conf.ApplicationName = txApplicationName.Text;
            conf.Version = txVersion.Text;
            // The combos are bound to Enum.GetValues in Load, so SelectedValue is the enum value
            // itself and the cast holds.
            conf.DeployType = (ApplicationType)cbApplicationType.SelectedValue;
            conf.ServerPathType = (PathType)cbServerPathType.SelectedValue;
            conf.ServerPath = txServerPath.Text;
            conf.ServerUserName = txServerUserName.Text;
            conf.ServerPassword = txServerPassword.Text;
            conf.ServerAnonymous = chServerAnonymous.Checked;

            // Select all, delete and insert replace the full document contents with the new XML.
            doc.Selection.SelectAll();
            doc.Selection.Delete();
            doc.Selection.Insert(conf.ToXml());

            // Text such as "1.2.1" parses, while text that is not a version throws here, after the
            // document was replaced but before it is saved.
            NewVersion = new Version(txVersion.Text);
            confFile.Save();


            window = clientConfFile.Open(EnvDTE.Constants.vsViewKindPrimary);
            doc = (TextDocument)window.Document.Object("TextDocument");

            clientConfig.ClientPath = txClientPath.Text;
            clientConfig.ClientPathType = (PathType)cbClientPathType.SelectedValue;
            clientConfig.ClientUserName = txClientUserName.Text;
            // Stored as Base64 of the UTF-8 bytes, so "abc" is written as "YWJj"; Load reverses
            // this when it fills the box.
            clientConfig.ClientPassword = Convert.ToBase64String(Encoding.UTF8.GetBytes(txClientPassword.Text));
            clientConfig.ClientAnonymous = cbClientAnonymous.Checked;
            clientConfig.AutoUpdate = cbClientAutoUpdate.Checked;

            doc.Selection.SelectAll();
            doc.Selection.Delete();
            doc.Selection.Insert(clientConfig.ToXml());

            // Save the configuration file
            clientConfFile.Save();
        }

        /// <summary>
        /// Sets AssemblyVersion and AssemblyFileVersion to the version box text on every configured
        /// project whose WriteVerion is set, then saves each project. It runs before the build, so
        /// the assemblies produced carry the new version.
        /// </summary>
        void WriteAssemblyInfo()
        {
            WriteLine("Writing assembly information to projects");
            conf.Projects.ForEach(item =>
            {
                if (item.WriteVerion)
                {
                    Project prj = FindProject(item.Name);
                    // A project removed from the solution has no version to write.
                    if (prj == null) return;
                    Property propVer = prj.Properties.Item("AssemblyVersion");
                    Property propFileVer = prj.Properties.Item("AssemblyFileVersion");
                    propVer.Value = txVersion.Text;
                    propFileVer.Value = txVersion.Text;
                    prj.Save(null);
                }
            }
            );
        }

        /// <summary>
        /// Steps run in order: save settings, stamp versions, build Release synchronously, then
        /// queue the publish on a worker. Failures before the worker is queued are caught at the
        /// bottom of this method.
        /// </summary>
        private void btDeploy_Click(object sender, EventArgs e)
        {
            try
            {
                // Disabled for the whole deploy; it is turned back on either in the worker's
                // finally block or in the outer catch.
                btDeploy.Enabled = false;
                SaveConfig();
                WriteAssemblyInfo();
                WriteLine("Run building projects ");
                SetStatus("Run building projects ", Color.Gray, DeployState.Run);
                // Lets the status label repaint before the blocking build call.
                Application.DoEvents();
                // The last argument waits for the build to finish, so bin\Release is complete
                // before the worker starts copying. A failed build leaves stale binaries there, so
                // nothing is deployed.
                DTE.Solution.SolutionBuild.BuildProject("Release", CurrentProject.UniqueName, true);
                if (DTE.Solution.SolutionBuild.LastBuildInfo != 0)
                    throw new Exception("Release build failed");
                WriteLine("Run deploy application");
                SetStatus("Run deploy application...", Color.Gray, DeployState.Run);
                // The copy and upload run on a thread-pool thread; control changes from here go
                // through SetStatus and RunOnUiThread.
                ThreadPool.QueueUserWorkItem(delegate
                {
                    try
                    {
                        #region deploay

                        // Only the file and ftp targets publish anything; the http, https and ftps
                        // cases throw into the catch below, which reports the message.
                        switch (conf.ServerPathType)
                        {
                            case PathType.file:
                                {

                                    // For ServerPath "D:\pub\" and name "App" this gives
                                    // "D:\pub\App\"; trimming first avoids a doubled separator.
                                    string targetDir = conf.ServerPath.TrimEnd("\\".ToCharArray()) + "\\" + conf.ApplicationName + "\\";
                                    if (!System.IO.Directory.Exists(targetDir)) Directory.CreateDirectory(targetDir);
                                    // An existing manifest gives the version already published;
                                    // without one the target counts as empty.
                                    if (System.IO.File.Exists(targetDir + "ServerConfig.xml"))
                                        serverConfig = XmlSerializationBase.Load(targetDir + "ServerConfig.xml", typeof(ServerConfig)) as ServerConfig;
                                    else
                                        serverConfig = new ServerConfig();

                                    // The new version must be strictly greater than the published
                                    // one. Server 1.2.0 with new 1.2.0 gives CompareTo 0 and
                                    // throws, while new 1.2.1 passes.
                                    if (!string.IsNullOrEmpty(serverConfig.Version) && NewVersion.CompareTo(new Version(serverConfig.Version)) <= 0)
                                    {
                                        throw new Exception("On destination is exist newer version");
                                    }
                                    serverConfig.Version = NewVersion.ToString();
                                    // Cleared so the manifest lists only this version's files,
                                    // which Copy adds as it goes.
                                    serverConfig.Files = new List<ServerConfigFile>();
                                    serverConfig.Name = conf.ApplicationName;

                                    // NewVersion.ToString keeps the parsed component count, so
                                    // "1.2.1" gives the folder "D:\pub\App\1.2.1".
                                    string versionDir = targetDir + NewVersion.ToString();
                                    Directory.CreateDirectory(versionDir);
                                    Copy(ProjectPath + @"bin\Release\", versionDir);
                                    // Written only after every file is copied, so a failure
                                    // mid-copy leaves the previous manifest in place.
                                    serverConfig.Save(targetDir + "ServerConfig.xml");
                                    break;
                                }
                            case PathType.ftp:
                                {
                                    string targetDir = conf.ServerPath.TrimEnd("/".ToCharArray()) + "/" + conf.ApplicationName + "/";
                                    //get temp serverConfig from ftp
                                    string tempServerConfigDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\HiUpdate\\" + conf.ApplicationName;
                                    Directory.CreateDirectory(tempServerConfigDir);

                                    FTPClient ftp = new FTPClient();
                                    try
                                    {
                                        // The host is the text before the first slash. For
                                        // "ftp.host.tld/pub/apps" the host is "ftp.host.tld" and
                                        // the start folder becomes "/pub/apps/"; a bare host gives
                                        // "/".
                                        ftp.RemoteHost = conf.ServerPath.Split("/".ToCharArray())[0];
                                        string startDir = conf.ServerPath.Replace(ftp.RemoteHost, "");
                                        if (String.IsNullOrEmpty(startDir)) startDir = @"/";
                                        else
                                        {
                                            startDir = startDir.TrimEnd("/".ToCharArray()) + "/";
                                        }
                                        // The connection must be open before User/Password. In
                                        // anonymous mode the login is the anonymous one.
                                        ftp.Connect();
                                        if (!conf.ServerAnonymous)
                                        {
                                            ftp.User(conf.ServerUserName);
                                            ftp.Password(conf.ServerPassword);
                                        }
                                        else
                                        {
                                            ftp.User("anonymous");
                                            ftp.Password("anonymous@");
                                        }
                                        ftp.TransferType = FTPTransferType.BINARY;
                                        // The application folder is created if missing, so the
                                        // manifest lookup and the version folder have a parent.
                                        if (!ExistFolderOnFtp(ftp, startDir + conf.ApplicationName + "/"))
                                        {
                                            ftp.MkDir(startDir + conf.ApplicationName + "/");
                                        }
                                        if (ftp.Exists(startDir + conf.ApplicationName + "/ServerConfig.xml"))
                                        {
                                            // The remote manifest is downloaded to the staging
                                            // folder and parsed the same way as in the file case.
                                            File.WriteAllBytes(tempServerConfigDir + "\\ServerConfig.xml", ftp.Get(startDir + conf.ApplicationName + "/ServerConfig.xml"));
                                            serverConfig = XmlSerializationBase.Load(tempServerConfigDir + "\\ServerConfig.xml", typeof(ServerConfig)) as ServerConfig;
                                        }
                                        else
                                            serverConfig = new ServerConfig();

                                        if (!string.IsNullOrEmpty(serverConfig.Version) && NewVersion.CompareTo(new Version(serverConfig.Version)) <= 0)
                                        {
                                            throw new Exception("On destination is exist newer version");
                                        }
                                        serverConfig.Version = NewVersion.ToString();
                                        serverConfig.Name = conf.ApplicationName;
                                        serverConfig.Files = new List<ServerConfigFile>();

                                        // Copy zips the files locally and fills
                                        // serverConfig.Files; CopyToFtp then uploads that staged
                                        // tree.
                                        string tempDir = tempServerConfigDir + "\\" + NewVersion.ToString();
                                        Directory.CreateDirectory(tempDir);
                                        Copy(ProjectPath + @"bin\Release\", tempDir);
                                        string ftpTargetDir = startDir + conf.ApplicationName + "/" + NewVersion.ToString() + "/";
                                        if (!ExistFolderOnFtp(ftp, ftpTargetDir))
                                        {
                                            ftp.MkDir(ftpTargetDir);
                                        }
                                        CopyToFtp(ftp, tempDir, ftpTargetDir);
                                        // The manifest is saved locally and uploaded last, after
                                        // every file has been put.
                                        serverConfig.Save(tempServerConfigDir + "\\ServerConfig.xml");
                                        ftp.Put(File.ReadAllBytes(tempServerConfigDir + "\\ServerConfig.xml"), startDir + conf.ApplicationName + "/ServerConfig.xml");
                                    }
                                    finally
                                    {
                                        // The connection is closed after a failed deploy as well.
                                        if (ftp.IsConnected) ftp.Quit();
                                    }
                                    break;
                                }
                            case PathType.http:
                                throw new Exception("Http deployment is not yet supported.To deploy the Web server use FTP or filesystem.");

                            case PathType.https:
                                throw new Exception("Https deployment is not yet supported.To deploy the Web server use FTP or filesystem.");
                            case PathType.ftps:
                                throw new Exception("ftps deployment is not yet supported.To deploy the ftp server use FTP or filesystem.");
                        }
                        // Reached only when the switch completes without throwing.
                        SetStatus("deploy is successfully done", Color.Green, DeployState.Ok);
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        // Worker failures show in the status label; the message and stack trace go
                        // to the Output pane.
                        SetStatus("Error: " + ex.Message, Color.Red, DeployState.Error);
                        WriteLine("Error throw exception in Deploay '{0}' + {1}", ex.Message, ex.StackTrace);
                    }
                    finally
                    {
                        // Whatever the outcome, the button is turned back on, via the UI thread.
                        RunOnUiThread(() =>
                        {
                        btDeploy.Enabled = true;
                        });
                    }
                });



            }
            catch (Exception ex)
            {
                // Covers save, version writing and build failures, which occur before any worker
                // exists, so the button is re-enabled here directly.
                SetStatus("Error: " + ex.Message, Color.Red, DeployState.Error);
                WriteLine("Error throw exception in Deploay '{0}' + {1}", ex.Message, ex.StackTrace);
                btDeploy.Enabled = true;
            }
        }

        /// <summary>
        /// Invoke blocks the calling thread until the action has run on the UI thread; on the UI
        /// thread the action runs directly.
        /// </summary>
        public void RunOnUiThread(Action action)
        {
            if (InvokeRequired)
                Invoke(action);
            else action.Invoke();
        }

        /// <summary>
        /// Picks the icon SetStatus shows beside the status text.
        /// </summary>
        public enum DeployState { Run, Ok, Error };
        /// <summary>
        /// Can be called from any thread; it shows the icon and sets the label text, colour and
        /// image on the UI thread.
        /// </summary>
        private void SetStatus(string status, Color color, DeployState state)
        {
            RunOnUiThread(() =>
            {
                lbStatus.ForeColor = color;
                lbStatus.Text = status;
                pictureBox2.Visible = true;
                switch (state)
                {
                    case DeployState.Run: pictureBox2.Image = SolriRix.HiUpdateTools_Addin.Resources.animatedCircle; break;
                    case DeployState.Ok: pictureBox2.Image = SolriRix.HiUpdateTools_Addin.Resources.ic_check; break;
                    case DeployState.Error: pictureBox2.Image = SolriRix.HiUpdateTools_Addin.Resources.ic_error; break;
                }
            }
                );
        }

        /// <summary>
        /// Splits the path into a parent and a last name, lists the parent, and accepts either the
        /// bare name or the full path as a listing entry. "/pub/App/" gives name "App" and parent
        /// "/pub/". Callers pass paths starting with "/", so a parent always exists.
        /// </summary>
        private bool ExistFolderOnFtp(FTPClient ftp, string path)
        {
            path = path.TrimEnd("/".ToCharArray());
            string fName = path.Substring(path.LastIndexOf("/") + 1, path.Length - path.LastIndexOf("/") - 1);
            path = path.Substring(0, path.LastIndexOf("/")) + "/";
            string[] dirs = ftp.Dir(path);
            return dirs.Contains(fName) || dirs.Contains(path + fName);
        }

        /// <summary>
        /// Recursively uploads a staged folder. Path.Combine adds no separator after a trailing
        /// "/", so "/pub/App/1.2/" plus "de" becomes "/pub/App/1.2/de", and the recursive call then
        /// ends it with "/".
        /// </summary>
        private void CopyToFtp(FTPClient ftp, string sourceDir, string targetDir)
        {
            targetDir = targetDir.TrimEnd("/".ToCharArray()) + "/";
            if (!ExistFolderOnFtp(ftp, targetDir))
                ftp.MkDir(targetDir);

            foreach (string file in Directory.GetFiles(sourceDir))
            {
                // The skip test matches ".vshost" or ".pdb" anywhere in the full path, not only in
                // the extension.
                if (file.IndexOf(".vshost") > -1 || file.IndexOf(".pdb") > -1) continue;
                WriteLine("copy file '{0}'", file);
                ftp.Put(File.ReadAllBytes(file), targetDir + Path.GetFileName(file));
            }
            foreach (string directory in Directory.GetDirectories(sourceDir))
            {
                CopyToFtp(ftp, directory, Path.Combine(targetDir, Path.GetFileName(directory)));
            }

        }

        /// <summary>
        /// True only when a listed project with that name has WriteVerion turned off; a name that
        /// is not listed gives false.
        /// </summary>
        private bool CanotWriteVersion(string p)
        {
            foreach (ProjectConfig item in conf.Projects)
            {
                if (item.Name == p && !item.WriteVerion) return true;
            }
            return false;
        }

        /// <summary>
        /// The text goes through string.Format, so literal braces in it must be doubled.
        /// </summary>
        void WriteLine(string txt, params object[] args)
        {
            WriteLine(string.Format(txt, args));
        }
        void WriteLine(string txt)
        {

            // On the first call the "Build" pane of the Output window is fetched and activated;
            // later calls reuse it.
            if(OutputPanel == null)
            {
            Window w = DTE.Windows.Item(vsWindowKindOutput);
            OutputWindow ow = (OutputWindow)w.Object;
            OutputWindowPanes owp = ow.OutputWindowPanes;
            OutputPanel = owp.Item("Build");
                OutputPanel.Activate();
            }
            // Each line is prefixed with the tool name and the current local time.
            OutputPanel.OutputString(string.Format("HiUpdateTools - {0} - ", DateTime.Now) + txt + Environment.NewLine);
        }
        void Copy(string sourceDir, string targetDir)
        {

            if (!System.IO.Directory.Exists(targetDir)) System.IO.Directory.CreateDirectory(targetDir);

            foreach (string file in Directory.GetFiles(sourceDir))
            {
                if (file.IndexOf(".vshost") > -1 || file.IndexOf(".pdb") > -1) continue;

                WriteLine("copy file '{0}'", file);
                Application.DoEvents();

                System.IO.FileInfo fileInfo = new FileInfo(file);
                serverConfig.Files.Add(new ServerConfigFile()
                {
                    Name = file.Replace(ProjectPath + @"bin\Release", ""),
                    Date = fileInfo.LastWriteTimeUtc,
                    Size = fileInfo.Length
                });
                using (ZipFile zip = new ZipFile())
                {
                    // The empty folder argument puts the file at the archive root, so the entry
                    // holds only its file name.
                    zip.AddFile(file, "");
                    zip.Save(Path.Combine(targetDir, Path.GetFileName(file) + ".deploy"));
                }
            }
            foreach (string directory in Directory.GetDirectories(sourceDir))
            {
                // Any subfolder whose path contains "app.publish" is left out, along with
                // everything beneath it.
                if (directory.IndexOf("app.publish") > -1) continue;

                Copy(directory, Path.Combine(targetDir, Path.GetFileName(directory)));
            }

        }

        private void DeployForm_Load(object sender, EventArgs e)
        {

            // The designer text "{0}" is the placeholder filled with the add-in assembly's
            // version.
            lbVersion.Text = string.Format(lbVersion.Text, this.GetType().Assembly.GetName().Version);

            int index = 1;
            // Selecting index 1 now and 0 after the handler is attached makes the second change
            // raise the event, so the buttons and menu highlight are set on first show.
            tcWizard.SelectedIndex = 1;
            // Adds one menu label per tab, 30 px apart from y=30. The label's Name matches the
            // tab's Name for highlighting, and its Tag holds the tab so a click selects it.
            tcWizard.TabPages.OfType<TabPage>().ToList().ForEach(tab =>
            {
                Label lb = new Label();
                lb.Name = tab.Name;
                lb.Tag = tab;
                lb.Text = tab.Text;
                lb.Click += (s, a) =>
                {
                    Label l = s as Label;
                    TabPage t = l.Tag as TabPage;
                    tcWizard.SelectedTab = t;
                };
                lb.Height = 25;
                lb.Width = 182;
                lb.Padding = new Padding(5, 0, 0, 0);
                lb.Location = new Point(10, index * 30);
                lb.TextAlign = ContentAlignment.MiddleLeft;
                plMenu.Controls.Add(lb);
                index++;
            });
            tcWizard.SelectedIndexChanged += tcWizard_SelectedIndexChanged;
            tcWizard.SelectedIndex = 0;
            // Binding to the enum arrays makes SelectedItem and SelectedValue enum values, which
            // SaveConfig and the assignments below rely on.
            cbApplicationType.DataSource = Enum.GetValues(typeof(ApplicationType));
            cbServerPathType.DataSource = Enum.GetValues(typeof(PathType));
            cbClientPathType.DataSource = Enum.GetValues(typeof(PathType));

            // For FullName "C:\src\App\App.csproj" and Name "App", removing "App.csproj" leaves
            // "C:\src\App\".
            ProjectPath = CurrentProject.FullName.Replace(CurrentProject.Name + new FileInfo(CurrentProject.FullName).Extension, "");

            // On the first run, a default HiUpdate.xml is created with the project name, file
            // target and current AssemblyVersion, then added to the project. A reference to the
            // client executable beside this add-in's assembly is added too: the Wpf client for the
            // kind compared below, and the Win client otherwise.
            if (!File.Exists(ProjectPath + "HiUpdate.xml"))
            {
                conf = new DeployConfig();
                conf.ApplicationName = CurrentProject.Name;
                conf.ServerPathType = PathType.file;
                Property propVer = CurrentProject.Properties.Item("AssemblyVersion");
                conf.Version = propVer.Value.ToString();
                conf.Save(ProjectPath + "HiUpdate.xml");
                confFile = CurrentProject.ProjectItems.AddFromFile(ProjectPath + "HiUpdate.xml");
                CurrentProject.Save("");

                VSLangProj.VSProject vsprj = CurrentProject.Object as VSLangProj.VSProject;
                string referencePath = Path.GetDirectoryName(this.GetType().Assembly.Location) + "\\";
                if (CurrentProject.Kind == "{60DC8134-EBA5-43B8-BCC9-BB4BC16C2548}")//WPF app
                {
                    vsprj.References.Add(referencePath + "HiUpdateTools.Client.Wpf.exe");
                }
                else
                {
                    vsprj.References.Add(referencePath + "HiUpdateTools.Client.Win.exe");
                }

            }
            else
            {
                confFile = CurrentProject.ProjectItems.Item("HiUpdate.xml");
                conf = XmlSerializationBase.Load(ProjectPath + "HiUpdate.xml", typeof(DeployConfig)) as DeployConfig;
            }
            // A new ClientConfig.xml is set to copy to the output folder when newer, so it lands
            // in bin\Release and is published with the build.
            if (!File.Exists(ProjectPath + "ClientConfig.xml"))
            {
                clientConfig = new ClientConfig();
                clientConfig.Save(ProjectPath + "ClientConfig.xml");
                clientConfFile = CurrentProject.ProjectItems.AddFromFile(ProjectPath + "ClientConfig.xml");
                clientConfFile.Properties.Item("CopyToOutputDirectory").Value = (int)VSLangProj80.__COPYTOOUTPUTSTATE.COPYTOOUTPUTSTATE_PreserveNewestFile;
                CurrentProject.Save("");
            }
            else
            {
                clientConfFile = CurrentProject.ProjectItems.Item("ClientConfig.xml");
                clientConfig = XmlSerializationBase.Load(ProjectPath + "ClientConfig.xml", typeof(ClientConfig)) as ClientConfig;

            }


            // A loaded file may have no project list, and AddProject and the grid need one.
            if (conf.Projects == null) conf.Projects = new List<ProjectConfig>();

            // Lists every solution project, including those one level inside solution folders;
            // entries already in conf keep their saved settings.
            foreach (Project prj in DTE.Solution.Projects)
            {
                if (prj.Kind == vsProjectKindSolutionItems)
                {
                    foreach (ProjectItem item in prj.ProjectItems)
                    {
                        if (item.SubProject == null) continue;
                        AddProject(item.SubProject.UniqueName);
                    }
                }
                else
                {
                    AddProject(prj.UniqueName);
                }
            }

            // The grid edits the list directly, so WriteVerion changes made there go straight into
            // conf.
            dgvProjects.DataSource = conf.Projects;
            dgvProjects.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            txApplicationName.Text = conf.ApplicationName;
            txVersion.Text = conf.Version;
            cbApplicationType.SelectedItem = conf.DeployType;
            cbServerPathType.SelectedItem = conf.ServerPathType;
            txServerPath.Text = conf.ServerPath;
            txServerUserName.Text = conf.ServerUserName;
            txServerPassword.Text = conf.ServerPassword;
            chServerAnonymous.Checked = conf.ServerAnonymous;


            txClientPath.Text = clientConfig.ClientPath;
            cbClientPathType.SelectedItem = clientConfig.ClientPathType;
            txClientUserName.Text = clientConfig.ClientUserName;
            // A stored value that is not valid Base64 throws FormatException, which is swallowed
            // and leaves the box empty rather than failing the load.
            try
            {
                if (!string.IsNullOrEmpty(clientConfig.ClientPassword))
                    txClientPassword.Text = Encoding.UTF8.GetString(Convert.FromBase64String(clientConfig.ClientPassword));
            }
            catch
            {
                //first is not staing password in base64
            }
            cbClientAnonymous.Checked = clientConfig.ClientAnonymous;
            cbClientAutoUpdate.Checked = clientConfig.AutoUpdate;

        }

        /// <summary>
        /// Next is disabled on the last tab and Previous on the first; only the menu label whose
        /// Name matches the selected tab is highlighted.
        /// </summary>
        private void tcWizard_SelectedIndexChanged(object sender, EventArgs e)
        {
            btNext.Enabled = !(tcWizard.SelectedIndex == tcWizard.TabCount - 1);
            btPrevious.Enabled = !(tcWizard.SelectedIndex == 0);
            plMenu.Controls.OfType<Label>().ToList().ForEach(l =>
            {
                if (l.Name != tcWizard.SelectedTab.Name)
                {
                    l.ForeColor = Color.Black;
                    l.Image = null;
                    return;
                }
                l.Image = SolriRix.HiUpdateTools_Addin.Resources.WizardLabelImg;
                l.ForeColor = Color.White;
            });

            // Opening the change log ensures an entry exists for the version in the box, created
            // with the current time, and then shows it.
            if (tcWizard.SelectedTab == tpChangeLog)
            {
                if (conf.ChangeLogs == null)
                {
                    conf.ChangeLogs = new List<VersionInfo>();
                }
                if (!string.IsNullOrEmpty(txVersion.Text))
                {
                    VersionInfo verInf = conf.ChangeLogs.Find(item => item.Version == txVersion.Text);
                    if (verInf == null)
                    {
                        verInf = new VersionInfo() { Version = txVersion.Text, Date = DateTime.Now };
                        conf.ChangeLogs.Add(verInf);
                        cbVersionInfo.SelectedItem = verInf;
                    }
                    // Clearing the data source first forces the combo to pick up an entry just
                    // added to the same list.
                    cbVersionInfo.DataSource = null;
                    cbVersionInfo.DataSource = conf.ChangeLogs;
                    cbVersionInfo.SelectedItem = verInf;
                    cbVersionInfo.Refresh();
                }
            }
        }

        /// <summary>
        /// Matches UniqueName among top-level projects and those one level inside solution folders;
        /// returns null when none match.
        /// </summary>
        private Project FindProject(string projectName)
        {
            foreach (Project prj in DTE.Solution.Projects)
            {
                if (prj.Kind == vsProjectKindSolutionItems)
                {
                    foreach (ProjectItem item in prj.ProjectItems)
                    {
                        if (item.SubProject == null) continue;
                        if (item.SubProject.UniqueName == projectName) return item.SubProject;
                    }
                }
                if (prj.UniqueName == projectName) return prj;
            }
            return null;
        }
        /// <summary>
        /// Adds a project once per name; by default only the current project has WriteVerion set.
        /// </summary>
        void AddProject(string p)
        {
            bool found = false;
            foreach (ProjectConfig item in conf.Projects)
            {
                if (item.Name == p) found = true;
            }
            if (!found)
            {
                conf.Projects.Add(new ProjectConfig() { Name = p, WriteVerion = p == CurrentProject.UniqueName });
            }
        }

        /// <summary>
        /// Credentials are editable only when anonymous login is off; the designer starts it
        /// checked with both boxes disabled.
        /// </summary>
        private void chServerAnonymous_CheckedChanged(object sender, EventArgs e)
        {
            txServerUserName.Enabled = !chServerAnonymous.Checked;
            txServerPassword.Enabled = !chServerAnonymous.Checked;
        }

        /// <summary>
        /// Writes a ClientConfig built from the current client controls to a chosen file, using the
        /// same Base64 password form as SaveConfig, without changing clientConfig.
        /// </summary>
        private void btExportConfig_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    ClientConfig c = new ClientConfig()
                    {
                        ClientPath = txClientPath.Text,
                        ClientPathType = (PathType)cbClientPathType.SelectedValue,
                        ClientUserName = txClientUserName.Text,
                        ClientPassword = Convert.ToBase64String(Encoding.UTF8.GetBytes(txClientPassword.Text)),
                        ClientAnonymous = cbClientAnonymous.Checked,
                        AutoUpdate = cbClientAutoUpdate.Checked
                    };
                    c.Save(dlg.FileName);
                }
            }
        }

        private void btNext_Click(object sender, EventArgs e)
        {
            // The index change runs tcWizard_SelectedIndexChanged, which disables this button on
            // the last tab.
            tcWizard.SelectedIndex += 1;
        }

        private void btPrevious_Click(object sender, EventArgs e)
        {
            tcWizard.SelectedIndex -= 1;
        }

        private void DeployForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Settings are saved on every close, including after a deploy.
            SaveConfig();
        }

        private void cbVersionInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbVersionInfo.SelectedItem != null)
            {
                // Setting the text raises rtbVersionInfo_TextChanged, which writes the same text
                // back to the entry.
                this.rtbVersionInfo.Text = (cbVersionInfo.SelectedItem as VersionInfo).Info;
            }
        }

        private void rtbVersionInfo_TextChanged(object sender, EventArgs e)
        {
            // Keeps the selected entry's Info in step with each edit, so SaveConfig serializes the
            // typed text with conf.
            if (cbVersionInfo.SelectedItem != null)
            {
                (cbVersionInfo.SelectedItem as VersionInfo).Info = this.rtbVersionInfo.Text;
            }
        }

        private void lbAboutInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the project home page through the shell, which uses the default browser.
            var sInfo = new ProcessStartInfo("https://project-home.example/");
            System.Diagnostics.Process.Start(sInfo);
        }
        private void cbClientAnonymous_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as the server credentials: editable only when anonymous is unchecked.
            txClientPassword.Enabled = !cbClientAnonymous.Checked;
            txClientUserName.Enabled = !cbClientAnonymous.Checked;
        }
    }


}
