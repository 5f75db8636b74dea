using System.Collections.Generic;

namespace HiUpdateTools.Core
{
    /// <summary>
    /// Publisher settings of a project, kept in its HiUpdate.xml.
    /// </summary>
    public class DeployConfig : XmlSerializationBase
    {
        public string ApplicationName { get; set; }
        public string Version { get; set; }
        public ApplicationType DeployType { get; set; }
        public PathType ServerPathType { get; set; }
        /// <summary>
        /// Interpreted according to ServerPathType.
        /// </summary>
        public string ServerPath { get; set; }
        public string ServerUserName { get; set; }
        public string ServerPassword { get; set; }
        public bool ServerAnonymous { get; set; }
        public List<ProjectConfig> Projects { get; set; }
        public List<VersionInfo> ChangeLogs { get; set; }
    }
}
