/*
 * Tests of the update client. Each test builds a temporary update location on disk, holding one
 * zipped ".deploy" package per file and a ServerConfig.xml manifest, then writes a
 * ClientConfig.xml that points at it. The tests then either call UpdateChecker directly or run the
 * test program and the updater as separate processes and watch the app folder. Publish and
 * SaveClientConfig together give a location at version 1.0.1 with a new data.txt. The process
 * tests poll files with a time limit because the updater keeps working after whatever started it
 * has returned.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using HiUpdateTools.Client.Win;
using HiUpdateTools.Core;
using Ionic.Zip;
using Xunit;

namespace HiUpdateTools.Tests
{
    public class ClientTests
    {
        /// <summary>
        /// Each call gives a new, empty folder under the temp path, named by a GUID written without
        /// dashes, so tests never share files; nothing here deletes the folders.
        /// </summary>
        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Packs a file as the publisher does: one zip per file, its entry at the root.
        /// </summary>
        static void Pack(string dir, string name, string text)
        {
            // The package folder may not exist yet, as with the per-version folder or a "sub"
            // folder.
            Directory.CreateDirectory(dir);
            using (ZipFile zip = new ZipFile())
            {
                zip.AddEntry(name, text);
                // The zip is named after the last part of the entry name plus ".deploy", while the
                // entry keeps the whole name: "../evil.txt" gives evil.txt.deploy with an entry
                // still named "../evil.txt".
                zip.Save(Path.Combine(dir, Path.GetFileName(name) + ".deploy"));
            }
        }

        /// <summary>
        /// An update location holding version 1.0.1 of the client test program with a new data.txt,
        /// and listing the files given, whose packages it lacks.
        /// </summary>
        static string Publish(params string[] missing)
        {
            string server = NewFolder();
            // The data.txt package goes under a folder named after the version the manifest
            // announces.
            Pack(Path.Combine(server, "1.0.1"), "data.txt", "new");
            new ServerConfig()
            {
                // Manifest names start with a backslash, as in @"\sub\more.txt" below; Size 3 is
                // the length of "new". Names passed in missing are listed with no package behind
                // them, so downloading them fails.
                Name = "HiUpdateTools.Client.Test",
                Version = "1.0.1",
                Files = new List<ServerConfigFile>() { new ServerConfigFile() { Name = @"\data.txt", Date = DateTime.UtcNow, Size = 3 } }
                    .Concat(missing.Select(name => new ServerConfigFile() { Name = name, Date = DateTime.UtcNow, Size = 3 })).ToList()
            }.Save(Path.Combine(server, "ServerConfig.xml"));
            return server;
        }

        static string SaveClientConfig(string dir, bool autoUpdate, params string[] missing)
        {
            string file = Path.Combine(dir, "ClientConfig.xml");
            // The client reads the folder that Publish made through the file path type,
            // anonymously; AutoUpdate is true where the executables run and false where
            // UpdateChecker is called directly.
            new ClientConfig() { ClientPathType = PathType.file, ClientPath = Publish(missing), ClientAnonymous = true, AutoUpdate = autoUpdate }.Save(file);
            return file;
        }

        [Fact]
        public void CheckIsTrueOnlyForANewerVersion()
        {
            string config = SaveClientConfig(NewFolder(), false);
            using (UpdateChecker checker = new UpdateChecker(config, new Version(1, 0, 0, 0)))
            {
                Assert.True(checker.Check());
                Assert.Equal("HiUpdateTools.Client.Test", checker.ServerConfg.Name);
            }
            // The same version as the published one is no update, so Check is false.
            using (UpdateChecker checker = new UpdateChecker(config, new Version(1, 0, 1)))
            {
                Assert.False(checker.Check());
            }
        }

        [Fact]
        public void CopyUnpacksEachPackageAndRefusesAnEntryOutsideTheTarget()
        {
            string source = NewFolder(), target = NewFolder();
            Pack(source, "a.txt", "a");
            Pack(Path.Combine(source, "sub"), "b.txt", "b");

            // Copy unpacks every .deploy zip into the matching subfolder of the target, so
            // sub\b.txt.deploy becomes target\sub\b.txt.
            UpdateChecker.Copy(source, target);

            Assert.Equal("a", File.ReadAllText(Path.Combine(target, "a.txt")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(target, "sub", "b.txt")));

            string evil = NewFolder();
            // The entry "../evil.txt" would land one level above the target folder.
            Pack(evil, "../evil.txt", "x");
            Assert.Throws<InvalidDataException>(() => UpdateChecker.Copy(evil, target));
            // Besides throwing, Copy must not have written the file beside the target.
            Assert.False(File.Exists(Path.Combine(target, "..", "evil.txt")));
        }

        [Fact]
        public void ClientTestProgramStartsTheUpdaterThatInstallsTheNewVersion()
        {
            string app = NewFolder();
            // The program, updater and libraries are copied into a fresh folder so that the update
            // replaces files there and never the test's own binaries.
            foreach (string name in new[] { "HiUpdateTools.Client.Test.exe", "HiUpdateTools.Client.Win.exe", "HiUpdateTools.Core.dll", "DotNetZip.dll" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), Path.Combine(app, name));
            // data.txt reads "old" until the update installs the package that holds "new".
            File.WriteAllText(Path.Combine(app, "data.txt"), "old");
            SaveClientConfig(app, true);

            using (Process program = Process.Start(new ProcessStartInfo(Path.Combine(app, "HiUpdateTools.Client.Test.exe")) { WorkingDirectory = app, UseShellExecute = false }))
            {
                // The program only has to start the updater and exit; 30 seconds bounds that wait.
                Assert.True(program.WaitForExit(30000));
            }

            // Polls up to 300 × 100 ms = 30 s until data.txt reads "new". ReadOrNull gives null
            // while the file is locked or absent, which keeps the loop going.
            for (int i = 0; i < 300 && ReadOrNull(Path.Combine(app, "data.txt")) != "new"; i++)
                Thread.Sleep(100);
            Assert.Equal("new", ReadOrNull(Path.Combine(app, "data.txt")));
        }

        [Fact]
        public void UpdaterInstallsNothingWhenADownloadFails()
        {
            string app = NewFolder();
            // No test program is copied here: the updater is started directly.
            foreach (string name in new[] { "HiUpdateTools.Client.Win.exe", "HiUpdateTools.Core.dll", "DotNetZip.dll" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), Path.Combine(app, name));
            File.WriteAllText(Path.Combine(app, "data.txt"), "old");
            // The updater unpacks a folder's files before its subfolders, so data.txt would come first.
            string config = SaveClientConfig(app, true, @"\sub\more.txt");

            // Arguments are the config path in quotes, since the temp path may hold spaces, and
            // the current version 1.0.0.0.
            using (Process updater = Process.Start(new ProcessStartInfo(Path.Combine(app, "HiUpdateTools.Client.Win.exe"), "\"" + config + "\" 1.0.0.0") { UseShellExecute = false }))
            {
                try
                {
                    // Waits up to 30 s until the more.txt package appears in the app folder or the
                    // updater has exited, whichever comes first.
                    for (int i = 0; i < 300 && !File.Exists(Path.Combine(app, "1.0.1", "sub", "more.txt.deploy")) && !updater.HasExited; i++)
                        Thread.Sleep(100);
                    updater.WaitForExit(2000);

                    // data.txt is still "old", so nothing was installed although data.txt's
                    // package had already been fetched into app\1.0.1.
                    Assert.Equal("old", ReadOrNull(Path.Combine(app, "data.txt")));
                    Assert.True(File.Exists(Path.Combine(app, "1.0.1", "data.txt.deploy")));
                }
                finally
                {
                    // Kills an updater still running, so that no process outlives the test.
                    if (!updater.HasExited) updater.Kill();
                }
            }
        }

        /// <summary>
        /// The file's text, or null at the moment when the updater has the file out of place.
        /// </summary>
        static string ReadOrNull(string file)
        {
            // FileNotFoundException derives from IOException, so a missing file also gives null.
            try
            {
                return File.ReadAllText(file);
            }
            catch (IOException)
            {
                return null;
            }
        }
    }
}
