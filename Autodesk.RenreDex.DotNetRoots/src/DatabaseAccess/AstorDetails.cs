/*
 * Gives one shared object for the details ODBC source named by eDSN.kAstorDetails, exposing the
 * DetObjQualifierSet table, which is read through ReadTable on the first getter call and cached
 * until ResetCache nulls it after calling the base ResetCache.
 */
using Autodesk.RenreDex.DotNetRoots.Properties;
using DSCROOTSCOMLib;
using System.Data;
using System.Data.Odbc;

namespace Autodesk.RenreDex.DotNetRoots.DatabaseAccess
{
    public sealed class AstorDetails : DatabaseAccessBasis
    {
        private static readonly AstorDetails instance = new AstorDetails();
        private DataTable DetObjQualifierSet = null;

        private AstorDetails()
        {
            connectionString = DataSources.getDBConnectionString(eDSN.kAstorDetails);
        }

        public static AstorDetails Instance
        {
            get
            {
                return instance;
            }
        }

        public DataTable getDetObjQualifierSetTable()
        {
            // A null field means not loaded yet or reset, and triggers a fresh read.
            if (this.DetObjQualifierSet is null)
            {
                DetObjQualifierSet = ReadTable("DetObjQualifierSet", Settings.Default._SQL_SELECT_DETOBJQUALIFIERSET);
            }
            return DetObjQualifierSet;
        }

        public override void ResetCache()
        {
            base.ResetCache();
            this.DetObjQualifierSet = null;
        }
    }
}
