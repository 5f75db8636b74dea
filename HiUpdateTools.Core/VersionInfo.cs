using System;

namespace HiUpdateTools.Core
{
    /// <summary>
    /// A change log entry of one version.
    /// </summary>
    public class VersionInfo
    {
        public string Version { get; set; }
        public DateTime Date { get; set; }
        public string Info { get; set; }

        public override string ToString()
        {
            return Version;
        }
    }
}
