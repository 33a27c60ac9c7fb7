// Stand-in for the host's COM library DSCODBCCOMLib (OdbcUtils): reads the prompt texts of the
// control-structure database (table ErrorMessages) through ODBC. Compiled into DotNetRoots.
using System.Data.Odbc;
using Autodesk.RenreDex.DotNetRoots.DatabaseAccess;

namespace DSCODBCCOMLib
{
    public class OdbcUtils
    {
        public string GetUPSString(int number)
        {
            return getPrompt("UPS", number);
        }

        public string GetGUIString(int number)
        {
            return getPrompt("GUI", number);
        }

        /// <summary>
        /// The text of a prompt ('PRP') of the class, or "" when there is none.
        /// </summary>
        private static string getPrompt(string errorClass, int number)
        {
            try
            {
                using (OdbcConnection conn = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.kAstorControlStructure)))
                using (OdbcCommand comm = new OdbcCommand("SELECT [ErrorText] FROM [ErrorMessages] WHERE [ErrorClass] = ? AND [ErrorType] = 'PRP' AND [ErrorNumber] = ?", conn))
                {
                    comm.Parameters.AddWithValue("@ErrorClass", errorClass);
                    comm.Parameters.AddWithValue("@ErrorNumber", number);
                    conn.Open();
                    return comm.ExecuteScalar() as string ?? "";
                }
            }
            catch (OdbcException)
            {
                return "";
            }
        }
    }
}
