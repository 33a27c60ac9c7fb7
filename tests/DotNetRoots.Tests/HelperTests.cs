/*
 * Tests the rule loader and the add-in locator of the helper assembly. The loader test uses this
 * test assembly as the file to search and the nested TestRule, which carries a fixed Guid, as the
 * type to create. The locator test writes machine-wide registry values naming search folders and
 * an alias. It then installs the locator, loads an assembly by a name built from the alias, and
 * restores the registry and the temporary folder in a finally block.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Autodesk.RenreDex.DotNetHelper;
using Microsoft.Win32;
using Xunit;

public class HelperTests
{
    [Guid("6D1F0C3B-9E55-4A57-9C5E-3F1B2A7D8E01")]
    public class TestRule
    {
    }

    [Fact]
    public void RuleLoaderCreatesTheTypeWithTheGuid()
    {
        var loader = new AstNetRuleLoader11();
        // TestRule lives in this test assembly, so its own location is the file in which the
        // loader must find the Guid.
        string dll = typeof(TestRule).Assembly.Location;
        Assert.IsType<TestRule>(loader.GetRule(dll, typeof(TestRule).GUID));
        Assert.IsType<TestRule>(loader.GetNSAModule(dll, typeof(TestRule).GUID));
        // A missing file may surface as any IOException subtype, hence ThrowsAny rather than
        // Throws.
        Assert.ThrowsAny<IOException>(() => loader.GetRule(dll + ".missing", typeof(TestRule).GUID));
        Assert.Throws<TypeLoadException>(() => loader.GetRule(dll, Guid.NewGuid()));
    }

    [Fact]
    public void LocatorResolvesAliasFromRegisteredFolders()
    {
        const string regBase = "SOFTWARE\\Autodesk\\RenreDex\\2015";
        string folder = Path.Combine(Path.GetTempPath(), "roots-test-addins");
        Directory.CreateDirectory(folder);
        string helper = typeof(AstAddinsLocator11).Assembly.Location;
        File.Copy(helper, Path.Combine(folder, Path.GetFileName(helper)), true);

        // Writing under HKEY_LOCAL_MACHINE needs administrator rights, so this test only passes
        // when run elevated.
        using (RegistryKey env = Registry.LocalMachine.CreateSubKey(regBase + "\\Environment"))
        using (RegistryKey alias = Registry.LocalMachine.CreateSubKey(regBase + "\\NetAlias\\RootsTestAlias"))
        {
            // The previous value is kept so that the finally block can put it back, or delete it
            // if there was none.
            object oldPaths = env.GetValue("NETAddinsPath");
            try
            {
                // The first folder in the list does not exist, so the lookup has to move past it
                // to the second entry.
                env.SetValue("NETAddinsPath", Path.Combine(folder, "none") + ";" + folder);
                alias.SetValue("9x64", Path.GetFileNameWithoutExtension(helper));
                new AstAddinsLocator11().InstallLocator(regBase, "9x64");

                // The requested name is the alias key plus "Library", and the assertion expects
                // the helper assembly to come back.
                Assembly found = Assembly.Load("RootsTestAliasLibrary");
                Assert.Equal("Autodesk.RenreDex.DotNetHelper", found.GetName().Name);
            }
            finally
            {
                if (oldPaths == null)
                    env.DeleteValue("NETAddinsPath", false);
                else
                    env.SetValue("NETAddinsPath", oldPaths);
                Registry.LocalMachine.DeleteSubKey(regBase + "\\NetAlias\\RootsTestAlias", false);
                Directory.Delete(folder, true);
            }
        }
    }
}
