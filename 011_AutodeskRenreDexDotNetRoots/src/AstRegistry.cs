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
            return (Registry.GetValue(Settings.Default.ASRegistryPath_User, name, null)
                ?? Registry.GetValue(Settings.Default.ASRegistryPath_Machine, name, null))?.ToString();
        }

        public static string RenreDexDataPath => read("RenreDexDataPath");

        public static string RenreDexAddPath => read("RenreDexAddPath") ?? "";

        public static int InstalledLanguageID
        {
            get
            {
                int.TryParse(read("InstalledLanguageID"), out int id);
                return id;
            }
        }
    }
}
