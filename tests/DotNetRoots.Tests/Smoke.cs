using Autodesk.RenreDex.DotNetRoots.DatabaseAccess;
using Xunit;
public class Smoke { [Fact] public void Runs() { Assert.Equal(1000000, AstorSettings.Instance.GetDefaultInt("ODBC_NewKeyValueStart")); } }
