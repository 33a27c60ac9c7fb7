using System;
using System.Data.Odbc;
using System.IO;
using Autodesk.RenreDex.DotNetRoots.DatabaseAccess;
using Autodesk.RenreDex.DotNetRoots.Properties;

namespace Autodesk.RenreDex.AutoConnectionConfig
{
    /// <summary>
    /// The project database of a drawing and the AutoConnection tables of a database.
    /// </summary>
    internal static class DbTools
    {
        /// <summary>
        /// The project database that belongs to the drawing: the .mdb file of the drawing's name
        /// beside it; null when there is no drawing.
        /// </summary>
        public static string getProjectDatabasePath(string _dwgFullPathName)
        {
            if (string.IsNullOrEmpty(_dwgFullPathName)) return null;
            return Path.ChangeExtension(_dwgFullPathName, ".mdb");
        }

        /// <summary>
        /// Makes the database the current project database, the one eDSN.eConnProject reaches.
        /// </summary>
        public static void registProject(string _projectDbPath)
        {
            DataSources.ProjectDatabasePath = _projectDbPath;
        }

        /// <summary>
        /// Creates the table with its CREATE TABLE statement of the settings
        /// (_SQL_CREATE_&lt;TABLE NAME IN CAPITALS&gt;); false when there is none or it fails.
        /// </summary>
        public static bool createTable(string _connectionString, string _tableName)
        {
            try
            {
                string _command = (string)Settings.Default["_SQL_CREATE_" + _tableName.ToUpperInvariant()];
                using (OdbcConnection con = new OdbcConnection(_connectionString))
                {
                    con.Open();
                    new OdbcCommand(_command, con).ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
