using System;

namespace HiUpdateTools.Core
{
    /// <summary>
    /// A file of the published version, relative to the application's folder.
    /// </summary>
    public class ServerConfigFile
    {
        public string Name { get; set; }
        public DateTime Date { get; set; }
        public long Size { get; set; }
    }
}
