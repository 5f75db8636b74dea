/*
 * Visual Studio add-in that puts a publish command in the project context menu and opens
 * DeployForm for the selected project. OnConnection keeps the DTE and AddIn objects that Exec
 * later uses, and it registers the command only in UI setup mode. QueryStatus reports the command
 * as enabled at all times, and the other lifecycle methods do nothing.
 */
using System;
using EnvDTE;
using EnvDTE80;
using Extensibility;
using HiUpdateTools;
using Microsoft.VisualStudio.CommandBars;

namespace SolriRix.HiUpdateTools_Addin
{
    /// <summary>
    /// The add-in's start: Visual Studio creates it as HiUpdateTools.AddIn names it.
    /// </summary>
    public class Connect : IDTExtensibility2, IDTCommandTarget
    {
        const string commandName = "HiUpdateTools";

        DTE applicationObject;
        AddIn addInInstance;

        public void OnConnection(object Application, ext_ConnectMode ConnectMode, object AddInInst, ref Array custom)
        {
            applicationObject = (DTE)Application;
            addInInstance = (AddIn)AddInInst;
            // The command goes into the project's context menu once, when Visual Studio sets up
            // the add-in's UI.
            if (ConnectMode == ext_ConnectMode.ext_cm_UISetup)
            {
                // The named command's full name is this class's full name, a dot and commandName,
                // which Exec compares against; position 1 puts it first on the Project bar.
                Command command = ((Commands2)applicationObject.Commands).AddNamedCommand2(addInInstance, commandName, "HiUpdate tools - Publisher", "Publish application package", true);
                command.AddControl(((CommandBars)applicationObject.CommandBars)["Project"], 1);
            }
        }

        public void OnDisconnection(ext_DisconnectMode RemoveMode, ref Array custom)
        {
        }

        public void OnAddInsUpdate(ref Array custom)
        {
        }

        public void OnStartupComplete(ref Array custom)
        {
        }

        public void OnBeginShutdown(ref Array custom)
        {
        }

        public void QueryStatus(string CmdName, vsCommandStatusTextWanted NeededText, ref vsCommandStatus StatusOption, ref object CommandText)
        {
            StatusOption = vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled;
        }

        /// <summary>
        /// Opens the publisher for the project selected in the solution.
        /// </summary>
        public void Exec(string CmdName, vsCommandExecOption ExecuteOption, ref object VariantIn, ref object VariantOut, ref bool Handled)
        {
            // For example, "SolriRix.HiUpdateTools_Addin.Connect.HiUpdateTools" is handled; any
            // other name leaves Handled false.
            Handled = CmdName == GetType().FullName + "." + commandName;
            if (!Handled) return;

            using (DeployForm form = new DeployForm())
            {
                form.DTE = applicationObject;
                // Only the first selected project is used; if that entry is not a Project, the
                // form gets null.
                form.CurrentProject = ((Array)applicationObject.ActiveSolutionProjects).GetValue(0) as Project;
                // ShowDialog blocks until the form closes, and the using block then disposes it.
                form.ShowDialog();
            }
        }
    }
}
