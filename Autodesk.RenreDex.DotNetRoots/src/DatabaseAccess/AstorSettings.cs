using System;
using System.Data.Odbc;

namespace Autodesk.RenreDex.DotNetRoots.DatabaseAccess
{
    /// <summary>
    /// Default values of the settings database. A key has the form C&lt;category&gt;_&lt;name&gt;
    /// when it belongs to a category, e.g. C40_SuppressZeroFeet.
    /// </summary>
    public sealed class AstorSettings : DatabaseAccessBasis
    {
        private static readonly AstorSettings instance = new AstorSettings();

        public static AstorSettings Instance
        {
            get { return instance; }
        }

        private AstorSettings()
        {
            connectionString = DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.kAstorSettings);
        }

        /// <summary>
        /// The value stored under the key, or "" when there is none or the database can't be read.
        /// </summary>
        public string GetDefaultString(string key)
        {
            try
            {
                using (OdbcConnection conn = new OdbcConnection(connectionString))
                using (OdbcCommand comm = new OdbcCommand("SELECT [Value] FROM [Defaults] WHERE [Key] = ?", conn))
                {
                    comm.Parameters.AddWithValue("@Key", key);
                    conn.Open();
                    object value = comm.ExecuteScalar();
                    return value == null || value is DBNull ? "" : value.ToString();
                }
            }
            catch (OdbcException)
            {
                return "";
            }
        }

        public string GetDefaultString(int category, string name)
        {
            return GetDefaultString("C" + category + "_" + name);
        }

        /// <summary>
        /// The value stored under the key as a number, 0 when there is none.
        /// </summary>
        public int GetDefaultInt(string key)
        {
            int value;
            int.TryParse(GetDefaultString(key), out value);
            return value;
        }

        public int GetDefaultInt(int category, string name)
        {
            return GetDefaultInt("C" + category + "_" + name);
        }
    }
}
