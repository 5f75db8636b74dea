/*
 * Lists the kinds of application the update tools can target.
 */
namespace HiUpdateTools.Core
{
    public enum ApplicationType
    {
        WinApplication,
        Service,
        WebApplication,
        AndroidApplication
    }
}
