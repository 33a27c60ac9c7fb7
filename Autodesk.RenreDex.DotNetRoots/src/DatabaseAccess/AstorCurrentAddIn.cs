/*
 * Reads and writes the tables of one ODBC data source through a single shared instance built by
 * the static constructor. Preferred-size lookups put integer IDs into SQL text and run it through
 * the inherited ReadTable. When a lookup throws or finds nothing, it returns a fallback such as
 * -1, 0, an empty string, false or null. Writes load a whole table through an OdbcDataAdapter
 * whose OdbcCommandBuilder, with bracket quotes, generates the insert, update and delete commands,
 * and then send deleted, modified and added rows in that order. The Material, Coating, ModelRole,
 * BoltsCoating, Notes and Texts tables each get a full read, an upsert by key and a parameterized
 * delete, while only TemplateMapping is cached until ResetCache clears it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.Odbc;
using System.Globalization;

using DSCROOTSCOMLib;

namespace Autodesk.RenreDex.DotNetRoots.DatabaseAccess
{
    /// <summary>
    /// Class handling of access to the AstorCurrentAddIn database
    /// </summary>
    public sealed class AstorCurrentAddIn : DatabaseAccessBasis
    {
        // Work as a singleton class

        /// <summary>
        /// The single and unique instance of this class
        /// </summary>
        private static readonly AstorCurrentAddIn instance;

        // All caching members
        private DataTable TemplateMapping;


        /// <summary>
        /// The type initializer runs once, before Instance is first read, so exactly one object is
        /// built and no lock is needed to create it.
        /// </summary>
        static AstorCurrentAddIn()
        {
            instance = new AstorCurrentAddIn();
        }
        
        // Private constructor
        private AstorCurrentAddIn() 
        {
            // Use the name of the DSN
            connectionString = DataSources.getDBConnectionString(eDSN.kAstorCurrentAddIn);
        }


        /// <summary>
        /// Every caller gets this same object, so the TemplateMapping cache held in it is shared by
        /// all of them.
        /// </summary>
        public static AstorCurrentAddIn Instance
        {
            get { return instance; }
        }

        #region Cached tables

        /// <summary>
        /// Returns the TemplateMapping table either from cache or from database
        /// </summary>
        public DataTable getTemplateMappingTable()
        {
            // The table is read lazily on the first call and then reused. A null field is the
            // signal to read again, which is what ResetCache sets it to.
            if (TemplateMapping == null)
            {
                // The query text comes from the application settings rather than being built here.
                TemplateMapping = ReadTable("TemplateMapping", Properties.Settings.Default._SQL_SELECT_TEMPLATEMAPPING);
            }

            return TemplateMapping;
        }

        /// <summary>
        /// Reads next time a new copy of each table
        /// </summary>
        public override void ResetCache()
        {
            // The base class is reset first so its own cached tables are dropped too. Clearing the
            // field then makes the next getTemplateMappingTable call read a fresh copy.
            base.ResetCache();
            TemplateMapping = null;
        }

        #endregion


        #region Preferred Sizes Table Items

        /// <summary>
        /// Returns a detached copy of the whole PreferredSizesItems table. Callers can edit it in
        /// memory and later hand it to SetPreferredSizesItems, which writes the changed rows back.
        /// </summary>
        public DataTable GetPreferredSizesItems()
        {
            DataTable OItemTable = new DataTable("PreferredSizesItems");
            // Opens a connection of its own from the same DSN call the constructor uses for
            // connectionString, and the using block closes it even if Fill throws.
            using (OdbcConnection ODBCConn = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorCurrentAddIn)))
            {
                string strSelect = string.Format("SELECT * FROM {0}", "PreferredSizesItems");
                OdbcDataAdapter OTableAdapter = new OdbcDataAdapter();
                OTableAdapter.SelectCommand = new OdbcCommand(strSelect, ODBCConn);

                // Create the commands to update the database
                OdbcCommandBuilder CommandBuilder = new OdbcCommandBuilder(OTableAdapter);
                // The OdbcCommandBuilder will automatically add brackets around Access-specific words
                CommandBuilder.QuotePrefix = "[";
                CommandBuilder.QuoteSuffix = "]";

                // The connection is opened explicitly so FillSchema and Fill run on one open
                // connection instead of each opening and closing it.
                ODBCConn.Open();

                // FillSchema comes before Fill so the table gets the source's column types and
                // primary key. DataRowCollection.Find needs that key, and rows merged by Fill are
                // matched on it.
                OTableAdapter.FillSchema(OItemTable, SchemaType.Source);
                OTableAdapter.Fill(OItemTable);
                OTableAdapter.Dispose();

                ODBCConn.Close();
            }

            return OItemTable;

        }

        /// <summary>
        /// Sets all seven columns of a row the caller obtained from NewRow on the items table. The
        /// row is not added here, so the caller must add it to the table before
        /// SetPreferredSizesItems can insert it.
        /// </summary>
        public void CreatePreferredSizesItemsRow(DataRow newRow, int typeID, int categoryID, int profileID, int tableID, string keyValue, int masterTableID, string masterKey)
        {
            newRow["TypeID"] = typeID;
            newRow["CategoryID"] = categoryID;
            newRow["ProfileID"] = profileID;
            newRow["TableID"] = tableID;
            newRow["KeyValue"] = keyValue;
            newRow["MasterTableID"] = masterTableID;
            newRow["MasterKeyValue"] = masterKey;
        }

        /// <summary>
        /// Returns five values in a fixed order: type, category, profile, table and key value. A
        /// Find over a multi-column key compares them position by position with the key columns, so
        /// this order must match the table's key.
        /// </summary>
        public object[] CreateFindParametersPS(int typeID, int categoryID, int profileID, int tableID, string keyValue, int masterTableID, string masterKey)
        {
            object[] findParameters = new object[5];
            findParameters[0] = typeID;
            findParameters[1] = categoryID;
            findParameters[2] = profileID;
            findParameters[3] = tableID;
            findParameters[4] = keyValue;
            return findParameters;
        }

        /// <summary>
        /// Create the search parameters to find keyValue in PreferredSizesItems table
        /// </summary>
        /// <param name="keyValue">keyValue to search for</param>
        public string CreateSearchParametersPS(int typeID, int categoryID, int profileID, int tableID, string keyValue, int masterTableID, string masterKey)
        {
            // Builds a DataTable.Select filter. For example, type 3, category 2, profile 1, table
            // 7, key O'Neil and master key "-" give "TypeID = 3 AND CategoryID = 2 AND ProfileID =
            // 1 AND TableID = 7 AND KeyValue = 'O''Neil'".
            string searchParameters = "TypeID = " + typeID.ToString();
            searchParameters += " AND CategoryID = " + categoryID.ToString();
            searchParameters += " AND ProfileID = " + profileID.ToString();
            searchParameters += " AND TableID = " + tableID.ToString();
            // Doubling each single quote keeps a quote inside the key from ending the string
            // literal in the filter expression.
            string strKeyValue = keyValue.Replace("'", "''");
            searchParameters += " AND KeyValue = '" + strKeyValue + "'";            // Replace single quotes with two single quotes!

            // An empty master key or "-" means the item has no master relation, so the two master
            // columns are left out and do not narrow the match.
            if (masterKey != "" && masterKey != "-")
            {
                searchParameters += " AND MasterTableID = " + masterTableID.ToString();
                searchParameters += " AND MasterKeyValue = '" + masterKey + "'"; 
            }


            return searchParameters;
        }


        /// <summary>
        /// Writes back the changes in a table read by GetPreferredSizesItems. The SELECT on the
        /// same table gives the command builder the schema it needs to generate the insert, update
        /// and delete commands.
        /// </summary>
        public void SetPreferredSizesItems(DataTable newTable)
        {
            using (OdbcConnection ODBCConn = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorCurrentAddIn)))
            {
                string strSelect = string.Format("SELECT * FROM {0}", "PreferredSizesItems");
                OdbcDataAdapter OTableAdapter = new OdbcDataAdapter();

                OTableAdapter.SelectCommand = new OdbcCommand(strSelect, ODBCConn);

                // Create the commands to update the database
                OdbcCommandBuilder CommandBuilder = new OdbcCommandBuilder(OTableAdapter);

                // The OdbcCommandBuilder will automatically add brackets around Access-specific words
                CommandBuilder.QuotePrefix = "[";
                CommandBuilder.QuoteSuffix = "]";

                ODBCConn.Open();

                // Deletions go first, then modifications, then additions, so a row deleted and
                // re-added with the same key is removed before the new one is inserted. Update
                // accepts each row's changes once it has been sent.
                OTableAdapter.Update(newTable.Select(null, null, DataViewRowState.Deleted));
                OTableAdapter.Update(newTable.Select(null, null, DataViewRowState.ModifiedCurrent));
                OTableAdapter.Update(newTable.Select(null, null, DataViewRowState.Added));
                OTableAdapter.Dispose();
                ODBCConn.Close();
            }
        }

        /// <summary>
        /// Builds the same filter as CreateSearchParametersPS but without the key value, so it
        /// matches every item of one type, category, profile and table. A tableID2 of 0 means no
        /// second table.
        /// </summary>
        public string GetPreferredSizesItemsFormat(int typeID, int categoryID, int profileID, int tableID, int masterTableID, string masterKey, int tableID2 = 0)
        {
            string strFormat;

            strFormat = "TypeID = " + typeID.ToString();
            strFormat += " AND CategoryID = " + categoryID.ToString();
            strFormat += " AND ProfileID = " + profileID.ToString();
            if (tableID2 == 0)
            {
                strFormat += " AND TableID = " + tableID.ToString();
            }
            else
            {
                // With tableID 7 and tableID2 9 this adds "AND (TableID = 7 OR TableID = 9)". The
                // parentheses are needed because AND binds tighter than OR, so without them the
                // second table would match regardless of type, category and profile.
                strFormat += " AND (TableID = " + tableID.ToString() + " OR TableID = " + tableID2.ToString() + ")";
            }
            if (masterKey != "" && masterKey != "-")
            {
                strFormat += " AND MasterTableID = " + masterTableID.ToString();
                strFormat += " AND MasterKeyValue = '" + masterKey + "'";
            }

            return strFormat;
        }

        /// <summary>
        /// Index 4 is the position keyValue takes in the array that CreateFindParametersPS builds.
        /// </summary>
        public int GetPreferredSizesItemsKeyColumn()
        {
            return 4;
        }

        /// <summary>
        /// The column name callers use to show an item, matching the KeyValue column filled by
        /// CreatePreferredSizesItemsRow.
        /// </summary>
        public string GetPreferredSizesItemsDisplayName()
        {
            return "KeyValue";
        }

        /// <summary>
        /// Two-step lookup. The type is mapped to a table through PreferredSizesTypesRelations, and
        /// that table is mapped to its GroupByTableID through PreferredSizesGroupBy, using only the
        /// first row at each step. The method returns true only when both steps find a row.
        /// </summary>
        public bool getPreferredSizesGroupByforCategoryTable(int typeID, out int groupByTableID)
        {
            bool result = false;
            // The out value is set before the try, so a false result from a missing row or an
            // exception always leaves it at -1.
            groupByTableID = -1;

            try
            {
                // typeID is an int, so its text holds only digits and a sign and can be appended
                // without quoting.
                string strSelect = "SELECT [TableID] FROM [PreferredSizesTypesRelations] WHERE [TypeID] =" + typeID.ToString();
                DataTable OTempTable = ReadTable("PreferredSizesTypesRelations", strSelect);

                if (OTempTable.Rows.Count > 0)
                {
                    DataRow ORow = OTempTable.Rows[0];
                    int tableID = Convert.ToInt32(ORow["TableID"]);
                    strSelect = "SELECT * FROM [PreferredSizesGroupBy] WHERE [TableID] =" + tableID.ToString();
                    OTempTable = ReadTable("PreferredSizesGroupBy", strSelect);
                    if (OTempTable.Rows.Count > 0)
                    {
                        result = true;
                        ORow = OTempTable.Rows[0];
                        groupByTableID = Convert.ToInt32(ORow["GroupByTableID"]);
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return result;

        }

        /// <summary>
        /// Reverse of the group-by lookup: returns the table whose GroupByTableID equals tableID,
        /// taking the first row if there are several. It returns -1 both when no row matches and
        /// when the query throws.
        /// </summary>
        public int getPreferredSizesGroupByTable(int tableID)
        {
            try
            {
                string strSelect = "SELECT [TableID] FROM [PreferredSizesGroupBy] WHERE [GroupByTableID] =" + tableID.ToString();
                DataTable OTempTable = ReadTable("PreferredSizesGroupBy", strSelect);

                if (OTempTable.Rows.Count > 0)
                {
                    DataRow ORow = OTempTable.Rows[0];
                    return (Convert.ToInt32(ORow["TableID"]));
                }
            }
            catch (Exception)
            {
                return -1;
            }

            return -1;

        }

        /// <summary>
        /// Fills the five descriptive strings of the PreferredSizesTables row with this ID. It
        /// returns false when no row exists or the query throws.
        /// </summary>
        public bool getPreferredSizesTableInfo(int ID, out string tableName, out string databaseName, out string keyColumnName, out string keyColumnType, out string runNameColumn)
        {
            // The outputs are set before the try so that on either failure path the caller sees
            // empty strings rather than partial values.
            tableName = "";
            databaseName = "";
            keyColumnName = "";
            keyColumnType = "";
            runNameColumn = "";

            try
            {
                string strSelect = "SELECT * FROM [PreferredSizesTables] WHERE [ID] =" + ID.ToString();
                DataTable OTempTable = ReadTable("PreferredSizesTables", strSelect);

                if (OTempTable.Rows.Count > 0)
                {
                    DataRow ORow = OTempTable.Rows[0];
                    tableName = ORow["TableName"].ToString();
                    databaseName = ORow["DatabaseName"].ToString();
                    keyColumnName = ORow["KeyColumnName"].ToString();
                    keyColumnType = ORow["KeyColumnType"].ToString();
                    runNameColumn = ORow["RunNameColumnName"].ToString();
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gives the number of categories, or 0 when the read throws, so a loop from 0 to count - 1
        /// over getPreferredSizesCategory does nothing after a failure.
        /// </summary>
        public int getPreferredSizesCategoryCount()
        {
            try
            {
                string strSelect = "SELECT * FROM [PreferredSizesCategories]";
                DataTable OTempTable = ReadTable("PreferredSizesCategories", strSelect);

                return OTempTable.Rows.Count;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads the whole category table again and takes the row at rowNumber. With no ORDER BY,
        /// the row at an index depends on the order the source returns.
        /// </summary>
        public void getPreferredSizesCategory(int rowNumber, out int id, out string runName)
        {
            id = -1;
            runName = "";

            try
            {
                string strSelect = "SELECT * FROM [PreferredSizesCategories]";
                DataTable OTempTable = ReadTable("PreferredSizesCategories", strSelect);

                // An index outside 0..Count-1 throws here. The catch then leaves id at -1 and
                // runName empty.
                DataRow ORow = OTempTable.Rows[rowNumber];

                runName = ORow["RunName"].ToString();
                id = Convert.ToInt32(ORow["ID"]);
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Counts the types assigned to a category. Unlike getPreferredSizesCategoryCount, it
        /// returns -1 rather than 0 when the read throws.
        /// </summary>
        public int getPreferredSizesCategoryAssignmentCount(int categoryID)
        {
            try
            {

                string strSelect = "SELECT [TypeID] FROM [PreferredSizesCategoriesAssignment] WHERE [CategoryID] =" + categoryID.ToString();
                DataTable OTempTable = ReadTable("PreferredSizesCategoriesAssignment", strSelect);

                return OTempTable.Rows.Count;
            }
            catch (Exception)
            {
                return -1;
            }

        }

        /// <summary>
        /// Joins the assignments with PreferredSizesTypes to get each type's run name, sorted by
        /// that name, so rowNumber indexes the alphabetical list. An out-of-range index or a failed
        /// query gives an empty string with typeID -1.
        /// </summary>
        public string getPreferredSizesCategoryAssignment(int categoryID, int rowNumber, out int typeID)
        {
            typeID = -1;

            try
            {

                string strSelect = "SELECT [PreferredSizesCategoriesAssignment.TypeID], [PreferredSizesTypes.RunName] FROM [PreferredSizesCategoriesAssignment],[PreferredSizesTypes] WHERE [PreferredSizesCategoriesAssignment.TypeID]=[PreferredSizesTypes.ID] AND [PreferredSizesCategoriesAssignment.CategoryID] =" + categoryID.ToString() + " ORDER BY [PreferredSizesTypes.RunName]";
                DataTable OTempTable = ReadTable("PreferredSizesCategoriesAssignment", strSelect);

                DataRow ORow = OTempTable.Rows[rowNumber];

                typeID = Convert.ToInt32(ORow["TypeID"]);

                return ORow["RunName"].ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the first table related to the type, or -1 when there is none or the query
        /// throws.
        /// </summary>
        public int getPreferredSizesTypeTable(int typeID)
        {
            int tableID = -1;

            try
            {
                string strSelect = "SELECT [TableID] FROM [PreferredSizesTypesRelations] WHERE [TypeID] =" + typeID.ToString();
                DataTable OTempTable = ReadTable("PreferredSizesTypesRelations", strSelect);

                if(OTempTable.Rows.Count>0)
                {
                    DataRow ORow = OTempTable.Rows[0];
                    tableID = Convert.ToInt32(ORow["TableID"]);
                }

            }
            catch (Exception)
            {
                return tableID;
            }

            return tableID;
        }

        /// <summary>
        /// Returns the first SubTableID recorded for the master table ID, or -1 when there is no
        /// relation or the read fails.
        /// </summary>
        public int getPreferredSizesTableRelationID(int ID)
        {
            int tableID = -1;

            try
            {
                string strSelect = "SELECT [SubTableID] FROM [PreferredSizesTablesRelations] WHERE [MasterTableID] =" + ID.ToString();
                DataTable OTempTable = ReadTable("PreferredSizesTablesRelations", strSelect);

                if (OTempTable.Rows.Count > 0)
                {
                    DataRow ORow = OTempTable.Rows[0];
                    tableID = Convert.ToInt32(ORow["SubTableID"]);
                }

            }
            catch (Exception)
            {
                return tableID;
            }

            return tableID;
        }

        /// <summary>
        /// Returns the first subcategory name recorded for the type. It returns an empty string
        /// both when there is none and when the read fails.
        /// </summary>
        public string getPreferredSizesSubCategoryName(int ID)
        {
            string name = "";

            try
            {
                string strSelect = "SELECT [SubCategoryName] FROM [PreferredSizesTypeSubCategories] WHERE [TypeID] =" + ID.ToString();
                DataTable OTempTable = ReadTable("PreferredSizesTypeSubCategories", strSelect);

                if (OTempTable.Rows.Count > 0)
                {
                    DataRow ORow = OTempTable.Rows[0];
                    name = ORow["SubCategoryName"].ToString();
                }

            }
            catch (Exception)
            {
                return name;
            }

            return name;
        }

        /// <summary>
        /// Returns the ID and RunName of every profile for one country, and gives back those two
        /// column names through the out parameters so callers need not hard-code them. The method
        /// returns null if the read throws.
        /// </summary>
        public DataTable getPreferredSizesProfiles(int countryID, out string ProfileIDCol, out string displayNameCol)
        {
            ProfileIDCol = "ID";
            displayNameCol = "RunName";

            try
            {
                string strSelect = "SELECT [ID], [RunName] FROM [PreferredSizesProfiles] WHERE [Country]=" + countryID.ToString();
                return ReadTable("PreferredSizesProfiles", strSelect);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Lists each country once. With All false, only countries that have at least one profile
        /// whose Selected flag is true are returned.
        /// </summary>
        public DataTable getPreferredSizesProfileCountries(bool All, out string columnName)
        {
            columnName = "Country";

            try
            {
                string strSelect = "SELECT DISTINCT [Country] FROM [PreferredSizesProfiles]";
                if (!All)
                {
                    // Yes is the boolean true literal of the data source's SQL dialect.
                    strSelect += " WHERE [Selected] = Yes";
                }
                return ReadTable("PreferredSizesProfiles", strSelect);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Inserts a profile with the next free ID and returns that ID. The ID is the highest
        /// existing ID plus one, or 1 for an empty table; for example, existing IDs 1, 2 and 5 give
        /// 6.
        /// </summary>
        public int AddPreferredSizesProfile(string name, int countryID)
        {
            using (OdbcConnection ODBCConn = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorCurrentAddIn)))
            {
                string strSelect = string.Format("SELECT * FROM {0}", "PreferredSizesProfiles");
                OdbcDataAdapter OTableAdapter = new OdbcDataAdapter();

                OTableAdapter.SelectCommand = new OdbcCommand(strSelect, ODBCConn);

                // Create the commands to update the database
                OdbcCommandBuilder CommandBuilder = new OdbcCommandBuilder(OTableAdapter);

                // The OdbcCommandBuilder will automatically add brackets around Access-specific words
                CommandBuilder.QuotePrefix = "[";
                CommandBuilder.QuoteSuffix = "]";

                DataTable OTable = new DataTable("PreferredSizesProfiles");
                ODBCConn.Open();

                OTableAdapter.Fill(OTable);

                // Sort the table by ID
                OTable.DefaultView.Sort = "ID ASC";
                // The count is taken from the table, and the sorted view has the same number of
                // rows because the view has no row filter.
                int numrows = OTable.Rows.Count;
                int newID = 0;
                if (numrows > 0)
                {
                    // After the ascending sort, the last row of the view holds the highest ID
                    // whatever order the rows were loaded in.
                    DataRowView lastRow = OTable.DefaultView[numrows-1];
                    newID = Convert.ToInt32(lastRow["ID"]);
                }
                newID++;

                DataRow newRow = OTable.NewRow();
                newRow["ID"] = newID;
                newRow["RunName"] = name;
                newRow["Country"] = countryID;
                // A new profile starts selected, so its country appears in
                // getPreferredSizesProfileCountries(false).
                newRow["Selected"] = true;

                OTable.Rows.Add(newRow);

                // Only the added row carries changes, so Update sends a single insert and leaves
                // the loaded rows alone.
                OTableAdapter.Update(OTable);
                OTableAdapter.Dispose();
                ODBCConn.Close();

                return newID;

            }
        }

        /// <summary>
        /// Copies every item of profile oldID into profile newID, keeping all other columns. The
        /// whole table is loaded with its schema so the new rows are checked against the table's
        /// constraints in memory before anything is sent.
        /// </summary>
        public void DuplicatePreferredSizesProfileItems(int oldID, int newID)
        {
            DataTable OItemTable = new DataTable("PreferredSizesItems");

            using (OdbcConnection ODBCConn = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorCurrentAddIn)))
            {
                string strSelect = string.Format("SELECT * FROM {0}", "PreferredSizesItems");
                OdbcDataAdapter OTableAdapter = new OdbcDataAdapter();
                OTableAdapter.SelectCommand = new OdbcCommand(strSelect, ODBCConn);

                // Create the commands to update the database
                OdbcCommandBuilder CommandBuilder = new OdbcCommandBuilder(OTableAdapter);
                // The OdbcCommandBuilder will automatically add brackets around Access-specific words
                CommandBuilder.QuotePrefix = "[";
                CommandBuilder.QuoteSuffix = "]";

                ODBCConn.Open();

                OTableAdapter.FillSchema(OItemTable, SchemaType.Source);
                OTableAdapter.Fill(OItemTable);

                strSelect = "SELECT * FROM [PreferredSizesItems] WHERE [ProfileID] = " + oldID.ToString();
                // Only the rows of the source profile are read for copying. The full table above
                // is just the target that receives the new rows.
                DataTable OTableToCopy = ReadTable("PreferredSizesItems", strSelect);

                DataRow newRow;

                foreach (DataRow ORow in OTableToCopy.Rows)
                {
                    newRow = OItemTable.NewRow();
                    newRow["TypeID"] = ORow["TypeID"];
                    newRow["CategoryID"] = ORow["CategoryID"];
                    newRow["ProfileID"] = newID;
                    newRow["TableID"] = ORow["TableID"];
                    newRow["KeyValue"] = ORow["KeyValue"];
                    newRow["MasterTableID"] = ORow["MasterTableID"];
                    newRow["MasterKeyValue"] = ORow["MasterKeyValue"];
                    OItemTable.Rows.Add(newRow);
                }

                // Only the added rows are sent, so the loaded rows, which are unchanged, produce
                // no commands. With no items in the old profile, nothing is sent.
                OTableAdapter.Update(OItemTable.Select(null, null, DataViewRowState.Added));
                OTableAdapter.Dispose();
                ODBCConn.Close();
            }
        }

        /// <summary>
        /// Deletes the profile row and then its items. The items are removed only if the profile
        /// delete succeeded, because an exception from ExecuteNonQuery skips that call and is
        /// passed on to the caller.
        /// </summary>
        public void DeleteProfile(int ID)
        {
            using (OdbcConnection ODBCConn = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorCurrentAddIn)))
            {
                string queryString = "DELETE FROM [PreferredSizesProfiles] WHERE ID = " + ID.ToString();
                OdbcDataAdapter OTableAdapter = new OdbcDataAdapter();
                OdbcCommand OCommand = new OdbcCommand(queryString, ODBCConn);

                try
                {
                    ODBCConn.Open();

                    OCommand.ExecuteNonQuery();
                    //Delete the related items from the PreferredSizesItems table
                    DeleteProfileSelectedItems(ID);
                }
                catch (Exception)
                {
                    // A bare throw passes the exception on with its original stack trace.
                    throw;
                }

            }

        }

        /// <summary>
        /// Removes every item of the profile on a separate connection. Any exception from opening
        /// or executing is swallowed, so DeleteProfile cannot tell whether the items were removed.
        /// </summary>
        private void DeleteProfileSelectedItems(int ID)
        {
            using (OdbcConnection ODBCConn = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorCurrentAddIn)))
            {
                string queryString = "DELETE FROM [PreferredSizesItems] WHERE ProfileID = " + ID.ToString();
                OdbcDataAdapter OTableAdapter = new OdbcDataAdapter();
                OdbcCommand OCommand = new OdbcCommand(queryString, ODBCConn);

                try
                {
                    ODBCConn.Open();
                    OCommand.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    return;
                }

            }
        }

        /// <summary>
        /// A fixed value; nothing is read from the database.
        /// </summary>
        public int getPreferredSizesSectionsID()
        {
            return 15;
        }

        /// <summary>
        /// A fixed value; nothing is read from the database.
        /// </summary>
        public int getPreferredSizesSectionClassID()
        {
            return 1;
        }

        /// <summary>
        /// Always returns type ID 21. The out name is looked up from PreferredSizesTypes and stays
        /// empty if no row matches or the query throws, because the empty catch ignores the error.
        /// </summary>
        public int getPreferredSizesSectionGpID(out string name)
        {
            name = "";
            int typeID = 21;

            try
            {
                string strSelect = "SELECT [RunName] FROM [PreferredSizesTypes] WHERE [ID] = " + typeID.ToString();
                DataTable OTempTable = ReadTable("PreferredSizesTypes", strSelect);

                if (OTempTable.Rows.Count > 0)
                {
                    DataRow ORow = OTempTable.Rows[0];
                    name = ORow["RunName"].ToString();
                }
            }
            catch (Exception)
            {
            }

            return typeID;
        }

        /// <summary>
        /// Finds the ID of a table registered under the database name AstorAddIn. It returns 0, not
        /// -1, when no row matches or the read fails.
        /// </summary>
        public int getPreferredSizesTableID(string tableName)
        {
            int tableID = 0;

            try
            {
                // A null name is treated as empty, and single quotes are doubled so a quote in the
                // name cannot end the SQL literal.
                string strTableName = (tableName ?? "").Replace("'", "''");
                string strSelect = "SELECT * FROM [PreferredSizesTables] WHERE [DatabaseName] = 'AstorAddIn' AND  [TableName] = '" + strTableName + "'";
                DataTable OTempTable = ReadTable("PreferredSizesTables", strSelect);

                if (OTempTable.Rows.Count > 0)
                {
                    DataRow ORow = OTempTable.Rows[0];
                    tableID = Convert.ToInt32(ORow["ID"]);
                }
            }
            catch (Exception)
            {
                return tableID;
            }

            return tableID;

        }

        /// <summary>
        /// For each row of filter, takes the value in column index and looks it up in tableName's
        /// key column. Each first match is appended as a (run name, key) row, and rows without a
        /// match are skipped. Any exception, such as a bad name or a value that cannot be parsed,
        /// makes the whole result null.
        /// </summary>
        public DataTable getSelectionForPSList(DataTable filter, int index, string tableName, string keyColumnName, string keyColumnType, string runNameColumn)
        {
            try
            {
                DataTable OTable = new DataTable();

                DataColumn dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.String");
                dc.ColumnName = runNameColumn;
                OTable.Columns.Add(dc);

                dc = new DataColumn();
                // keyColumnType selects the type of the key column. Only "string" and "double" are
                // recognized, and any other text is treated as an integer.
                if (keyColumnType == "string")
                {
                    dc.DataType = System.Type.GetType("System.String");
                }
                else if (keyColumnType == "double")
                {
                    dc.DataType = System.Type.GetType("System.Double");

                }
                else
                {
                    dc.DataType = System.Type.GetType("System.Int32");
                }

                dc.ColumnName = keyColumnName;
                OTable.Columns.Add(dc);
                               
                foreach (DataRow keyRow in filter.Rows)
                {
                    // The value is read as text whatever the filter column's type, and is then
                    // parsed again below according to keyColumnType.
                    string searchValue = keyRow[index].ToString();                    
                    searchValue = searchValue.Replace("'", "''");

                    string strSelect;
                    // All three names go through QuoteName, which puts them in brackets and throws
                    // for empty names or names that contain a bracket.
                    string strColumns = "SELECT " + QuoteName(runNameColumn) + ", " + QuoteName(keyColumnName) + " FROM " + QuoteName(tableName) + " WHERE " + QuoteName(keyColumnName);

                    if (keyColumnType == "string")
                    {
                        strSelect = strColumns + "='" + searchValue + "'";
                    }
                    else if (keyColumnType == "double")
                    {
                        // Parsing and printing with the invariant culture keeps the decimal point
                        // fixed regardless of user locale. For example, "12.50" parses to 12.5 and
                        // is written as =12.5, and the R format writes a double that parses back
                        // to the same value.
                        double numValue = double.Parse(searchValue.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
                        strSelect = strColumns + "=" + numValue.ToString("R", CultureInfo.InvariantCulture) + "";
                    }
                    else
                    {
                        // Integer keys are parsed as long, so text that is not a whole number,
                        // such as "12.5", throws and the method returns null.
                        long numValue = long.Parse(searchValue.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
                        strSelect = strColumns + "=" + numValue.ToString(CultureInfo.InvariantCulture) + "";
                    }
                    DataTable OTempTable = ReadTable(tableName, strSelect);
                    if (OTempTable.Rows.Count > 0)
                    {
                        // The SELECT lists the run name first and the key second, the same order
                        // in which OTable's columns were added, so ItemArray lines up with them.
                        OTable.Rows.Add(OTempTable.Rows[0].ItemArray);
                    }

                }


                return OTable;

            }
            catch (Exception)
            {
                return null;
            }

        }

        #endregion

        #region Astor AddIn Material Table Items

        /// <summary>
        /// Wraps a table or column name in brackets. A bracket inside the name would end the
        /// quoting early, so such names are refused, as are null and empty names.
        /// </summary>
        private static string QuoteName(string name)
        {
            if (string.IsNullOrEmpty(name) || name.IndexOf('[') >= 0 || name.IndexOf(']') >= 0)
            {
                throw new ArgumentException("Invalid name", "name");
            }
            return "[" + name + "]";
        }
                
        /// <summary>
        /// Reads a whole table with its schema, or returns null if anything fails. The table name
        /// goes into the SELECT without quoting, and in this class it is only ever called with
        /// fixed literal names.
        /// </summary>
        private DataTable GetTable(string tablename)
        {

            try
            {
                DataTable OTable = new DataTable(tablename);
                using (OdbcConnection ODBCConn = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorCurrentAddIn)))
                {
                    string strSelect = string.Format("SELECT * FROM {0}", tablename);
                    OdbcDataAdapter OTableAdapter = new OdbcDataAdapter();
                    OTableAdapter.SelectCommand = new OdbcCommand(strSelect, ODBCConn);

                    OdbcCommandBuilder CommandBuilder = new OdbcCommandBuilder(OTableAdapter);
                    CommandBuilder.QuotePrefix = "[";
                    CommandBuilder.QuoteSuffix = "]";

                    ODBCConn.Open();

                    OTableAdapter.FillSchema(OTable, SchemaType.Source);
                    OTableAdapter.Fill(OTable);
                    OTableAdapter.Dispose();

                    ODBCConn.Close();
                }

                return OTable;
            }
            catch
            {
                return null;
            }
        }

        public DataTable GetMaterialTable()
        {
            return GetTable("Material");
        }

        /// <summary>
        /// Upserts one material by Key. The table is loaded, the first row with that key is
        /// changed, or a new row is added if there is none, and the changes are sent back. An empty
        /// Fy, Fu, E or weight leaves that column as it was, or unset on a new row.
        /// </summary>
        public void ModifyMaterialTable(string key, string name, int group, string weight, string hatch, string author, string drawing, string Fy, string Fu, string E)
        {
            try
            {
                using (OdbcConnection ODBCConn = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorCurrentAddIn)))
                {
                    DataTable OTable = new DataTable("Material");
                    string strSelect = string.Format("SELECT * FROM {0}", "Material");
                    OdbcDataAdapter OTableAdapter = new OdbcDataAdapter();
                    OTableAdapter.SelectCommand = new OdbcCommand(strSelect, ODBCConn);

                    OdbcCommandBuilder CommandBuilder = new OdbcCommandBuilder(OTableAdapter);
                    CommandBuilder.QuotePrefix = "[";
                    CommandBuilder.QuoteSuffix = "]";

                    ODBCConn.Open();

                    OTableAdapter.FillSchema(OTable, SchemaType.Source);
                    OTableAdapter.Fill(OTable);

                    string strFilter = "Key = '" + key + "'";
                    DataRow[] dr = OTable.Select(strFilter);
                    if (dr.Length > 0)
                    {
                        DataRow row = dr[0];                        
                        row["RunName"] = name;

                        row["Group"] = group;
                        row["HatchPattern"] = hatch;
                        row["OwnerText"] = author;
                        row["Drawing"] = drawing;
                        // An empty string means "keep the current value" for these four columns,
                        // unlike name, hatch, author and drawing, which are always overwritten.
                        if (Fy != "") row["Fy"] = Fy;
                        if (Fu != "") row["Fu"] = Fu;
                        if (E != "") row["E"] = E;
                        if (weight != "") row["weight"] = weight;
                    }
                    else
                    {
                        DataRow newRow = OTable.NewRow();
                        newRow["Key"] = key;
                        newRow["RunName"] = name;

                        newRow["Group"] = group;
                        newRow["HatchPattern"] = hatch;
                        newRow["OwnerText"] = author;
                        newRow["Drawing"] = drawing;
                        if (Fy != "") newRow["Fy"] = Fy;
                        if (Fu != "") newRow["Fu"] = Fu;
                        if (E != "") newRow["E"] = E;
                        if (weight != "") newRow["weight"] = weight;
                        OTable.Rows.Add(newRow);
                    }

                    // The same order is used as for the preferred-size items: deleted rows first,
                    // then modified rows, then added rows. Only the one changed or added row
                    // actually produces a command.
                    OTableAdapter.Update(OTable.Select(null, null, DataViewRowState.Deleted));
                    OTableAdapter.Update(OTable.Select(null, null, DataViewRowState.ModifiedCurrent));
                    OTableAdapter.Update(OTable.Select(null, null, DataViewRowState.Added));
                    OTableAdapter.Dispose();
                    ODBCConn.Close();
                }
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace, so the caller sees the ODBC error
                // unchanged.
                throw;
            }

            return;
        }

        public void DeleteFromMaterialTable(string key)
        {
            try
            {
                using (OdbcConnection ODBCConn = new OdbcConnection(connectionString))
                {
                    ODBCConn.Open();

                    string strSQL = "DELETE FROM [Material] WHERE [Key] = ?";
                    OdbcCommand OCommand = new OdbcCommand(strSQL, ODBCConn);
                    // A null key is sent as an empty string, so the command then matches only rows
                    // whose key is empty.
                    OCommand.Parameters.AddWithValue("@Key", key ?? "");
                    OCommand.ExecuteNonQuery();
                    ODBCConn.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }

            return;
        }
	
        #endregion

        #region Astor AddIn Coating Table Items

        public DataTable GetCoatingTable()
        {
            return GetTable("Coating");
        }

        /// <summary>
        /// Upserts one coating by Key. RunName, OwnerText and Drawing are always overwritten, with
        /// no rule for keeping the current value.
        /// </summary>
        public void ModifyCoatingTable(string key, string name, string author, string drawing)
        {
            try
            {
                using (OdbcConnection ODBCConn = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorCurrentAddIn)))
                {
                    DataTable OTable = new DataTable("Coating");
                    string strSelect = string.Format("SELECT * FROM {0}", "Coating");
                    OdbcDataAdapter OTableAdapter = new OdbcDataAdapter();
                    OTableAdapter.SelectCommand = new OdbcCommand(strSelect, ODBCConn);

                    OdbcCommandBuilder CommandBuilder = new OdbcCommandBuilder(OTableAdapter);
                    CommandBuilder.QuotePrefix = "[";
                    CommandBuilder.QuoteSuffix = "]";

                    ODBCConn.Open();

                    OTableAdapter.FillSchema(OTable, SchemaType.Source);
                    OTableAdapter.Fill(OTable);

                    string strFilter = "Key = '" + key + "'";
                    DataRow[] dr = OTable.Select(strFilter);
                    if (dr.Length > 0)
                    {
                        DataRow row = dr[0];
                        row["RunName"] = name;
                        row["OwnerText"] = author;
                        row["Drawing"] = drawing;
                    }
                    else
                    {
                        DataRow newRow = OTable.NewRow();
                        newRow["Key"] = key;
                        newRow["RunName"] = name;
                        newRow["OwnerText"] = author;
                        newRow["Drawing"] = drawing;
                        OTable.Rows.Add(newRow);
                    }

                    OTableAdapter.Update(OTable.Select(null, null, DataViewRowState.Deleted));
                    OTableAdapter.Update(OTable.Select(null, null, DataViewRowState.ModifiedCurrent));
                    OTableAdapter.Update(OTable.Select(null, null, DataViewRowState.Added));
                    OTableAdapter.Dispose();
                    ODBCConn.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }

            return;
        }

        /// <summary>
        /// Deletes a coating by key with a positional parameter, and treats a null key as empty.
        /// </summary>
        public void DeleteFromCoatingTable(string key)
        {
            try
            {
                using (OdbcConnection ODBCConn = new OdbcConnection(connectionString))
                {
                    ODBCConn.Open();

                    string strSQL = "DELETE FROM [Coating] WHERE [Key] = ?";
                    OdbcCommand OCommand = new OdbcCommand(strSQL, ODBCConn);
                    OCommand.Parameters.AddWithValue("@Key", key ?? "");
                    OCommand.ExecuteNonQuery();
                    ODBCConn.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }

            return;
        }

        #endregion

        #region Astor AddIn ModelRole Table Items

        public DataTable GetModelRoleTable()
        {
            return GetTable("ModelRole");
        }

        /// <summary>
        /// Upserts one model role by Key. The group argument is stored in the ObjectGroup column.
        /// </summary>
        public void ModifyModelRoleTable(string key, string name, string author, int group)
        {
            try
            {
                using (OdbcConnection ODBCConn = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorCurrentAddIn)))
                {
                    DataTable OTable = new DataTable("ModelRole");
                    string strSelect = string.Format("SELECT * FROM {0}", "ModelRole");
                    OdbcDataAdapter OTableAdapter = new OdbcDataAdapter();
                    OTableAdapter.SelectCommand = new OdbcCommand(strSelect, ODBCConn);

                    OdbcCommandBuilder CommandBuilder = new OdbcCommandBuilder(OTableAdapter);
                    CommandBuilder.QuotePrefix = "[";
                    CommandBuilder.QuoteSuffix = "]";

                    ODBCConn.Open();

                    OTableAdapter.FillSchema(OTable, SchemaType.Source);
                    OTableAdapter.Fill(OTable);

                    string strFilter = "Key = '" + key + "'";
                    DataRow[] dr = OTable.Select(strFilter);
                    if (dr.Length > 0)
                    {
                        DataRow row = dr[0];
                        row["RunName"] = name;
                        row["OwnerText"] = author;
                        row["ObjectGroup"] = group;
                    }
                    else
                    {
                        DataRow newRow = OTable.NewRow();
                        newRow["Key"] = key;
                        newRow["RunName"] = name;
                        newRow["OwnerText"] = author;
                        newRow["ObjectGroup"] = group;
                        OTable.Rows.Add(newRow);
                    }

                    OTableAdapter.Update(OTable.Select(null, null, DataViewRowState.Deleted));
                    OTableAdapter.Update(OTable.Select(null, null, DataViewRowState.ModifiedCurrent));
                    OTableAdapter.Update(OTable.Select(null, null, DataViewRowState.Added));
                    OTableAdapter.Dispose();
                    ODBCConn.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }

            return;
        }

        /// <summary>
        /// Deletes a model role by key with a positional parameter, and treats a null key as empty.
        /// </summary>
        public void DeleteFromModelRoleTable(string key)
        {
            try
            {
                using (OdbcConnection ODBCConn = new OdbcConnection(connectionString))
                {
                    ODBCConn.Open();

                    string strSQL = "DELETE FROM [ModelRole] WHERE [Key] = ?";
                    OdbcCommand OCommand = new OdbcCommand(strSQL, ODBCConn);
                    OCommand.Parameters.AddWithValue("@Key", key ?? "");
                    OCommand.ExecuteNonQuery();
                    ODBCConn.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }

            return;
        }
	
        #endregion

        #region Astor AddIn BoltsCoating Table Items
        public DataTable GetBoltsCoatingTable()
        {
            return GetTable("BoltsCoating");
        }

        /// <summary>
        /// Upserts one bolts coating by Key, always overwriting RunName and OwnerText.
        /// </summary>
        public void ModifyBoltsCoatingTable(string key, string name, string author)
        {
            try
            {
                using (OdbcConnection ODBCConn = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorCurrentAddIn)))
                {
                    DataTable OTable = new DataTable("BoltsCoating");
                    string strSelect = string.Format("SELECT * FROM {0}", "BoltsCoating");
                    OdbcDataAdapter OTableAdapter = new OdbcDataAdapter();
                    OTableAdapter.SelectCommand = new OdbcCommand(strSelect, ODBCConn);

                    OdbcCommandBuilder CommandBuilder = new OdbcCommandBuilder(OTableAdapter);
                    CommandBuilder.QuotePrefix = "[";
                    CommandBuilder.QuoteSuffix = "]";

                    ODBCConn.Open();

                    OTableAdapter.FillSchema(OTable, SchemaType.Source);
                    OTableAdapter.Fill(OTable);

                    string strFilter = "Key = '" + key + "'";
                    DataRow[] dr = OTable.Select(strFilter);
                    if (dr.Length > 0)
                    {
                        DataRow row = dr[0];
                        row["RunName"] = name;
                        row["OwnerText"] = author;
                    }
                    else
                    {
                        DataRow newRow = OTable.NewRow();
                        newRow["Key"] = key;
                        newRow["RunName"] = name;
                        newRow["OwnerText"] = author;
                        OTable.Rows.Add(newRow);
                    }

                    OTableAdapter.Update(OTable.Select(null, null, DataViewRowState.Deleted));
                    OTableAdapter.Update(OTable.Select(null, null, DataViewRowState.ModifiedCurrent));
                    OTableAdapter.Update(OTable.Select(null, null, DataViewRowState.Added));
                    OTableAdapter.Dispose();
                    ODBCConn.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }

            return;
        }

        /// <summary>
        /// Deletes a bolts coating by key with a positional parameter, and treats a null key as
        /// empty.
        /// </summary>
        public void DeleteFromBoltsCoatingTable(string key)
        {
            try
            {
                using (OdbcConnection ODBCConn = new OdbcConnection(connectionString))
                {
                    ODBCConn.Open();

                    string strSQL = "DELETE FROM [BoltsCoating] WHERE [Key] = ?";
                    OdbcCommand OCommand = new OdbcCommand(strSQL, ODBCConn);
                    OCommand.Parameters.AddWithValue("@Key", key ?? "");
                    OCommand.ExecuteNonQuery();
                    ODBCConn.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }

            return;
        }
	
        #endregion

        #region Astor AddIn Notes Table Items
        public DataTable GetNotesTable()
        {
            return GetTable("Notes");
        }

        /// <summary>
        /// Upserts one note by Key, always overwriting its Description.
        /// </summary>
        public void ModifyNotesTable(string key, string descr)
        {
            try
            {
                using (OdbcConnection ODBCConn = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorCurrentAddIn)))
                {
                    DataTable OTable = new DataTable("Notes");
                    string strSelect = string.Format("SELECT * FROM {0}", "Notes");
                    OdbcDataAdapter OTableAdapter = new OdbcDataAdapter();
                    OTableAdapter.SelectCommand = new OdbcCommand(strSelect, ODBCConn);

                    OdbcCommandBuilder CommandBuilder = new OdbcCommandBuilder(OTableAdapter);
                    CommandBuilder.QuotePrefix = "[";
                    CommandBuilder.QuoteSuffix = "]";

                    ODBCConn.Open();

                    OTableAdapter.FillSchema(OTable, SchemaType.Source);
                    OTableAdapter.Fill(OTable);

                    string strFilter = "Key = '" + key + "'";
                    DataRow[] dr = OTable.Select(strFilter);
                    if (dr.Length > 0)
                    {
                        DataRow row = dr[0];
                        row["Description"] = descr;
                    }
                    else
                    {
                        DataRow newRow = OTable.NewRow();
                        newRow["Key"] = key;
                        newRow["Description"] = descr;
                        OTable.Rows.Add(newRow);
                    }

                    OTableAdapter.Update(OTable.Select(null, null, DataViewRowState.Deleted));
                    OTableAdapter.Update(OTable.Select(null, null, DataViewRowState.ModifiedCurrent));
                    OTableAdapter.Update(OTable.Select(null, null, DataViewRowState.Added));
                    OTableAdapter.Dispose();
                    ODBCConn.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }

            return;
        }

        /// <summary>
        /// Deletes a note by key with a positional parameter, and treats a null key as empty.
        /// </summary>
        public void DeleteFromNotesTable(string key)
        {
            try
            {
                using (OdbcConnection ODBCConn = new OdbcConnection(connectionString))
                {
                    ODBCConn.Open();

                    string strSQL = "DELETE FROM [Notes] WHERE [Key] = ?";
                    OdbcCommand OCommand = new OdbcCommand(strSQL, ODBCConn);
                    OCommand.Parameters.AddWithValue("@Key", key ?? "");
                    OCommand.ExecuteNonQuery();
                    ODBCConn.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }

            return;
        }
	
        #endregion

        #region Astor AddIn Texts Table Items

        public DataTable GetTextsTable()
        {
            return GetTable("Texts");
        }

        /// <summary>
        /// Upserts one text keyed by the Short column, replacing its Long value or adding a new
        /// (Short, Long) row.
        /// </summary>
        public void ModifyTextsTable(string sShort, string sLong)
        {
            try
            {
                using (OdbcConnection ODBCConn = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorCurrentAddIn)))
                {
                    DataTable OTable = new DataTable("Texts");
                    string strSelect = string.Format("SELECT * FROM {0}", "Texts");
                    OdbcDataAdapter OTableAdapter = new OdbcDataAdapter();
                    OTableAdapter.SelectCommand = new OdbcCommand(strSelect, ODBCConn);

                    OdbcCommandBuilder CommandBuilder = new OdbcCommandBuilder(OTableAdapter);
                    CommandBuilder.QuotePrefix = "[";
                    CommandBuilder.QuoteSuffix = "]";

                    ODBCConn.Open();

                    OTableAdapter.FillSchema(OTable, SchemaType.Source);
                    OTableAdapter.Fill(OTable);

                    string strFilter = "Short = '" + sShort + "'";
                    DataRow[] dr = OTable.Select(strFilter);
                    if (dr.Length > 0)
                    {
                        DataRow row = dr[0];
                        row["Long"] = sLong;
                    }
                    else
                    {
                        DataRow newRow = OTable.NewRow();
                        newRow["Short"] = sShort;
                        newRow["Long"] = sLong;
                        OTable.Rows.Add(newRow);
                    }

                    OTableAdapter.Update(OTable.Select(null, null, DataViewRowState.Deleted));
                    OTableAdapter.Update(OTable.Select(null, null, DataViewRowState.ModifiedCurrent));
                    OTableAdapter.Update(OTable.Select(null, null, DataViewRowState.Added));
                    OTableAdapter.Dispose();
                    ODBCConn.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }

            return;
        }

        /// <summary>
        /// The key is matched against the Short column, which is how ModifyTextsTable identifies a
        /// text.
        /// </summary>
        public void DeleteFromTextsTable(string key)
        {
            try
            {
                using (OdbcConnection ODBCConn = new OdbcConnection(connectionString))
                {
                    ODBCConn.Open();

                    string strSQL = "DELETE FROM [Texts] WHERE [Short] = ?";
                    OdbcCommand OCommand = new OdbcCommand(strSQL, ODBCConn);
                    OCommand.Parameters.AddWithValue("@Short", key ?? "");
                    OCommand.ExecuteNonQuery();
                    ODBCConn.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }

            return;
        }


        #endregion
    }
}
