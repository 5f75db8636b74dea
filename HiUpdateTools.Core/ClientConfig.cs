/*
 * Holds client settings as plain properties: the client's path and its path type, whether access
 * is anonymous, a user name and password, and an automatic-update flag.
 */
namespace HiUpdateTools.Core
{
    public class ClientConfig : XmlSerializationBase
    {
        public PathType ClientPathType { get; set; }
        public string ClientPath { get; set; }
        public bool ClientAnonymous { get; set; }
        public string ClientUserName { get; set; }
        public string ClientPassword { get; set; }
        public bool AutoUpdate { get; set; }
    }
}
