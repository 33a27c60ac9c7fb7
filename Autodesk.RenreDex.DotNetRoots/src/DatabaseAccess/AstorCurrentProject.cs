/*
 * Gives one shared object for the current-project ODBC source named by eDSN.kAstorCurrentProject,
 * caching two lookup tables and running an insert, a key lookup and a delete against it. Each
 * cached table is read through ReadTable on the first getter call and kept until ResetCache clears
 * it; for the model extracts, a successful deleteModelExtract also clears it. Each write or lookup
 * opens its own connection for that call only.
 */
using Autodesk.RenreDex.DotNetRoots.Properties;
using DSCROOTSCOMLib;
using System;
using System.Data;
using System.Data.Odbc;

namespace Autodesk.RenreDex.DotNetRoots.DatabaseAccess
{
    public sealed class AstorCurrentProject : DatabaseAccessBasis
    {
        /// <summary>
        /// Created during type initialization; the private constructor makes this the only
        /// instance, so all callers share its cached tables through Instance.
        /// </summary>
        private static readonly AstorCurrentProject instance = new AstorCurrentProject();
        /// <summary>
        /// Null means not loaded yet or invalidated; getModelExtractsTable refills it on demand.
        /// </summary>
        private DataTable ModelExtracts;
        private DataTable ModelSelectionApplications;

        private AstorCurrentProject()
        {
            connectionString = DataSources.getDBConnectionString(eDSN.kAstorCurrentProject);
        }

        public static AstorCurrentProject Instance
        {
            get
            {
                return instance;
            }
        }

        public DataTable getModelExtractsTable()
        {
            if (this.ModelExtracts is null)
            {
                ModelExtracts = ReadTable("ModelExtracts", Settings.Default._SQL_SELECT_MODELEXTRACTS);
            }
            return ModelExtracts;
        }

        public DataTable getModelSelectionApplicationsTable()
        {
            if (this.ModelSelectionApplications is null)
            {
                ModelSelectionApplications = ReadTable("ModelSelectionApplications", Settings.Default._SQL_SELECT_MODELSELECTIONAPPLICATIONS);
            }
            return ModelSelectionApplications;
        }

        public Boolean addReportType(int key, String runName, int category)
        {
            bool success = false;
            // Open runs outside the try, so a connection failure reaches the caller as an
            // exception instead of a false result.
            using (OdbcConnection connection = new OdbcConnection(connectionString))
            {
                connection.Open();
                // Single quotes in runName are doubled so it fits a quoted SQL literal, and null
                // becomes empty: a run name of Beam's list is sent as Beam''s list.
                string sqlCommand = string.Format(Settings.Default._SQL_INSERT_REPORTTYPE, key.ToString(), (runName ?? string.Empty).Replace("'", "''"), category.ToString());
                OdbcCommand command = new OdbcCommand(sqlCommand, connection);
                try
                {
                    command.ExecuteNonQuery();
                    // Reached only when the insert did not throw; an exception here or in the
                    // insert leaves success false.
                    resetReportTypeTable();
                    success = true;
                }
                catch (Exception)
                {
                }
            }

            return success;
        }

        public int getReportsKey(int reportTemplateKey)
        {
            // Stays -1 when no row matches or when opening, executing or reading throws, because
            // Open is inside the try here.
            int reportsKey = -1;
            string command = string.Format(Settings.Default._SQL_SELECT_REPORTS_KEY, reportTemplateKey.ToString());
            using (OdbcConnection connection = new OdbcConnection(connectionString))
            {
                OdbcCommand odbcCommand = new OdbcCommand(command, connection);
                try
                {
                    connection.Open();
                    OdbcDataReader reader = odbcCommand.ExecuteReader();
                    if (reader.Read())
                    {
                        // Only the first column of the first row is used; any further rows are
                        // ignored.
                        reportsKey = reader.GetInt32(0);
                    }
                    reader.Close();
                }
                catch (Exception)
                {
                }
            }
            return reportsKey;
        }

        public bool deleteModelExtract(int modelExtractKey)
        {
            bool success = false;
            using (OdbcConnection connection = new OdbcConnection(connectionString))
            {
                connection.Open();
                string sqlCommand = string.Format(Settings.Default._SQL_DELETE_MODELEXTRACT, modelExtractKey.ToString());
                OdbcCommand command = new OdbcCommand(sqlCommand, connection);
                try
                {
                    command.ExecuteNonQuery();
                    // Drops the cached extracts so the next getModelExtractsTable call reads them
                    // again through ReadTable.
                    this.ModelExtracts = null;
                    success = true;
                }
                catch (Exception)
                {
                }
            }
            return success;
        }

        public override void ResetCache()
        {
            // Calls the base ResetCache first, then nulls both tables here so each getter reloads
            // on its next call.
            base.ResetCache();
            this.ModelExtracts = null;
            this.ModelSelectionApplications = null;
        }
    }
}
