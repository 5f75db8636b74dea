// A stand-in for Visual Studio, the publisher's host, which is not rebuilt here. It plays the
// host's part for the add-in and no more: it loads the add-in that HiUpdateTools.AddIn names,
// connects it and runs its command on the first project given, and serves the EnvDTE objects with
// only the members that the add-in calls. Each interface call is forwarded to the same-named
// member of a plain object below.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using EnvDTE;
using Extensibility;

namespace VisualStudio
{
    public static class Program
    {
        /// <summary>
        /// VisualStudio.exe &lt;project file&gt; [&lt;project file&gt; ...]: the solution is those
        /// projects, and the first one is the selected one.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            XNamespace ns = "http://schemas.microsoft.com/AutomationExtensibility";
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            XElement addIn = XDocument.Load(Path.Combine(folder, "HiUpdateTools.AddIn")).Root.Element(ns + "Addin");
            string className = addIn.Element(ns + "FullClassName").Value;
            object connect = Assembly.LoadFrom(Path.Combine(folder, addIn.Element(ns + "Assembly").Value)).CreateInstance(className);

            Array custom = new object[0];
            ((IDTExtensibility2)connect).OnConnection(Forward.For<DTE>(new Solution(args)), ext_ConnectMode.ext_cm_AfterStartup, null, ref custom);
            object variantIn = null, variantOut = null;
            bool handled = false;
            ((IDTCommandTarget)connect).Exec(className + ".HiUpdateTools", vsCommandExecOption.vsCommandExecOptionDoDefault, ref variantIn, ref variantOut, ref handled);
        }
    }

    /// <summary>
    /// Forwards each call of an interface to the same-named member of a plain object, and serves
    /// what that member returns as the interface that the call declares.
    /// </summary>
    class Forward : RealProxy
    {
        object target;

        Forward(Type type, object target) : base(type)
        {
            this.target = target;
        }

        public static T For<T>(object target)
        {
            return (T)new Forward(typeof(T), target).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            MethodInfo method = target.GetType().GetMethod(call.MethodName);
            if (method == null) throw new NotImplementedException(call.MethodName);
            object result = method.Invoke(target, call.Args.Take(method.GetParameters().Length).ToArray());
            Type type = ((MethodInfo)call.MethodBase).ReturnType;
            if (result != null && type.IsInterface && !type.IsInstanceOfType(result))
                result = new Forward(type, result).GetTransparentProxy();
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }

    /// <summary>
    /// DTE, its Solution, the solution's Projects and its SolutionBuild.
    /// </summary>
    class Solution
    {
        List<Project> projects;

        public Solution(string[] projectFiles)
        {
            string folder = Path.GetDirectoryName(Path.GetDirectoryName(Path.GetFullPath(projectFiles[0]))) + Path.DirectorySeparatorChar;
            projects = projectFiles.Select(file => new Project(Path.GetFullPath(file), folder)).ToList();
        }

        public Solution get_Solution() { return this; }
        public Solution get_Projects() { return this; }
        public Solution get_SolutionBuild() { return this; }
        public OutputWindow get_Windows() { return new OutputWindow(); }

        public object get_ActiveSolutionProjects()
        {
            return new object[] { Forward.For<EnvDTE.Project>(projects[0]) };
        }

        public IEnumerator GetEnumerator()
        {
            return projects.Select(project => Forward.For<EnvDTE.Project>(project)).GetEnumerator();
        }

        int lastBuildInfo;

        /// <summary>
        /// The number of projects that failed in the last build.
        /// </summary>
        public int get_LastBuildInfo() { return lastBuildInfo; }

        public void BuildProject(string configuration, string projectUniqueName, bool waitForBuildToFinish)
        {
            lastBuildInfo = projects.Single(project => project.get_UniqueName() == projectUniqueName).Build(configuration) ? 0 : 1;
        }
    }

    /// <summary>
    /// The Output window, its panes and its "Build" pane, which prints to standard output.
    /// </summary>
    class OutputWindow
    {
        public OutputWindow Item(object index) { return this; }
        public object get_Object() { return Forward.For<EnvDTE.OutputWindow>(this); }
        public OutputWindow get_OutputWindowPanes() { return this; }
        public void Activate() { }

        public void OutputString(string text)
        {
            Console.Write(text);
        }
    }

    /// <summary>
    /// A project file, its ProjectItems, and its VSProject with the References.
    /// </summary>
    class Project
    {
        const string wpfKind = "{60DC8134-EBA5-43B8-BCC9-BB4BC16C2548}";
        const string csharpKind = "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}";

        string fullName, uniqueName, kind;
        Properties properties = new Properties();
        List<ProjectItem> items = new List<ProjectItem>();

        public Project(string fullName, string solutionFolder)
        {
            this.fullName = fullName;
            uniqueName = fullName.StartsWith(solutionFolder) ? fullName.Substring(solutionFolder.Length) : fullName;
            string text = File.ReadAllText(fullName);
            kind = text.Contains("<UseWPF>true</UseWPF>") ? wpfKind : csharpKind;
            properties.Item("AssemblyVersion").set_Value(Read(text, "AssemblyVersion"));
            properties.Item("AssemblyFileVersion").set_Value(Read(text, "FileVersion"));
        }

        static string Read(string projectText, string property)
        {
            Match match = Regex.Match(projectText, "<" + property + ">(.*?)</" + property + ">");
            return match.Success ? match.Groups[1].Value : "1.0.0.0";
        }

        public string get_Name() { return Path.GetFileNameWithoutExtension(fullName); }
        public string get_FullName() { return fullName; }
        public string get_UniqueName() { return uniqueName; }
        public string get_Kind() { return kind; }
        public Properties get_Properties() { return properties; }
        public Project get_ProjectItems() { return this; }
        public object get_Object() { return Forward.For<VSLangProj.VSProject>(this); }
        public Project get_References() { return this; }
        public void Save(string fileName) { }

        public ProjectItem AddFromFile(string fileName)
        {
            ProjectItem item = new ProjectItem(fileName);
            items.Add(item);
            return item;
        }

        /// <summary>
        /// Every file in the project's folder is an item of it.
        /// </summary>
        public ProjectItem Item(object index)
        {
            return items.FirstOrDefault(item => Path.GetFileName(item.FileName) == (string)index)
                ?? AddFromFile(Path.Combine(Path.GetDirectoryName(fullName), (string)index));
        }

        public object Add(string path)
        {
            Console.WriteLine("Reference added: " + path);
            return null;
        }

        /// <summary>
        /// Builds into bin\&lt;configuration&gt;\ with the versions held here, and copies there the
        /// items whose CopyToOutputDirectory is set. False when the build fails.
        /// </summary>
        public bool Build(string configuration)
        {
            string output = Path.Combine(Path.GetDirectoryName(fullName), "bin", configuration);
            ProcessStartInfo build = new ProcessStartInfo("dotnet", string.Format("build \"{0}\" -c {1} -o \"{2}\" -p:AssemblyVersion={3} -p:FileVersion={4}",
                fullName, configuration, output, properties.Item("AssemblyVersion").get_Value(), properties.Item("AssemblyFileVersion").get_Value()))
            { UseShellExecute = false };
            using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(build))
            {
                process.WaitForExit();
                if (process.ExitCode != 0) return false;
            }
            foreach (ProjectItem item in items.Where(item => item.get_Properties().Item("CopyToOutputDirectory").get_Value() != null))
                File.Copy(item.FileName, Path.Combine(output, Path.GetFileName(item.FileName)), true);
            return true;
        }
    }

    /// <summary>
    /// A file of the project, with the text editor window over it: its Window, Document,
    /// TextDocument and the Selection.
    /// </summary>
    class ProjectItem
    {
        string text;
        int selectionStart;
        Properties properties = new Properties();

        public ProjectItem(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; private set; }
        public Properties get_Properties() { return properties; }

        public ProjectItem Open(string viewKind)
        {
            text = File.ReadAllText(FileName);
            selectionStart = text.Length;
            return this;
        }

        public ProjectItem get_Document() { return this; }
        public object Object(string modelKind) { return Forward.For<TextDocument>(this); }
        public ProjectItem get_Selection() { return this; }

        public void SelectAll()
        {
            selectionStart = 0;
        }

        public void Delete()
        {
            text = text.Substring(0, selectionStart);
        }

        public void Insert(string inserted)
        {
            text += inserted;
            selectionStart = text.Length;
        }

        public void Save(string fileName)
        {
            File.WriteAllText(FileName, text);
        }
    }

    class Properties
    {
        Dictionary<string, Property> properties = new Dictionary<string, Property>();

        public Property Item(object index)
        {
            if (!properties.ContainsKey((string)index)) properties[(string)index] = new Property();
            return properties[(string)index];
        }
    }

    class Property
    {
        object value;
        public object get_Value() { return value; }
        public void set_Value(object value) { this.value = value; }
    }
}
