// Stand-in for the CAD host program (not part of the project) on the BOM viewer's running-object-table
// path: its application object registers itself in the running-object-table stand-in (stubs/Ole32, one
// process) under "**RenreDex_IPC**<process id>" and records each CreateUpdForExternalBom call. Main runs
// the BOM viewer in this process with this process's id as the parent id and prints the calls.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;
using AstSTEELAUTOMATIONLib;
using Autodesk.RenreDex.DotNetRoots;

namespace HostApplication
{
    public class RenreDexApplication : IRenreDexApplication, IDisposable
    {
        private readonly int m_cookie;

        /// <summary>
        /// The calls received, in order: model | document relative to the model | template run name |
        /// template key | template location.
        /// </summary>
        public List<string> Calls { get; } = new List<string>();

        public RenreDexApplication()
        {
            IMoniker name = Ole32.CreateFileMoniker("**RenreDex_IPC**" + Process.GetCurrentProcess().Id);
            m_cookie = Ole32.GetRunningObjectTable(0).Register(0, this, name);
        }

        public void CreateUpdForExternalBom(string fullModelName, string relativeDocName, string templateRunName, int templateKey, int templateLocation, IUpdReqDerivedObject derivedObject)
        {
            lock (Calls)
                Calls.Add(string.Join(" | ", fullModelName, relativeDocName, templateRunName, templateKey, templateLocation));
        }

        public void Dispose()
        {
            Ole32.GetRunningObjectTable(0).Revoke(m_cookie);
        }

        /// <summary>
        /// Usage: HostApplication.exe action model-folder model-file template-key location extract-key [template-run-name]
        /// (action /p or /d). The viewer gets: action, folder, file, key, location, extract, "-", this process's id, "-", run name.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            using (RenreDexApplication app = new RenreDexApplication())
            {
                string[] viewerArgs = { args[0], args[1], args[2], args[3], args[4], args[5], "-", Process.GetCurrentProcess().Id.ToString(), "-", args.Length > 6 ? args[6] : "" };
                Assembly.Load("BomViewer").EntryPoint.Invoke(null, new object[] { viewerArgs });
                foreach (string call in app.Calls)
                    Console.WriteLine("CreateUpdForExternalBom: " + call);
            }
        }
    }
}
