/*
 * Lists the transfer schemes a path can use, from web to local file.
 */
namespace HiUpdateTools.Core
{
    public enum PathType
    {
        http,
        https,
        ftp,
        ftps,
        file
    }
}
