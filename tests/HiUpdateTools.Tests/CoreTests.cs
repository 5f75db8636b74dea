/*
 * Writes a DeployConfig with ToXml and reads it back through XmlSerializationBase.Load, checking
 * that text, enum, bool, nested list and date values survive the round trip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using HiUpdateTools.Core;
using Xunit;

namespace HiUpdateTools.Tests
{
    public class CoreTests
    {
        [Fact]
        public void DeployConfigWrittenAsToXmlLoadsBack()
        {
            DeployConfig conf = new DeployConfig()
            {
                ApplicationName = "App",
                Version = "1.2.3",
                ServerPathType = PathType.ftp,
                ServerAnonymous = true,
                Projects = new List<ProjectConfig>() { new ProjectConfig() { Name = @"App\App.csproj", WriteVerion = true } },
                ChangeLogs = new List<VersionInfo>() { new VersionInfo() { Version = "1.2.3", Date = new DateTime(2026, 12, 13), Info = "fixes" } }
            };
            // GetTempFileName creates an empty file and returns its path; the XML is written over
            // it.
            string file = Path.GetTempFileName();
            File.WriteAllText(file, conf.ToXml());

            DeployConfig loaded = XmlSerializationBase.Load(file, typeof(DeployConfig)) as DeployConfig;

            // A second ToXml call on the same object gives the same text as the file, so the
            // output is stable.
            Assert.Equal(conf.ToXml(), File.ReadAllText(file));
            Assert.Equal("App", loaded.ApplicationName);
            Assert.Equal(PathType.ftp, loaded.ServerPathType);
            Assert.True(loaded.ServerAnonymous);
            Assert.Equal(@"App\App.csproj", loaded.Projects[0].Name);
            // WriteVerion is the property's name as declared.
            Assert.True(loaded.Projects[0].WriteVerion);
            Assert.Equal("fixes", loaded.ChangeLogs[0].Info);
            Assert.Equal(new DateTime(2026, 12, 13), loaded.ChangeLogs[0].Date);
        }
    }
}
