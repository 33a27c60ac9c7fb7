/*
 * Gives one shared object for the details-base ODBC source named by eDSN.kAstorDetailsBase,
 * holding three independently cached lookup tables. Each getter reads its table through ReadTable
 * with a query from the application settings the first time it is called, and returns the same
 * DataTable object afterwards. ResetCache calls the base ResetCache and then nulls all three
 * fields together, so every table is read again on its next request.
 */
using Autodesk.RenreDex.DotNetRoots.Properties;
using DSCROOTSCOMLib;
using System.Data;

namespace Autodesk.RenreDex.DotNetRoots.DatabaseAccess
{
    public sealed class AstorDetailsBase : DatabaseAccessBasis
    {
        /// <summary>
        /// Built at type initialization; the private constructor keeps this the only instance.
        /// </summary>
        private static readonly AstorDetailsBase instance = new AstorDetailsBase();
        private DataTable DetViewSystemSources = null;
        private DataTable BeamType = null;
        private DataTable NecessaryViewsRules = null;

        private AstorDetailsBase()
        {
            connectionString = DataSources.getDBConnectionString(eDSN.kAstorDetailsBase);
        }

        public static AstorDetailsBase Instance
        {
            get
            {
                return instance;
            }
        }

        public DataTable getDetViewSystemSourcesTable()
        {
            if (this.DetViewSystemSources is null)
            {
                DetViewSystemSources = ReadTable("DetViewSystemSources", Settings.Default._SQL_SELECT_DETVIEWSYSTEMSOURCES);
            }
            return DetViewSystemSources;
        }

        public DataTable getBeamTypeTable()
        {
            if (this.BeamType is null)
            {
                BeamType = ReadTable("BeamType", Settings.Default._SQL_SELECT_BEAMTYPE);
            }
            return BeamType;
        }

        public DataTable getNecessaryViewsRulesTable()
        {
            if (this.NecessaryViewsRules is null)
            {
                NecessaryViewsRules = ReadTable("NecessaryViewsRules", Settings.Default._SQL_SELECT_NECESSARYVIEWSRULES);
            }
            return NecessaryViewsRules;
        }

        public override void ResetCache()
        {
            base.ResetCache();
            this.DetViewSystemSources = null;
            this.BeamType = null;
            this.NecessaryViewsRules = null;
        }
    }
}
