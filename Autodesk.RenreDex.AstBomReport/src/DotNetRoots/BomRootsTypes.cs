using System.Data;
using Autodesk.RenreDex.DotNetRoots.DatabaseAccess;

namespace Autodesk.RenreDex.DotNetRoots.Bom_if
{
    /// <summary>
    /// Kinds of bolt sets (the setBoltsType attribute of a bolt pattern).
    /// </summary>
    public static class BManageUtils
    {
        public enum eBoltType { kBolt = 0, kTieBolt = 1 }
    }
}

namespace Autodesk.RenreDex.DotNetRoots.Astor
{
    /// <summary>
    /// Profile type class of a section name, from the profile class definitions.
    /// </summary>
    public static class ProfileTypeClass
    {
        /// <summary>
        /// The class of the type whose name is the whole section name, "" when there is none.
        /// </summary>
        public static string getClass(string sectionName)
        {
            DataTable table = AstorProfiles.Instance.getProfileTypeClassDefinitionTable();
            DataRow[] rows = table.Select("[TypeName] = '" + sectionName.Replace("'", "''") + "'");
            return rows.Length > 0 && !rows[0].IsNull(1) ? (string)rows[0][1] : "";
        }
    }
}
