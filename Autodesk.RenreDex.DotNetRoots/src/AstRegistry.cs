/*
 * Reads the installation's settings from the registry, trying the user path from Settings first
 * and the machine path second, and returns them as text or a number.
 */
using Microsoft.Win32;
using Autodesk.RenreDex.DotNetRoots.Properties;

namespace Autodesk.RenreDex.DotNetRoots
{
    /// <summary>
    /// The installation's values under the Environment keys of the registry, the user's key first.
    /// </summary>
    public static class AstRegistry
    {
        private static string read(string name)
        {
            // GetValue gives null both for a missing key and for a missing name, so either case
            // falls through to the machine path.
            object value = Registry.GetValue(Settings.Default.ASRegistryPath_User, name, null)
                ?? Registry.GetValue(Settings.Default.ASRegistryPath_Machine, name, null);
            return value == null ? null : value.ToString();
        }

        public static string RenreDexDataPath
        {
            get { return read("RenreDexDataPath"); }
        }

        public static string RenreDexAddPath
        {
            get { return read("RenreDexAddPath") ?? ""; }
        }

        public static int InstalledLanguageID
        {
            get
            {
                int id;
                // TryParse leaves id at 0 when the value is missing or not a whole number.
                int.TryParse(read("InstalledLanguageID"), out id);
                return id;
            }
        }
    }
}
