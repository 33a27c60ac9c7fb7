using System;
using System.Collections;
using System.Data;
using System.Data.Odbc;
using Autodesk.RenreDex.DotNetRoots.Properties;

namespace Autodesk.RenreDex.DotNetRoots.DatabaseAccess
{
    /// <summary>
    /// This class implements database access, with the aim to give access to the user to read, write and alter values in tables inside the database is utilized .
    /// Prior using another method, call first the ConnectionString property setter
    /// </summary>
    /// <example> Usage :
    /// <code>
    /// DatabaseAccessBasis db = new DatabaseAccessBasis();
    /// db.ConnectionString = "Driver={Microsoft Access Driver (*.mdb)};DBQ=" + mydatabasepath;
    /// </code>
    /// </example>
    public class DatabaseAccessBasis
    {
        #region Private & Protected Fields
        /// <summary>
        /// This is the connection string used for connecting to the actual database 
        /// </summary>
        protected string connectionString;
        /// <summary>
        /// This is a private array that will contain all tables (except system tables like "MSysACEs") from the database
        /// </summary>
        private ArrayList tablesNamesList;
        /// <summary>
        /// All system tables from the access database should starts with this string
        /// </summary>
        private const string accessSysTableIdentifier = "MSys";
        /// <summary>
        /// This table contains data from the the ReportType table
        /// </summary>
        private DataTable ReportType;
        /// <summary> 
        /// This table contains data from the ReportTemplates  
        /// </summary>
        private DataTable ReportTemplates;
        /// <summary> 
        /// This is a copy  from the ReportCategories table
        /// </summary>
        private DataTable ReportCategories;
        #endregion


        #region Public Propoerties
        /// <summary>
        /// Setter for the private ConnectionString property which is crucial for getting access to the database
        /// </summary>
        /// <value>
        ///   <c>StringConnection</c>
        /// </value>
        public string ConnectionString
        {
            get
            {
                return connectionString;
            }
            set
            {
                connectionString = value;
            }
        }

        /// <summary>
        /// This is a getter property for the list of tables that are implemented in the database
        /// The system access tables are rejected in this lists (tables that have the name starting with MSys); 
        /// </summary>
        /// <value>
        ///   The ArressList that contains the tables names (that have been implemented in the database); 
        /// </value>
        public ArrayList TablesNames
        {
            get
            {
                // The names are read once and then cached; a table created or deleted afterwards
                // is not seen until ResetCache clears the list.
                if (tablesNamesList == null)
                {
                    readTablesNames();
                }
                return tablesNamesList;
            }
        }

        #endregion

        #region Private & Protected Methods
        /// <summary>
        /// A private read for whole knowns database tables ,resulting in an ArrayList 
        /// </summary>
        /// <returns>The number of rows read from the database</returns>
        private int readTablesNames()
        {
            // The list is rebuilt from scratch on every call, so names added or dropped since the
            // last read are picked up; only the TablesNames getter and ResetCache decide when that
            // happens.
            tablesNamesList = new ArrayList();

            using (OdbcConnection conn = new OdbcConnection(connectionString))
            {
                conn.Open();

                DataTable schema = new DataTable();
                new OdbcDataAdapter("SELECT NULL, NULL, name FROM sqlite_master WHERE type = 'table'", conn).Fill(schema);

                foreach (DataRow row in schema.Rows)
                {
                    // Column index 2 of the ODBC "Tables" schema row is TABLE_NAME; the first two
                    // columns are catalog and schema.
                    string tableName = (string)row.ItemArray[2];

                    // reject system tables 
                    if (!tableName.StartsWith(accessSysTableIdentifier, StringComparison.OrdinalIgnoreCase))
                    {
                        tablesNamesList.Add(tableName);
                    }
                }
            }

            return tablesNamesList.Count;
        }

        /// <summary>
        /// Tests the existence of a table in database. 
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <returns>true if the table is in the database, false otherwise  
        /// </returns>
        public bool TableExist(string tableName)
        {
            bool retValue = false;
            // Going through TablesNames means the first call opens a connection to fill the cache,
            // and later calls compare against that cached list.
            foreach (string s in TablesNames)
            {
                // The match ignores case, so "reporttype" finds "ReportType", in line with how
                // system tables are filtered.
                if (s.Equals(tableName, StringComparison.OrdinalIgnoreCase))
                {
                    retValue = true;
                    break;
                }
            }
            return retValue;
        }
        #endregion

        #region Read methods

        /// <summary>
        /// Read the table named tableName and returns the result as a DataTable
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <returns>
        /// System.Data.DataTable
        /// </returns>
        public virtual DataTable ReadTable(string tableName)
        {
            DataTable _retTable = new DataTable(tableName);

            using (OdbcConnection conn = new OdbcConnection(connectionString))
            {
                conn.Open();

                // create the data adapter and setup the command text to read the data (all fields, because FillSchema will be used to obtain a full table)
                string queryString = string.Format(Settings.Default._SQL_SELECT_ALL, tableName);
                // The table name is formatted straight into the SQL text, so it must already be a
                // valid table identifier for the driver.
                OdbcDataAdapter da = new OdbcDataAdapter(queryString, conn);

                // Fill the schema also in order to have a complete table returned, also allowing writeback
                da.FillSchema(_retTable, SchemaType.Source);
                // FillSchema runs before Fill so key and column constraints exist while rows load;
                // loaded rows stay Unchanged, which leaves the table ready to write back through
                // an adapter.
                da.Fill(_retTable);
            }

            return _retTable;
        }

        /// <summary>
        /// Reads a table from the access database , using a specific SELECT statement, resulting to a specific table view that can be populated into a datagrid. 
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="selectCmdText">The SQL select command text.</param>
        /// <returns>
        /// A DataTable that has the result of the selection statement (the tableName property is just a generic name of the DataTable and has no other importance )
        /// </returns>
        public DataTable ReadTable(string tableName, String selectCmdText)
        {
            DataTable table = new DataTable(tableName);

            using (OdbcConnection conn = new OdbcConnection(connectionString))
            {
                conn.Open();
                // create the data adapter and setup the command text to read the data
                OdbcDataAdapter da = new OdbcDataAdapter(selectCmdText, conn);
                // Without FillSchema the result has no primary key or constraints, so it only
                // suits display and is not meant for writeback.
                da.Fill(table);
            }

            return table;
        }


        /// <summary>
        /// Read the schema of the table.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <returns>
        /// A system DataTable
        /// </returns>
        public DataTable ReadTableSchema(string tableName)
        {
            DataTable _retTable = new DataTable(tableName);

            using (OdbcConnection conn = new OdbcConnection(connectionString))
            {
                conn.Open();

                // create the data adapter and setup the command text to read the data (all fields, because FillSchema will be used to obtain a full table)
                string queryString = string.Format(Settings.Default._SQL_SELECT_ALL, tableName);
                // No rows are loaded, only the column and key definitions of the source table.
                OdbcDataAdapter da = new OdbcDataAdapter(queryString, conn);

                // Fill the schema also, in order to have a complete table returned, also allowing writeback
                da.FillSchema(_retTable, SchemaType.Source);
                
            }
            return _retTable;

        }

        #endregion

        #region Write methods

        /// <summary>
        /// Creates a table using a SQL create table statement.
        /// </summary>
        /// <param name="sqlCreateTable">A valid SQL create table statement.</param>
        /// <returns>1 if the table was created, -1 otherwise</returns>
        public int CreateTable(String sqlCreateTable)
        {
            // A failing statement, such as one naming a table that already exists, is swallowed
            // and reported as -1 rather than thrown; the cached table names are not refreshed
            // either way.
            int _retValue = -1;
            using (OdbcConnection conn = new OdbcConnection(connectionString))
            {
                // Open sits outside the try block, so a bad connection string still throws instead
                // of returning -1.
                conn.Open();
                using (OdbcCommand command = new OdbcCommand(sqlCreateTable, conn))
                {

                    try
                    {
                        command.ExecuteNonQuery();
                        _retValue = 1;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return _retValue;
        }


        #endregion

        #region Reading methods for the ReportStyle and Report tables !
        /// <summary>
        /// Gets the report type table.
        /// </summary>
        /// <returns>
        /// The ReportType DataTable, that has the RunName, Description and Key fields.
        /// </returns>
        public DataTable getReportTypeTable()
        {
            if (this.ReportType == null)
            {
                // The result is cached; later changes to the ReportType table stay invisible until
                // ResetCache or resetReportTypeTable clears it.
                ReportType = this.ReadTable("ReportType", Settings.Default._SQL_SELECT_REPORTTYPE);
            }
            return ReportType;
        }

        /// <summary>
        /// Gets the report type key giving its name.
        /// </summary>
        /// <param name="reportTypeName">Name of the report type.</param>
        /// <returns>The key of the report type, or -1 if it was not found</returns>
        public virtual int getReportTypeKey(string reportTypeName)
        {
            int retValue = -1;

            // replace ' characters in the string with '' for "sql select cmd text" parsing
            reportTypeName = reportTypeName.Replace("'", "''");
            string filter = "RunName='" + reportTypeName + "'";

            // get the report type table
            DataTable myReporType = this.getReportTypeTable();
            // Select works on the cached table in memory, not on the database.
            DataRow[] foundRows = myReporType.Select(filter);

            // With duplicate RunName values only the first row found is used; a null Key is
            // treated like a missing row and gives -1.
            if (foundRows.Length > 0)
            {
                if (!foundRows[0].IsNull("Key"))
                    retValue = (int)foundRows[0]["Key"];
            }

            return retValue;
        }

        /// <summary>
        /// Gets the report templates table.
        /// </summary>
        /// <returns>
        /// The ReportTemplates DataTable, that has the fields Key, ReportCategoriesKey, ReportTypeKey, DrawTemplate, DefaultDrawTemplate, PrintTemplate, ExportTemplate
        /// ExportFileType, Type, RCAPPS_CLASS_TYPE, RCAPPS_DRAWING_TYPE, RCAPPS_SERIAL_NUMBER  
        /// </returns>
        public DataTable getReportTemplatesTable()
        {
            if (this.ReportTemplates == null)
            {
                ReportTemplates = this.ReadTable("ReportTemplates", Settings.Default._SQL_SELECT_REPORTTEMPLATES);
            }
            return ReportTemplates;
        }

        /// <summary>
        /// Returns the type of one report template, by searching the template key in the ReportTemplates table. 
        /// If -1 is returned, the template was not found in this table
        /// </summary>
        /// <param name="templateKey">The template key.</param>
        /// <returns>The template type, or -1 if it was not found</returns>
        public int getTemplateType(int templateKey)
        {
            int retValue = -1;
            // get the report templates table
            DataTable reportTemplatesTbale = this.getReportTemplatesTable();
            // Key is bracketed because it is a reserved word in DataTable filter expressions; for
            // templateKey 12 the filter reads "[Key]=12".
            string filter = "[Key]=" + templateKey.ToString();

            DataRow[] foundRows = reportTemplatesTbale.Select(filter);

            if (foundRows.Length > 0)
            {
                if (!foundRows[0].IsNull("Type"))
                    retValue = (int)foundRows[0]["Type"];
            }

            return retValue;
        }

        /// <summary>
        /// Gets the report categories table.
        /// </summary>
        /// <returns>
        /// A DataTable that contains all data from the ReportCategories table
        /// </returns>
        public DataTable getReportCategoriesTable()
        {
            if (this.ReportCategories == null)
            {
                ReportCategories = this.ReadTable("ReportCategories", Settings.Default._SQL_SELECT_REPORTCATEGORIES);
            }
            return ReportCategories;
        }
        #endregion

        #region Remove methods
        /// <summary>
        /// Deletes the report template from the ReportTemplates table (removes the link between XML diffinitions and report style entry).
        /// </summary>
        /// <param name="templateKey">The template key.</param>
        /// <returns>true of the template was deleted, false otherwise </returns>
        public bool deleteReportTemplate(int templateKey)
        {
            bool retValue = false;
            using (OdbcConnection conn = new OdbcConnection(connectionString))
            {
                conn.Open();
                string sqlCmdText = string.Format(Settings.Default._SQL_DELETE_REPORTTEMPLATE, templateKey.ToString());
                OdbcCommand _odbcCmd = new OdbcCommand(sqlCmdText, conn);
                try
                {
                    _odbcCmd.ExecuteNonQuery();
                    // The cached templates are dropped only after a successful delete, so the next
                    // getReportTemplatesTable reads the table again.
                    ReportTemplates = null;
                    retValue = true;

                }
                catch (Exception)
                {

                }
            }
            return retValue;
        }

        /// <summary>
        /// Deletes the report template definition from XmlData the table.
        /// </summary>
        /// <param name="xmlDataKey">The xml data key.</param>
        /// <returns>true if the XML definition was deleted, false otherwise </returns>
        public bool deleteReportTemplateDefinition(int xmlDataKey)
        {
            bool retValue = false;
            using (OdbcConnection conn = new OdbcConnection(connectionString))
            {
                conn.Open();
                string sqlCmdText = string.Format(Settings.Default._SQL_DELETE_XMLDATA, xmlDataKey.ToString());

                OdbcCommand _odbcCmd = new OdbcCommand(sqlCmdText, conn);
                try
                {
                    // No cached table is cleared here, because XmlData is not one of the cached
                    // tables.
                    _odbcCmd.ExecuteNonQuery();
                    retValue = true;
                }
                catch (Exception)
                {
                }
            }
            return retValue;
        }
        #endregion

        #region Resets
        /// <summary>
        /// Resets the private variables that contains data on tables.
        /// The data is the reallocated and resynchronized to the database.
        /// The next time a method for Reporting is called.
        /// </summary>
        public virtual void ResetCache()
        {
            // Each cached field is set to null, so the next getter call reads its table again from
            // the database.
            tablesNamesList = null;

            ReportType = null;
            ReportTemplates = null;
            ReportCategories = null;
        }

        /// <summary>
        /// Resets the cached ReportType table.
        /// </summary>
        protected void resetReportTypeTable()
        {
            ReportType = null;
        }

        #endregion


    }
}
