using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace HiUpdateTools.Tests
{
    /// <summary>
    /// The publisher as the Visual Studio stand-in opens it, on a thread of its own; what the
    /// stand-in prints is kept in Output.
    /// </summary>
    class Publisher : IDisposable
    {
        StringWriter output = new StringWriter();
        Thread thread;
        DeployForm form;

        public Publisher(params string[] projectFiles)
        {
            Console.SetOut(TextWriter.Synchronized(output));
            thread = new Thread(() => VisualStudio.Program.Main(projectFiles));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Under Mono, Invoke runs the call on the calling thread until the form's thread owns it.
            while ((form = Application.OpenForms.OfType<DeployForm>().FirstOrDefault()) == null || !form.InvokeRequired)
                Thread.Sleep(50);
            // The form holds its config once its Load has run.
            bool loaded = false;
            while (!loaded)
                Do(p => loaded = p.form.conf != null);
        }

        public string Output
        {
            get { return output.ToString(); }
        }

        /// <summary>
        /// Creates a project that builds, in a folder of its own under the solution folder.
        /// </summary>
        public static string NewProject(string solution, string name, string properties = "")
        {
            string folder = Path.Combine(solution, name);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Program.cs"), "class Program { static void Main() { } }");
            string file = Path.Combine(folder, name + ".csproj");
            File.WriteAllText(file, "<Project Sdk=\"Microsoft.NET.Sdk\"><PropertyGroup><OutputType>Exe</OutputType><TargetFramework>net48</TargetFramework>" + properties + "</PropertyGroup></Project>");
            return file;
        }

        public T Find<T>(string name) where T : Control
        {
            return form.Controls.Find(name, true).OfType<T>().First();
        }

        public void Do(Action<Publisher> action)
        {
            form.Invoke((Action)(() => action(this)));
        }

        public void Set(string textBox, string text)
        {
            Do(p => p.Find<TextBox>(textBox).Text = text);
        }

        public void Click(string button)
        {
            Do(p => p.Find<Button>(button).PerformClick());
        }

        /// <summary>
        /// Clicks Deploy and gives the status once the deploy has ended.
        /// </summary>
        public string Deploy()
        {
            Click("btDeploy");
            string status = "";
            bool done = false;
            for (int i = 0; i < 600 && !done; i++)
            {
                Thread.Sleep(100);
                Do(p =>
                {
                    status = p.Find<Label>("lbStatus").Text;
                    done = p.Find<Button>("btDeploy").Enabled && (status.StartsWith("Error") || status.StartsWith("deploy"));
                });
            }
            return status;
        }

        public void Dispose()
        {
            Do(p => p.form.Close());
            thread.Join();
        }
    }
}
