namespace HiUpdateTools.Core
{
    /// <summary>
    /// A project of the solution; WriteVerion marks it for the new AssemblyVersion on deploy.
    /// </summary>
    public class ProjectConfig
    {
        public string Name { get; set; }
        public bool WriteVerion { get; set; }
    }
}
