/*
 * Reads and writes the Sets, AnchorsDefinition, AnchorsHoleDefinition and SetNutsBolts tables of
 * the AstorBase ODBC source as DataTables. The save methods build an OdbcDataAdapter over a SELECT
 * * of one table and let an OdbcCommandBuilder derive its change commands. They then push the
 * caller's pending deletes, edits and inserts, in that order. The lookup methods run one query per
 * input row through ReadTable, passing text values through QuoteSqlText, and copy the results into
 * tables whose schema is loaded from the source. Set parameters move between a small in-memory
 * table and six positional argument slots: CreateSetParameterTable builds the table and
 * GetSetParameterTable unpacks it.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using DSCROOTSCOMLib;
using Autodesk.RenreDex.DotNetRoots.Units;
using ADSK = Autodesk.RenreDex;
using ADNR = Autodesk.RenreDex.DotNetRoots;


namespace Autodesk.RenreDex.DotNetRoots.DatabaseAccess
{
    public sealed partial class AstorBase : DatabaseAccessBasis
    {
        /// <summary>
        /// Writes the pending changes of an AnchorsDefinition table back to the database. The
        /// caller's table must carry the row states produced by editing a table filled from
        /// AnchorsDefinition, because only rows marked Deleted, Modified or Added are sent.
        /// Unchanged rows cause no database traffic.
        /// </summary>
        public void SaveAnchorsDefinitionTable(DataTable newTable)
        {
            using (OdbcConnection myConnection = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
            {
                try
                {
                    // The command builder derives its INSERT, UPDATE and DELETE statements from
                    // this SELECT, so the statement must cover the whole table. The source table
                    // needs a primary key for UPDATE and DELETE commands to be generated.
                    String sql = String.Format("SELECT * FROM {0}", "AnchorsDefinition");
                    OdbcDataAdapter myDA = new OdbcDataAdapter();
                    myDA.SelectCommand = new OdbcCommand(sql, myConnection);

                    // The builder registers with the adapter and supplies its change commands when
                    // Update runs. It only has to stay reachable until the Update calls below.
                    OdbcCommandBuilder mycbr = new OdbcCommandBuilder(myDA);
                    /// Necessary for Access-DB
                    mycbr.QuotePrefix = "[";
                    mycbr.QuoteSuffix = "]";
                    // Opening the connection explicitly keeps a single connection open across the
                    // three Update batches, so the adapter does not open and close it for each
                    // batch.
                    myConnection.Open();
                    // Deletes are sent first and inserts last, so a key removed in this save is
                    // gone from the database before a row reusing that key is inserted. Each
                    // Update call accepts the changes of the rows it sends, which clears their
                    // pending state.
                    myDA.Update(newTable.Select(null, null, DataViewRowState.Deleted));
                    myDA.Update(newTable.Select(null, null, DataViewRowState.ModifiedCurrent));
                    myDA.Update(newTable.Select(null, null, DataViewRowState.Added));
                    myDA.Dispose();
                    myConnection.Close();
                }
                catch (System.Exception)
                {
                    // The bare throw rethrows with the original stack trace; the using block still
                    // disposes the connection on the way out.
                    throw;
                }
            }

        }


        /// <summary>
        /// Returns the Key and RunName columns of every set and tells the caller, through the out
        /// parameters, which column is the key and which is for display. Any failure while reading
        /// yields null instead of an exception, so callers must check for null.
        /// </summary>
        public DataTable getSetsNames(out String keyColName, out String displayColName)
        {
            keyColName = "Key";
            displayColName = "RunName";
            try
            {
                String SqlQueryString = "SELECT [Key], [RunName] FROM [" + "Sets" + "]";
                // The table name is passed to ReadTable alongside the query; the returned table's
                // rows come straight from this SELECT.
                return ReadTable("Sets", SqlQueryString);
            }

            catch (System.Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Loads the entire Sets table together with its source schema. FillSchema runs before Fill
        /// so that column types and the primary key come from the database, which lets the result
        /// be edited and later passed to SaveSetsTable or searched with DataRowCollection.Find.
        /// </summary>
        public DataTable GetSetsTable()
        {
            DataTable myTable = new DataTable("Sets");/// The table "Sets"            
            using (OdbcConnection myConnection = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
            {
                String sql = String.Format("SELECT * FROM {0}", "Sets");
                OdbcDataAdapter myDA = new OdbcDataAdapter();
                myDA.SelectCommand = new OdbcCommand(sql, myConnection);

                OdbcCommandBuilder mycbr = new OdbcCommandBuilder(myDA);
                /// Necessary for Access-DB
                mycbr.QuotePrefix = "[";
                mycbr.QuoteSuffix = "]";
                myConnection.Open();
                myDA.FillSchema(myTable, SchemaType.Source);
                myDA.Fill(myTable);
                myDA.Dispose();
                myConnection.Close();
            }
            return myTable;
        }

        /// <summary>
        /// Collects the Sets rows named in the SetName column of the given table. It returns null
        /// when the input has no rows, and otherwise a table that may be empty when none of the
        /// names match.
        /// </summary>
        public DataTable GetSetsRows(DataTable tbAncNames)
        {
            if (tbAncNames.Rows.Count > 0)
            {
                DataTable myTable = new DataTable("Sets");/// The table "Sets"
                String sql;
                using (OdbcConnection myConnection = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
                {
                    sql = String.Format("SELECT * FROM {0}", "Sets");
                    OdbcDataAdapter myDA = new OdbcDataAdapter();
                    myDA.SelectCommand = new OdbcCommand(sql, myConnection);

                    OdbcCommandBuilder mycbr = new OdbcCommandBuilder(myDA);
                    /// Necessary for Access-DB
                    mycbr.QuotePrefix = "[";
                    mycbr.QuoteSuffix = "]";
                    myConnection.Open();
                    // Only the schema is loaded here, not the data. This gives an empty table with
                    // the source's columns and primary key, into which the matching rows are
                    // copied below.
                    myDA.FillSchema(myTable, SchemaType.Source);
                    myDA.Dispose();
                    myConnection.Close();
                }
                foreach (DataRow tableRow in tbAncNames.Rows)
                {
                    // The SELECT * column order matches the schema loaded above, which is what
                    // lets ItemArray be copied position for position.
                    sql = "SELECT * FROM [" + "Sets" + "] WHERE [Key] = '" + QuoteSqlText(tableRow["SetName"].ToString()) + "'";
                    DataTable matTable = ReadTable("Sets", sql);
                    foreach (DataRow matRow in matTable.Rows)
                    {
                        try
                        {
                            // When FillSchema picked up a primary key, adding a second copy of the
                            // same Key raises a constraint exception, which the empty catch
                            // discards. For example, input names A, B, A produce two rows.
                            DataRow newmatRow = myTable.NewRow();
                            newmatRow.ItemArray = matRow.ItemArray;
                            myTable.Rows.Add(newmatRow);
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }
                return myTable;
            }
            return null;
        }

        /// <summary>
        /// Works like GetSetsRows, but reads set keys from the Set column of a bolts table instead
        /// of SetName. It returns null for an empty input table.
        /// </summary>
        public DataTable GetBoltSetsRows(DataTable tbBolts)
        {
            if (tbBolts.Rows.Count > 0)
            {
                DataTable myTable = new DataTable("Sets");/// The access to table "Sets"
                String sql;
                using (OdbcConnection myConnection = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
                {
                    sql = String.Format("SELECT * FROM {0}", "Sets");
                    OdbcDataAdapter myDA = new OdbcDataAdapter();
                    myDA.SelectCommand = new OdbcCommand(sql, myConnection);

                    OdbcCommandBuilder mycbr = new OdbcCommandBuilder(myDA);
                    /// Necessary for Access-DB
                    mycbr.QuotePrefix = "[";
                    mycbr.QuoteSuffix = "]";
                    myConnection.Open();
                    myDA.FillSchema(myTable, SchemaType.Source);
                    myDA.Dispose();
                    myConnection.Close();
                }
                foreach (DataRow tableRow in tbBolts.Rows)
                {                   
                    sql = "SELECT * FROM [" + "Sets" + "] WHERE [Key] = '" + QuoteSqlText(tableRow["Set"].ToString()) + "'";
                    DataTable matTable = ReadTable("Sets", sql);
                    foreach (DataRow matRow in matTable.Rows)
                    {
                        try
                        {
                            DataRow newmatRow = myTable.NewRow();
                            newmatRow.ItemArray = matRow.ItemArray;
                            myTable.Rows.Add(newmatRow);
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }
                return myTable;
            }
            return null;
        }


        /// <summary>
        /// Fills a caller-created Sets row, using the key as both Key and RunName. The row is not
        /// added to any table here, so the caller still has to add it before saving.
        /// </summary>
        public void CreateSetsRow(DataRow newRow, string key, String author)
        {
            newRow["Key"] = key;
            newRow["RunName"] = key;
            newRow["OwnerText"] = author;
        }

        /// <summary>
        /// Builds a two-column Key/RunName table listing each distinct set that is referenced by
        /// the filter rows and exists in the database. isAnchor selects which column of the filter
        /// holds the set key: SetName for anchors, Set otherwise. A null filter gives an empty
        /// table with both columns; any exception gives null.
        /// </summary>
        public DataTable GetFilteredSets(DataTable filter, Boolean isAnchor)
        {
            String keyCol = "Key";
            String runCol = "RunName";

            try
            {
                DataTable newTable = new DataTable();
                DataColumn column;

                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = keyCol;
                newTable.Columns.Add(column);

                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = runCol;
                newTable.Columns.Add(column);

                String colName;
                if (isAnchor)
                    colName = "SetName";
                else
                    colName = "Set";

                if (filter != null)
                {
                    foreach (DataRow row in filter.Rows)
                    {
                        String Name = row[colName].ToString();
                        String SqlQueryString = "SELECT [Key], [RunName] FROM [" + "Sets" + "] WHERE [Key] = '" + QuoteSqlText(Name) + "'";
                        DataTable myTable = ReadTable("Sets", SqlQueryString);
                        // Names that have no row in Sets are skipped. Only the first returned row
                        // is used.
                        if (myTable.Rows.Count > 0)
                        {
                            // DataTable.Select expressions also escape a quote by doubling it, so
                            // the same helper prepares the name for this in-memory search.
                            String searchString = "Key = '" + QuoteSqlText(Name) + "'";
                            DataRow[] result = newTable.Select(searchString);
                            // This check keeps the output unique even when several filter rows
                            // reference the same set. For example, filter keys A, A, B produce
                            // rows A and B.
                            if (result.Length == 0)
                            {
                                // This works because the query selects exactly Key then RunName,
                                // matching the column order of newTable.
                                newTable.Rows.Add(myTable.Rows[0].ItemArray);
                            }
                        }
                    }
                }

                return newTable;
            }

            catch (System.Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Wraps the key as the single-value array that DataRowCollection.Find expects for a table
        /// whose primary key is the one Key column.
        /// </summary>
        public object[] CreateFindParameters4Sets(string key)
        {
            object[] FindParams = new object[1];
            FindParams[0] = key;
            return FindParams;
        }

        /// <summary>
        /// Builds a DataTable.Select filter on Key. For example, M12 gives Key = 'M12'.
        /// </summary>
        public string CreateSearchParameters4Sets(string key)
        {
            string SearchString = "Key = '" + key + "'";
            return SearchString;
        }

        /// <summary>
        /// Saves a Sets table's pending changes with the same delete, modify, add order as
        /// SaveAnchorsDefinitionTable. Unlike that method, it does not wrap the work in a try
        /// block, so exceptions propagate directly.
        /// </summary>
        public void SaveSetsTable(DataTable newTable)
        {
            using (OdbcConnection myConnection = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
            {
                String sql = String.Format("SELECT * FROM {0}", "Sets");
                OdbcDataAdapter myDA = new OdbcDataAdapter();
                myDA.SelectCommand = new OdbcCommand(sql, myConnection);

                OdbcCommandBuilder mycbr = new OdbcCommandBuilder(myDA);
                /// Necessary for Access-DB
                mycbr.QuotePrefix = "[";
                mycbr.QuoteSuffix = "]";
                myConnection.Open();
                myDA.Update(newTable.Select(null, null, DataViewRowState.Deleted));
                myDA.Update(newTable.Select(null, null, DataViewRowState.ModifiedCurrent));
                myDA.Update(newTable.Select(null, null, DataViewRowState.Added));
                myDA.Dispose();
                myConnection.Close();
            }
        }


        /// <summary>
        /// Turns up to six positional item descriptions into a table with the columns WN, Type,
        /// Diameter, DiameterReal, Grade and Position. numItems decides how many slots are read: 0
        /// or less reads none, and anything above 6 reads all six. Each slot is looked up in
        /// SetNutsBolts by standard, diameter and material. A slot with no match is left out, so
        /// the table can have fewer rows than numItems while later slots keep their own positions.
        /// </summary>
        public DataTable CreateSetParameterTable(int numItems,
            string din1, double diam1, string mat1, int pos1,
            string din2, double diam2, string mat2, int pos2,
            string din3, double diam3, string mat3, int pos3,
            string din4, double diam4, string mat4, int pos4,
            string din5, double diam5, string mat5, int pos5,
            string din6, double diam6, string mat6, int pos6,
            Autodesk.RenreDex.DotNetRoots.Units.UnitsSet unitSet)
        {
            DataTable table = new DataTable();
            DataColumn column;

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "WN";
            table.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Type";
            table.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Diameter";
            table.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "DiameterReal";
            table.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Grade";
            table.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "Position";
            table.Columns.Add(column);

            // Each numbered block below repeats this lookup for the next slot; a change to one
            // block generally has to be made in all six.
            if (numItems > 0)
            {
                // The diameter is written with the invariant culture so the SQL literal always
                // uses a decimal point. For example, 12.5 becomes 12.5 rather than 12,5 under a
                // comma locale.
                string SqlQueryString = "SELECT [Type] FROM [" + "SetNutsBolts" + "] WHERE [Standard] = '" + QuoteSqlText(din1) + "' AND [Diameter] = " + diam1.ToString(System.Globalization.CultureInfo.InvariantCulture) + " AND [Material] = '" + QuoteSqlText(mat1) + "'";
                DataTable myTable = ReadTable("SetNutsBolts", SqlQueryString);
                if (myTable.Rows.Count > 0)
                {
                    DataRow myRow = myTable.Rows[0];
                    // Only the first matching row is used, and its numeric Type becomes the WN
                    // text through getWashersOrNutName.
                    int type = Convert.ToInt32(myRow["Type"]);
                    DataRow newRow = table.NewRow();

                    newRow["WN"] = getWashersOrNutName(type);
                    newRow["Type"] = din1;
                    // Diameter holds formatted display text from the distance unit, while
                    // DiameterReal keeps the raw double. Code that reads the table back uses
                    // DiameterReal.
                    newRow["Diameter"] = unitSet.GetUnit(Autodesk.RenreDex.DotNetRoots.Units.Unit.eUnitType.kDistance).GetDisplayString(diam1, false, false, false, false, ' ');
                    newRow["DiameterReal"] = diam1;
                    newRow["Grade"] = mat1;
                    newRow["Position"] = pos1;
                    table.Rows.Add(newRow);
                }
            }

            if (numItems > 1)
            {
                String SqlQueryString = "SELECT [Type] FROM [" + "SetNutsBolts" + "] WHERE [Standard] = '" + QuoteSqlText(din2) + "' AND [Diameter] = " + diam2.ToString(System.Globalization.CultureInfo.InvariantCulture) + " AND [Material] = '" + QuoteSqlText(mat2) + "'";
                DataTable myTable = ReadTable("SetNutsBolts", SqlQueryString);
                if (myTable.Rows.Count > 0)
                {
                    DataRow myRow = myTable.Rows[0];
                    int type = Convert.ToInt32(myRow["Type"]);
                    DataRow newRow = table.NewRow();
                    newRow["WN"] = getWashersOrNutName(type);
                    newRow["Type"] = din2;
                    newRow["Diameter"] = unitSet.GetUnit(Autodesk.RenreDex.DotNetRoots.Units.Unit.eUnitType.kDistance).GetDisplayString(diam2, false, false, false, false, ' ');
                    newRow["DiameterReal"] = diam2;
                    newRow["Grade"] = mat2;
                    newRow["Position"] = pos2;
                    table.Rows.Add(newRow);
                }
            }

            if (numItems > 2)
            {
                String SqlQueryString = "SELECT [Type] FROM [" + "SetNutsBolts" + "] WHERE [Standard] = '" + QuoteSqlText(din3) + "' AND [Diameter] = " + diam3.ToString(System.Globalization.CultureInfo.InvariantCulture) + " AND [Material] = '" + QuoteSqlText(mat3) + "'";
                DataTable myTable = ReadTable("SetNutsBolts", SqlQueryString);
                if (myTable.Rows.Count > 0)
                {
                    DataRow myRow = myTable.Rows[0];
                    int type = Convert.ToInt32(myRow["Type"]);
                    DataRow newRow = table.NewRow();
                    newRow["WN"] = getWashersOrNutName(type);
                    newRow["Type"] = din3;
                    newRow["Diameter"] = unitSet.GetUnit(Autodesk.RenreDex.DotNetRoots.Units.Unit.eUnitType.kDistance).GetDisplayString(diam3, false, false, false, false, ' ');
                    newRow["DiameterReal"] = diam3;
                    newRow["Grade"] = mat3;
                    newRow["Position"] = pos3;
                    table.Rows.Add(newRow);
                }
            }

            if (numItems > 3)
            {
                String SqlQueryString = "SELECT [Type] FROM [" + "SetNutsBolts" + "] WHERE [Standard] = '" + QuoteSqlText(din4) + "' AND [Diameter] = " + diam4.ToString(System.Globalization.CultureInfo.InvariantCulture) + " AND [Material] = '" + QuoteSqlText(mat4) + "'";
                DataTable myTable = ReadTable("SetNutsBolts", SqlQueryString);
                if (myTable.Rows.Count > 0)
                {
                    DataRow myRow = myTable.Rows[0];
                    int type = Convert.ToInt32(myRow["Type"]);
                    DataRow newRow = table.NewRow();
                    newRow["WN"] = getWashersOrNutName(type);
                    newRow["Type"] = din4;
                    newRow["Diameter"] = unitSet.GetUnit(Autodesk.RenreDex.DotNetRoots.Units.Unit.eUnitType.kDistance).GetDisplayString(diam4, false, false, false, false, ' ');
                    newRow["DiameterReal"] = diam4;
                    newRow["Grade"] = mat4;
                    newRow["Position"] = pos4;
                    table.Rows.Add(newRow);
                }
            }

            if (numItems > 4)
            {
                String SqlQueryString = "SELECT [Type] FROM [" + "SetNutsBolts" + "] WHERE [Standard] = '" + QuoteSqlText(din5) + "' AND [Diameter] = " + diam5.ToString(System.Globalization.CultureInfo.InvariantCulture) + " AND [Material] = '" + QuoteSqlText(mat5) + "'";
                DataTable myTable = ReadTable("SetNutsBolts", SqlQueryString);
                if (myTable.Rows.Count > 0)
                {
                    DataRow myRow = myTable.Rows[0];
                    int type = Convert.ToInt32(myRow["Type"]);
                    DataRow newRow = table.NewRow();
                    newRow["WN"] = getWashersOrNutName(type);
                    newRow["Type"] = din5;
                    newRow["Diameter"] = unitSet.GetUnit(Autodesk.RenreDex.DotNetRoots.Units.Unit.eUnitType.kDistance).GetDisplayString(diam5, false, false, false, false, ' ');
                    newRow["DiameterReal"] = diam5;
                    newRow["Grade"] = mat5;
                    newRow["Position"] = pos5;
                    table.Rows.Add(newRow);
                }
            }

            if (numItems > 5)
            {
                String SqlQueryString = "SELECT [Type] FROM [" + "SetNutsBolts" + "] WHERE [Standard] = '" + QuoteSqlText(din6) + "' AND [Diameter] = " + diam6.ToString(System.Globalization.CultureInfo.InvariantCulture) + " AND [Material] = '" + QuoteSqlText(mat6) + "'";
                DataTable myTable = ReadTable("SetNutsBolts", SqlQueryString);
                if (myTable.Rows.Count > 0)
                {
                    DataRow myRow = myTable.Rows[0];
                    int type = Convert.ToInt32(myRow["Type"]);
                    DataRow newRow = table.NewRow();
                    newRow["WN"] = getWashersOrNutName(type);
                    newRow["Type"] = din6;
                    newRow["Diameter"] = unitSet.GetUnit(Autodesk.RenreDex.DotNetRoots.Units.Unit.eUnitType.kDistance).GetDisplayString(diam6, false, false, false, false, ' ');
                    newRow["DiameterReal"] = diam6;
                    newRow["Grade"] = mat6;
                    newRow["Position"] = pos6;
                    table.Rows.Add(newRow);
                }
            }

            return table;
        }


        /// <summary>
        /// Returns five string keys whose order matches the column names returned by
        /// GetParameterTableColumns, pairing each display key with a column. DiameterReal has no
        /// entry in either list.
        /// </summary>
        public void GetParameterTableColNames(out string col1, out string col2, out string col3, out string col4, out string col5)
        {
            col1 = "IDS_ANCHORS_WN";
            col2 = "IDS_ANCHORS_TYPE";
            col3 = "IDS_ANCHORS_DIAMETER";
            col4 = "IDS_ANCHORS_GRADE";
            col5 = "IDS_ANCHORS_POSITION";
        }


        public void GetParameterTableColumns(out string col1, out string col2, out string col3, out string col4, out string col5)
        {
            col1 = "WN";
            col2 = "Type";
            col3 = "Diameter";
            col4 = "Grade";
            col5 = "Position";
        }


        /// <summary>
        /// Unpacks a parameter table into six positional slots, the reverse of
        /// CreateSetParameterTable. Unused slots keep the placeholder text and zeros set below.
        /// numItems reports the number of slots filled, capped at 6.
        /// </summary>
        public void GetSetParameterTable(DataTable table, out int numItems,
            out string din1, out double diam1, out string mat1, out int pos1,
            out string din2, out double diam2, out string mat2, out int pos2,
            out string din3, out double diam3, out string mat3, out int pos3,
            out string din4, out double diam4, out string mat4, out int pos4,
            out string din5, out double diam5, out string mat5, out int pos5,
            out string din6, out double diam6, out string mat6, out int pos6,
            Autodesk.RenreDex.DotNetRoots.Units.UnitsSet unitSet)
        {

            din1 = "-";
            diam1 = 0.0;
            mat1 = "-";
            pos1 = 0;
            din2 = "-";
            diam2 = 0.0;
            mat2 = "-";
            pos2 = 0;
            din3 = "-";
            diam3 = 0.0;
            mat3 = "--";
            pos3 = 0;
            din4 = "-";
            diam4 = 0.0;
            mat4 = "-";
            pos4 = 0;
            din5 = "-";
            diam5 = 0.0;
            mat5 = "-";
            pos5 = 0;
            din6 = "-";
            diam6 = 0.0;
            mat6 = "-";
            pos6 = 0;

            // The row count is taken before clamping, and the rows are sorted by Position from
            // highest to lowest. When there are more than six rows, only the six highest positions
            // are returned. For example, positions 1, -50 and -150 fill slots 1, 2 and 3 in that
            // order.
            numItems = table.Rows.Count;
            DataRow[] rows = table.Select("", "Position DESC");
            if (numItems > 6)
                numItems = 6;

            if (numItems > 0)
            {
                DataRow myRow = rows[0];
                din1 = myRow["Type"].ToString();
                diam1 = Convert.ToDouble(myRow["DiameterReal"]);
                mat1 = myRow["Grade"].ToString();
                pos1 = Convert.ToInt32(myRow["Position"]);
            }
            if (numItems > 1)
            {
                DataRow myRow = rows[1];
                din2 = myRow["Type"].ToString();
                diam2 = Convert.ToDouble(myRow["DiameterReal"]);
                mat2 = myRow["Grade"].ToString();
                pos2 = Convert.ToInt32(myRow["Position"]);
            }
            if (numItems > 2)
            {
                DataRow myRow = rows[2];
                din3 = myRow["Type"].ToString();
                diam3 = Convert.ToDouble(myRow["DiameterReal"]);
                mat3 = myRow["Grade"].ToString();
                pos3 = Convert.ToInt32(myRow["Position"]);
            }
            if (numItems > 3)
            {
                DataRow myRow = rows[3];
                din4 = myRow["Type"].ToString();
                diam4 = Convert.ToDouble(myRow["DiameterReal"]);
                mat4 = myRow["Grade"].ToString();
                pos4 = Convert.ToInt32(myRow["Position"]);
            }
            if (numItems > 4)
            {
                DataRow myRow = rows[4];
                din5 = myRow["Type"].ToString();
                diam5 = Convert.ToDouble(myRow["DiameterReal"]);
                mat5 = myRow["Grade"].ToString();
                pos5 = Convert.ToInt32(myRow["Position"]);
            }
            if (numItems > 5)
            {
                DataRow myRow = rows[5];
                din6 = myRow["Type"].ToString();
                diam6 = Convert.ToDouble(myRow["DiameterReal"]);
                mat6 = myRow["Grade"].ToString();
                pos6 = Convert.ToInt32(myRow["Position"]);
            }
        }


        /// <summary>
        /// Maps a position group number to a DataTable filter on the Position column and returns
        /// the column name through the out parameter. Group 1 selects values above 0, group 2
        /// selects values from -99 up to -1 for whole numbers, and any other number selects values
        /// below -100. Position values of exactly 0 or -100 match none of the three filters.
        /// </summary>
        public string GetSetParametersFilterCriteria(out String name, int pos)
        {
            name = "Position";
            String filter;
            if (pos == 1)
                filter = "Position > 0";
            else if (pos == 2)
                filter = "Position < 0 AND Position > -100";
            else
                filter = "Position < -100";

            return filter;

        }


        /// <summary>
        /// Reads one parameter row into separate values. WN is turned back into a number through
        /// getWashersOrNutKey, while writing goes through getWashersOrNutName. DiameterReal is read
        /// rather than the formatted Diameter text.
        /// </summary>
        public void GetSetParameterRow(DataRow row, out int WN, out string din, out double diam, out string mat, out int pos,
            UnitsSet unitSet)
        {
            WN = getWashersOrNutKey(row["WN"].ToString());
            din = row["Type"].ToString();
            diam = Convert.ToDouble(row["DiameterReal"]);
            mat = row["Grade"].ToString();
            pos = Convert.ToInt32(row["Position"]);

        }

        /// <summary>
        /// Writes one parameter row and keeps its two diameter columns in step: the formatted text
        /// from the distance unit and the raw value.
        /// </summary>
        public void SetSetParameterRow(DataRow row, int WN, string din, double diam, string mat, int pos,
            UnitsSet unitSet)
        {
            row["WN"] = getWashersOrNutName(WN);
            row["Type"] = din;
            row["Diameter"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(diam, false, false, false, false, ' ');
            row["DiameterReal"] = diam;
            row["Grade"] = mat;
            row["Position"] = pos;
        }


        /// <summary>
        /// Reads the hole settings for one anchor from the first AnchorsHoleDefinition row with
        /// that AnchorNameID. When no row exists, or a field is empty, the defaults below stay in
        /// place: -1 for location and hole type, and 0.0 for the measurements.
        /// </summary>
        public void getAnchorHoleSettings(int id, out int location, out int holeType, out double tolerance, out double depth, out double angle, out double headDiam)
        {
            location = -1;
            holeType = -1;
            tolerance = 0.0;
            depth = 0.0;
            angle = 0.0;
            headDiam = 0.0;

            string SqlQueryString = "SELECT * FROM [" + "AnchorsHoleDefinition" + "] WHERE [AnchorNameID] = " + id.ToString();
            DataTable myTable = ReadTable("AnchorsHoleDefinition", SqlQueryString);
            if (myTable.Rows.Count > 0)
            {
                DataRow row = myTable.Rows[0];
                // DBNull converts to an empty string, so this test skips database nulls that
                // Convert would reject.
                if (row["Location"].ToString() != "")
                    location = Convert.ToInt32(row["Location"]);
                if (row["HoleType"].ToString() != "")
                    holeType = Convert.ToInt32(row["HoleType"]);
                if (row["HoleTolerance"].ToString() != "")
                    tolerance = Convert.ToDouble(row["HoleTolerance"]);
                if (row["Depth"].ToString() != "")
                    depth = Convert.ToDouble(row["Depth"]);
                if (row["Angle"].ToString() != "")
                    angle = Convert.ToDouble(row["Angle"]);
                if (row["HeadDiameter"].ToString() != "")
                    headDiam = Convert.ToDouble(row["HeadDiameter"]);
            }
        }

        /// <summary>
        /// Updates or creates the AnchorsHoleDefinition row for one anchor. The string values are
        /// applied through setHoleSettings. The whole table is loaded first, so that the
        /// existing-row lookup and the next ID both work against every stored row.
        /// </summary>
        public void saveAnchorHoles(int id, String location, String holeType, String tolerance, String depth, String angle, String headDiam)
        {
            DataTable newTable = new DataTable("AnchorsHoleDefinition");
            using (OdbcConnection myConnection = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
            {
                try
                {
                    String sql = String.Format("SELECT * FROM {0}", "AnchorsHoleDefinition");
                    OdbcDataAdapter myDA = new OdbcDataAdapter();
                    myDA.SelectCommand = new OdbcCommand(sql, myConnection);

                    OdbcCommandBuilder mycbr = new OdbcCommandBuilder(myDA);
                    /// Necessary for Access-DB
                    mycbr.QuotePrefix = "[";
                    mycbr.QuoteSuffix = "]";
                    myConnection.Open();
                    myDA.FillSchema(newTable, SchemaType.Source);
                    myDA.Fill(newTable);

                    String searchString = "AnchorNameID = " + id.ToString();
                    DataRow[] a = newTable.Select(searchString);
                    DataRow row;
                    // Only the first row for the anchor is updated; any further rows with the same
                    // AnchorNameID are left unchanged.
                    if (a.Length > 0)
                    {
                        row = a[0];
                        setHoleSettings(row, location, holeType, tolerance, depth, angle, headDiam);
                    }
                    else
                    {
                        row = newTable.NewRow();
                        // The new ID is computed from the filled in-memory table, not by the
                        // database. It is unique among the rows loaded here.
                        int newID = GetAnchorHoleNextID(newTable);
                        row["ID"] = newID;
                        row["AnchorNameID"] = id;
                        setHoleSettings(row, location, holeType, tolerance, depth, angle, headDiam);
                        newTable.Rows.Add(row);
                    }

                    myDA.Update(newTable.Select(null, null, DataViewRowState.Deleted));
                    myDA.Update(newTable.Select(null, null, DataViewRowState.ModifiedCurrent));
                    myDA.Update(newTable.Select(null, null, DataViewRowState.Added));
                    myDA.Dispose();
                    myConnection.Close();
                }
                catch (System.Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns the smallest non-negative integer not yet used as an ID among the table's
        /// current rows. For example, IDs 0, 1 and 3 give 2. The search scans the table once per
        /// candidate value. Rows already added in memory count as used, while rows marked deleted
        /// are skipped by Select's default row state and so free their IDs.
        /// </summary>
        public int GetAnchorHoleNextID(DataTable tb)
        {
            int NewIntegerID = 0;
            String searchString = "ID = ";
            while (true)
            {
                DataRow[] result = tb.Select(searchString + NewIntegerID.ToString());
                if (result.Length <= 0)
                {
                    break;
                }
                NewIntegerID = NewIntegerID + 1;
            }
            return NewIntegerID;
        }


        /// <summary>
        /// Removes every hole definition of the anchor. This connection uses the class's
        /// connectionString member rather than DataSources. Any exception is caught and ignored, so
        /// the method returns normally whether or not rows were deleted.
        /// </summary>
        public void deleteAnchorHoles(int id)
        {
            try
            {
                using (OdbcConnection myConnection = new OdbcConnection(connectionString))
                {

                    myConnection.Open();
                    string SqlQueryString = "DELETE FROM [" + "AnchorsHoleDefinition" + "] WHERE [AnchorNameID] = " + id.ToString();
                    OdbcCommand myCommand = new OdbcCommand(SqlQueryString, myConnection);
                    myCommand.ExecuteNonQuery();
                    myConnection.Close();
                }
            }

            catch (System.Exception e)
            {
            }

        }

                /// <summary>
                /// Copies every hole definition of anchor oldID into new rows for anchor newID,
                /// giving each copy a fresh ID. The original rows stay unchanged, so only inserts
                /// reach the database.
                /// </summary>
                public void dupeAnchorHoles(int oldID, int newID)
        {
            DataTable newTable = new DataTable("AnchorsHoleDefinition");
            using (OdbcConnection myConnection = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
            {
                try
                {
                    String sql = String.Format("SELECT * FROM {0}", "AnchorsHoleDefinition");
                    OdbcDataAdapter myDA = new OdbcDataAdapter();
                    myDA.SelectCommand = new OdbcCommand(sql, myConnection);

                    OdbcCommandBuilder mycbr = new OdbcCommandBuilder(myDA);
                    /// Necessary for Access-DB
                    mycbr.QuotePrefix = "[";
                    mycbr.QuoteSuffix = "]";
                    myConnection.Open();
                    myDA.FillSchema(newTable, SchemaType.Source);
                    myDA.Fill(newTable);

                    String searchString = "AnchorNameID = " + oldID.ToString();
                    DataRow[] rows = newTable.Select(searchString);
                    if (rows.Length > 0)
                    {
                        foreach (DataRow myRow in rows)
                        {
                            DataRow row = newTable.NewRow();
                            // The copy first carries the source row's ID. The row is still
                            // detached, so no key conflict arises until both ID and AnchorNameID
                            // are overwritten and the row is added.
                            row.ItemArray = myRow.ItemArray;
                            // Each copy is added before the next ID is computed, so consecutive
                            // copies get different IDs. For example, with IDs 0, 1 and 2 in use,
                            // two copies receive 3 and 4.
                            int newDataID = GetAnchorHoleNextID(newTable);
                            row["ID"] = newDataID;
                            row["AnchorNameID"] = newID;
                            newTable.Rows.Add(row);
                        }
                    }

                    myDA.Update(newTable.Select(null, null, DataViewRowState.Deleted));
                    myDA.Update(newTable.Select(null, null, DataViewRowState.ModifiedCurrent));
                    myDA.Update(newTable.Select(null, null, DataViewRowState.Added));
                    myDA.Dispose();
                    myConnection.Close();
                }
                catch (System.Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Gathers the hole definition rows of every anchor listed in the ID column of the given
        /// table. The result carries the source schema loaded below. It returns null for an empty
        /// input table.
        /// </summary>
        public DataTable GetAnchorsHoleRows(DataTable tbAncNames)
        {
            if (tbAncNames.Rows.Count > 0)
            {
                DataTable myTable = new DataTable("AnchorsHoleDefinition");
                using (OdbcConnection myConnection = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
                {
                    String sql = String.Format("SELECT * FROM {0}", "AnchorsHoleDefinition");
                    OdbcDataAdapter myDA = new OdbcDataAdapter();
                    myDA.SelectCommand = new OdbcCommand(sql, myConnection);

                    OdbcCommandBuilder mycbr = new OdbcCommandBuilder(myDA);
                    /// Necessary for Access-DB
                    mycbr.QuotePrefix = "[";
                    mycbr.QuoteSuffix = "]";
                    myConnection.Open();
                    myDA.FillSchema(myTable, SchemaType.Source);
                    myDA.Dispose();
                    myConnection.Close();
                }
                foreach (DataRow tableRow in tbAncNames.Rows)
                {
                    // The anchor ID is converted to an integer before it is placed in the query,
                    // so only a numeric value reaches the SQL text.
                    String sql = "SELECT * FROM [" + "AnchorsHoleDefinition" + "] WHERE [AnchorNameID] = " + Convert.ToInt32(tableRow["ID"]);
                    DataTable matTable = ReadTable("AnchorsHoleDefinition", sql);
                    foreach (DataRow matRow in matTable.Rows)
                    {
                        try
                        {
                            DataRow newmatRow = myTable.NewRow();
                            newmatRow.ItemArray = matRow.ItemArray;
                            // When the source schema defines a primary key, a row already
                            // collected makes Add throw, and the empty catch discards the
                            // duplicate.
                            myTable.Rows.Add(newmatRow);
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }
                return myTable;
            }
            return null;
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL or DataTable filter
        /// literal. For example, M12'x becomes M12''x. A null value is returned unchanged.
        /// </summary>
        private static string QuoteSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
