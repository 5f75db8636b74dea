using System.Collections.Generic;

namespace HiUpdateTools.Core
{
    /// <summary>
    /// The published version and its files, kept as ServerConfig.xml on the update location.
    /// </summary>
    public class ServerConfig : XmlSerializationBase
    {
        public string Name { get; set; }
        public string Version { get; set; }
        public List<ServerConfigFile> Files { get; set; }
    }
}
