using System.IO;
using DSCROOTSCOMLib;

namespace Autodesk.RenreDex.DotNetRoots.DatabaseAccess
{
    /// <summary>
    /// ODBC connection strings of the kernel databases. Each database is a file under
    /// RenreDexDataPath\Kernel\Data; the current project database is the one last registered.
    /// </summary>
    public static class DataSources
    {
        // eDSN names other databases by their value too, so the file names go by value.
        private static readonly string[] files =
        {
            "AstorRules.mdb", "AstorDetails.mdb", "AstorBase.mdb", "AstorProfiles.mdb", "AstorSettings.mdb", null,
            "AstorBitmaps.mdb", "AstorProject.mdb", null, "AstorCurrentAddIn.mdb", "AstorProjectStandards.mdb",
            "AstorDetailsBase.mdb", "AstorKernelEnvironment.mdb", "AstorJointsCalculation.mdb", "GTCMapping.mdb",
            "AstorGratings.mdb", "AstorDetailsCurrent.mdb",
        };

        /// <summary>
        /// The registered project database; null means the empty model.mdb template.
        /// </summary>
        public static string ProjectDatabasePath { get; set; }

        public static string getDBConnectionString(eDSN dsn)
        {
            string file;
            switch (dsn)
            {
                case eDSN.kAstorControlStructure:
                    file = "AST_CONTROL_STRUCTURE.mdb";
                    break;
                case eDSN.kAstorCurrentProject:
                    file = ProjectDatabasePath ?? "model.mdb";
                    break;
                default:
                    file = files[(int)dsn];
                    break;
            }
            return "Driver=SQLite3;Database=" + Path.Combine(AstRegistry.RenreDexDataPath ?? "", "Kernel", "Data", file);
        }
    }
}
