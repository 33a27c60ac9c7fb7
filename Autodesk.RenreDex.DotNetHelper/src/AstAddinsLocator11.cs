/*
 * Lets a native COM host add directories in which dependent .NET assemblies are searched for.
 * InstallLocator reads a semicolon-separated path list from a registry value under HKLM and stores
 * the entries in m_paths. It then hooks the AppDomain AssemblyResolve event and fills
 * m_netAliasDictionary from alias subkeys. When the runtime later fails to bind an assembly,
 * CurrentDomain_AssemblyResolve maps the simple name through the aliases and loads the first
 * matching DLL found in the stored paths. A trailing 'd' on the compiler version switches both the
 * registry value that is read and the alias file names to their debug forms.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Autodesk.RenreDex.DotNetHelper
{
   
    [ComVisible(true)]
    [Guid("F2261278-7E4E-4243-B1ED-BA220B0AF429")]
    public class AstAddinsLocator11 : IAddinsLocator11
    {
        private static string s_RegLocalPath = "\\Environment";
        private static string s_RegValueName = "NETAddinsPath";
        private static string s_RegNetAliasPath = "SOFTWARE\\Autodesk\\RenreDex\\2015\\NetAlias";
        /// <summary>
        /// Set by InstallLocator from a trailing 'd' on the version; it also makes every aliased
        /// name get a 'd' suffix when resolving.
        /// </summary>
        private bool m_bDebug = false;
        /// <summary>
        /// Search directories kept in registry order and tried first to last when resolving.
        /// </summary>
        private ArrayList m_paths = new ArrayList();
        /// <summary>
        /// Maps each alias subkey name to a DLL base name without extension, read for the compiler
        /// version; a value is null when that version has no entry.
        /// </summary>
        private SortedDictionary<string, string> m_netAliasDictionary = new SortedDictionary<string, string>();

        public AstAddinsLocator11()
        {
        }

        public void InstallLocator(string strASRegPathBase, string strASCompilerVersion)
        {
            int nLength = strASCompilerVersion.Length;
            // For example "11d" turns on debug mode and continues with "11", which later selects
            // the alias value name.
            if (nLength > 0 && strASCompilerVersion[nLength - 1] == 'd')
            {
                m_bDebug = true;
                strASCompilerVersion = strASCompilerVersion.Substring(0, nLength - 1);
            }

            // Registry.LocalMachine converts to its key name, so this builds a full path such as
            // HKEY_LOCAL_MACHINE\<base>\Environment, the form Registry.GetValue expects.
            string strReg = Registry.LocalMachine + "\\" + strASRegPathBase + s_RegLocalPath;

            string strPaths;
            if (m_bDebug)
            {
                // Debug mode prefers the NETAddinsPathDev value and falls back to the plain value
                // when it is missing or empty.
                strPaths = (string)Registry.GetValue(strReg, s_RegValueName + "Dev", null);
                if (strPaths == null || strPaths.Length < 1)
                    strPaths = (string)Registry.GetValue(strReg, s_RegValueName, null);
            }
            else
                strPaths = (string)Registry.GetValue(strReg, s_RegValueName, null);

            if (!String.IsNullOrEmpty(strPaths))
            {
                int nBeginIndex = 0;
                int nEndIndex = 0;

                int nStrPathLength = strPaths.Length;

                // Splits on ';': for "C:\A;C:\B" the loop adds "C:\A" then "C:\B", and a trailing
                // ';' ends the loop through the break below.
                nEndIndex = strPaths.IndexOf(';', nBeginIndex);
                if (nEndIndex == -1)
                {
                    nEndIndex = nStrPathLength;
                }

                while (nEndIndex - nBeginIndex > 0)
                {
                    string strPath = strPaths.Substring(nBeginIndex, nEndIndex - nBeginIndex);
                    m_paths.Add(strPath);
                    nBeginIndex = nEndIndex + 1;
                    if (nBeginIndex > nStrPathLength - 1)
                    {
                        break;
                    }

                    nEndIndex = strPaths.IndexOf(';', nBeginIndex);
                    if (nEndIndex == -1)
                    {
                        nEndIndex = strPaths.Length;
                    }
                }

                // The resolver and aliases are installed only when some path was found; with no
                // path value the call leaves nothing registered.
                AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);

                RegistryKey netAliasKey = Registry.LocalMachine.OpenSubKey(s_RegNetAliasPath, false);
                if (netAliasKey != null)
                {
                    string[] names = netAliasKey.GetSubKeyNames();

                    foreach (string name in names)
                    {
                        string regAliasName = Registry.LocalMachine + "\\" + s_RegNetAliasPath + "\\" + name;
                        
                        // Each alias subkey holds one value per compiler version, and that value's
                        // data is the DLL base name.
                        string strAliasDll = (string)Registry.GetValue(regAliasName, strASCompilerVersion, null);
                        m_netAliasDictionary.Add(name, strAliasDll);
                    }

                }
            }
        }

        private Assembly CurrentDomain_AssemblyResolve(Object sender, ResolveEventArgs args)
        {
            string strAssemblyName = args.Name;
            int nIndex = args.Name.IndexOf(",");
            if (nIndex > -1)
            {
                strAssemblyName = args.Name.Substring(0, nIndex);
            }

            foreach (KeyValuePair<string, string> pair in m_netAliasDictionary)
            {
                // Case-insensitive substring match; keys are visited in sorted order and the first
                // hit replaces the name.
                if (strAssemblyName.ToLower().IndexOf(pair.Key.ToLower()) > -1)
                {
                    strAssemblyName = pair.Value + (m_bDebug ? "d" : "");
                    break;
                }
            }

            for (int nPath = 0, nSize = m_paths.Count; nPath < nSize; ++nPath)
            {
                string strFullFileName = Path.Combine((string)m_paths[nPath], strAssemblyName + ".dll");
                // The first directory holding the file wins; returning null leaves the load
                // failure to the runtime.
                if (File.Exists(strFullFileName))
                    return Assembly.LoadFrom(strFullFileName);
            }

            return null;
        }

    }

	
	[ComVisible(true)] 
    [Guid("065A183C-5FB4-4AC2-9F47-A0374DF48B57")]
	public interface IAddinsLocator11
	{

        void InstallLocator(string strASRegPathBase, string strASCompilerVersion);

    }

}
