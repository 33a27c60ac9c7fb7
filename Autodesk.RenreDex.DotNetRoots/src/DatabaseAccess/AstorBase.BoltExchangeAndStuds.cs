/*
 * Reads and writes rows of a bolt and stud (connector) catalogue held in Access-style tables
 * reached through ODBC. The bolt part copies a group of related bolt tables between an external
 * .mdb file and the database this instance is connected to. The stud part works on five tables:
 * ConnectorStandard, ConnectorDiameters, ConnectorDistances, ConnectorMaterial and
 * ConnectorRelations. Simple lookups go through ReadTable. Edits open their own connection from
 * DataSources for eDSN.kAstorBase and write through a data adapter whose command builder generates
 * the INSERT, UPDATE and DELETE statements. Editing follows a Get…Table, Create…Row, Find/Search
 * helper and Save…Table cycle, with each call opening and closing its own connection.
 */
using System;
using System.Data;
using System.Data.Odbc;
using DSCROOTSCOMLib;

namespace Autodesk.RenreDex.DotNetRoots.DatabaseAccess
{
    public sealed partial class AstorBase : DatabaseAccessBasis
    {
        /// <summary>
        /// Collects the bolt catalogue rows for one standard, grade and diameter and writes them
        /// into the Access file named by DatabaseName. The first four tables come straight from the
        /// arguments. The other six are derived from tbSetOfBolts, so it must be built before any
        /// of them.
        /// </summary>
        public void ExportBoltEditorBolts(string DatabaseName, string Name, string Grade, double Diameter)
        {
            DataTable tbBolts = GetBoltFromStandard(Name);
            DataTable tbsetBolts = GetSetBoltsRows(Name, Grade, Diameter);
            DataTable tbSetOfBolts = GetSetOfBoltsRows(Name, Grade, Diameter);
            DataTable tbScrewNew = GetScrewNewRows(Name, Grade, Diameter);
            DataTable tbGradeBolts = GetGradeRowsBolts(tbSetOfBolts);
            DataTable tbSources = GetSourcesRows(tbSetOfBolts);
            DataTable tbBoltsDiameters = GetDiameterRows(tbSetOfBolts);
            DataTable tbBoltSets = GetBoltSetsRows(tbSetOfBolts);
            DataTable tbBoltsDistances = GetDiameterParameterRows(tbSetOfBolts);
            // The SetNutsBolts rows are built from five tables assembled above, so this call has
            // to stay after all of them.
            DataTable tbBoltsSetNutsBolts = GetBoltSetNutsRows(tbSetOfBolts, tbGradeBolts, tbSources, tbBoltsDiameters, tbBoltsDistances);

            // DatabaseName becomes the file path in a connection string for the Microsoft Access
            // ODBC driver, with an empty user and password. The rows go to that file and not to
            // this instance's own connection.
            string connectionString = @"DRIVER={Microsoft Access Driver (*.mdb)};UID=;PWD=;Database=" + DatabaseName;
            // Only the saves are inside this try. An exception while building the tables above
            // reaches the caller. One raised by any SaveTable call stops the remaining saves, and
            // the method then returns normally.
            try
            {
                // The saves run in a different order from the builds: standards, set bolts, sets
                // of bolts and screws first, then diameters and distances, then nut sets, sets,
                // sources and grades.
                SaveTable(connectionString, tbBolts);
                SaveTable(connectionString, tbsetBolts);
                SaveTable(connectionString, tbSetOfBolts);
                SaveTable(connectionString, tbScrewNew);
                SaveTable(connectionString, tbBoltsDiameters);
                SaveTable(connectionString, tbBoltsDistances);
                SaveTable(connectionString, tbBoltsSetNutsBolts);
                SaveTable(connectionString, tbBoltSets);
                SaveTable(connectionString, tbSources);
                SaveTable(connectionString, tbGradeBolts);
            }
            catch (System.Exception)
            {
                ;
            }
        }

        /// <summary>
        /// Copies ten bolt catalogue tables from the Access file named by DatabaseName into the
        /// database reached through this instance's connection string. Every table is opened before
        /// the first SaveTable call, so a failure while reading the file happens before anything is
        /// written to the target.
        /// </summary>
        public void ImportBoltEditorBolts(string DatabaseName)
        {
            string connectionString = @"DRIVER={Microsoft Access Driver (*.mdb)};UID=;PWD=;Database=" + DatabaseName;

            try
            {
                DataTable tbNew = OpenTable(connectionString, "Standard");
                DataTable tbsetBolts = OpenTable(connectionString, "SetBolts");
                DataTable tbSetOfBolts = OpenTable(connectionString, "SetOfBolts");
                DataTable tbScrewNew = OpenTable(connectionString, "ScrewNew");
                DataTable tbGradeBolts = OpenTable(connectionString, "StrengthClass");
                DataTable tbSources = OpenTable(connectionString, "Sources");
                DataTable tbBoltsDiameters = OpenTable(connectionString, "BoltsDiameters");
                DataTable tbBoltSets = OpenTable(connectionString, "Sets");
                DataTable tbBoltsDistances = OpenTable(connectionString, "BoltsDistances");
                DataTable tbBoltsSetNutsBolts = OpenTable(connectionString, "SetNutsBolts");
                
                // The local variable connectionString above holds the Access file's string and
                // hides the field of the same name. That is why the field has to be reached
                // through this; without the qualifier, the tables would be saved back into the
                // source file.
                string toConnectionString = this.connectionString;
                SaveTable(toConnectionString, tbNew);//"Standard"
                SaveTable(toConnectionString, tbsetBolts);//"SetBolts"
                SaveTable(toConnectionString, tbSetOfBolts);//"SetOfBolts"
                SaveTable(toConnectionString, tbScrewNew);//"ScrewNew"
                SaveTable(toConnectionString, tbBoltsDiameters);//"BoltsDiameters"
                SaveTable(toConnectionString, tbBoltsDistances);//"BoltsDistances"
                SaveTable(toConnectionString, tbBoltsSetNutsBolts);//"SetNutsBolts"
                SaveTable(toConnectionString, tbBoltSets);//"Sets"
                SaveTable(toConnectionString, tbSources);//"Sources"
                SaveTable(toConnectionString, tbNew);//"Standard"
                SaveTable(toConnectionString, tbGradeBolts);//"StrengthClass"
            }
            catch (System.Exception)
            {
                // Rethrowing with a bare throw passes the original exception and its stack trace
                // to the caller unchanged.
                throw;
            }
        }
        #region Studs

        /// <summary>
        /// Returns every ConnectorStandard row for a selection list. The out parameters tell the
        /// caller that Key identifies a row and RunName is the text to show. Both are assigned
        /// before the query runs, so they hold these names even when the method returns null after
        /// a failed read.
        /// </summary>
        public DataTable getStudStandard(out String displayColName,
                                                 out String keyColName)
        {
            keyColName = "Key";
            displayColName = "RunName";

            try
            {
                string command = "SELECT * FROM [ConnectorStandard]";
                // The table handed back is named Standard, while the other readers of this table
                // in this file name it ConnectorStandard.
                return ReadTable("Standard", command);
            }
            catch (System.Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Inserts a ConnectorStandard row keyed by anchorName unless a row with that key already
        /// exists. RunName gets the same text and OwnerText gets author. When the key is found
        /// nothing is written, so two calls with the same name leave a single row.
        /// </summary>
        public void AddStudToStandard(string anchorName, string author)
        {
            // The using block disposes the connection even if a step inside throws before the
            // explicit Close.
            using (OdbcConnection dbConnection = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
            {
                DataTable tbStdAnc = new DataTable("ConnectorStandard");
                string anchorCommand = String.Format("SELECT * FROM {0}", "ConnectorStandard");
                OdbcDataAdapter adapterAnchor = new OdbcDataAdapter();
                adapterAnchor.SelectCommand = new OdbcCommand(anchorCommand, dbConnection);
                // The command builder derives the write statements from the SELECT text. The
                // bracket quote prefix and suffix make it send column names such as Key as [Key].
                OdbcCommandBuilder builderAnchor = new OdbcCommandBuilder(adapterAnchor);
                builderAnchor.QuotePrefix = "[";
                builderAnchor.QuoteSuffix = "]";
                dbConnection.Open();
                // FillSchema loads the primary key as well as the columns. The command builder
                // needs that key to generate UPDATE and DELETE statements, and the in-memory table
                // needs it for Find and for rejecting duplicate keys.
                adapterAnchor.FillSchema(tbStdAnc, SchemaType.Source);
                adapterAnchor.Fill(tbStdAnc);

                // The existence check is a separate query through ReadTable against the database,
                // not a search of the table filled just above.
                string anchorSearch = "SELECT * FROM [ConnectorStandard] WHERE [Key] = '" + EscapeSqlLiteral(anchorName) + "'";
                DataTable tbSearched = ReadTable("ConnectorStandard", anchorSearch);
                if (tbSearched.Rows.Count == 0)
                {
                    DataRow newRow = tbStdAnc.NewRow();
                    newRow["Key"] = anchorName;
                    newRow["RunName"] = anchorName;
                    newRow["OwnerText"] = author;
                    tbStdAnc.Rows.Add(newRow);
                    // Every save in this file sends deleted rows first, then modified rows, then
                    // added rows. Here the only pending change is the new row, so the first two
                    // calls send nothing.
                    adapterAnchor.Update(tbStdAnc.Select(null, null, DataViewRowState.Deleted));
                    adapterAnchor.Update(tbStdAnc.Select(null, null, DataViewRowState.ModifiedCurrent));
                    adapterAnchor.Update(tbStdAnc.Select(null, null, DataViewRowState.Added));
                }

                adapterAnchor.Dispose();
                dbConnection.Close();
            }
        }
        /// <summary>
        /// Removes every ConnectorStandard row whose Key equals name. Matching happens in memory on
        /// the filled table, and if no row matches, the update has nothing to send. Relation rows
        /// for the stud are left in place; DeleteStudFromRelation removes those.
        /// </summary>
        public void DeleteStudFromStandard(string name)
        {
            using (OdbcConnection dbConnection = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
            {
                DataTable tbStdAnc = new DataTable("ConnectorStandard");
                string anchorCommand = String.Format("SELECT * FROM {0}", "ConnectorStandard");
                OdbcDataAdapter adapterAnchor = new OdbcDataAdapter();
                adapterAnchor.SelectCommand = new OdbcCommand(anchorCommand, dbConnection);
                OdbcCommandBuilder builderAnchor = new OdbcCommandBuilder(adapterAnchor);
                builderAnchor.QuotePrefix = "[";
                builderAnchor.QuoteSuffix = "]";
                dbConnection.Open();
                adapterAnchor.FillSchema(tbStdAnc, SchemaType.Source);
                adapterAnchor.Fill(tbStdAnc);

                // This is a DataTable filter expression rather than SQL, but the value is quoted
                // the same way and passed through the same EscapeSqlLiteral call.
                DataRow[] boltRows = tbStdAnc.Select("Key = '" + EscapeSqlLiteral(name) + "'");
                foreach (DataRow row in boltRows)
                    row.Delete();

                // Delete on a row loaded by Fill marks it Deleted instead of removing it from the
                // table. That is what lets this Select hand those rows to the adapter.
                adapterAnchor.Update(tbStdAnc.Select(null, null, DataViewRowState.Deleted));
                adapterAnchor.Dispose();
                dbConnection.Close();
            }
        }
        /// <summary>
        /// Returns the rows ReadTable yields for ConnectorStandard entries whose Key equals
        /// boltKey, or null if the read throws.
        /// </summary>
        public DataTable GetStudFromStandard(string boltKey)
        {
            try
            {
                string command = "SELECT * FROM [ConnectorStandard] WHERE [Key] = '" + EscapeSqlLiteral(boltKey) + "'";
                return ReadTable("ConnectorStandard", command);
            }
            catch (System.Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Changes only the displayed RunName of the rows whose Key equals key; the Key value
        /// itself is left unchanged.
        /// </summary>
        public void RenameStudFromStandard(string key, string newName)
        {
            using (OdbcConnection dbConnection = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
            {
                DataTable tbStdAnc = new DataTable("ConnectorStandard");
                string anchorCommand = String.Format("SELECT * FROM {0}", "ConnectorStandard");
                OdbcDataAdapter adapterAnchor = new OdbcDataAdapter();
                adapterAnchor.SelectCommand = new OdbcCommand(anchorCommand, dbConnection);
                OdbcCommandBuilder builderAnchor = new OdbcCommandBuilder(adapterAnchor);
                builderAnchor.QuotePrefix = "[";
                builderAnchor.QuoteSuffix = "]";
                dbConnection.Open();
                adapterAnchor.FillSchema(tbStdAnc, SchemaType.Source);
                adapterAnchor.Fill(tbStdAnc);

                DataRow[] boltRows = tbStdAnc.Select("Key = '" + EscapeSqlLiteral(key) + "'");
                foreach (DataRow row in boltRows)
                    row["RunName"] = newName;

                // The rows sent here are exactly the renamed ones; an unmatched key leaves nothing
                // to send.
                adapterAnchor.Update(tbStdAnc.Select(null, null, DataViewRowState.ModifiedCurrent));
                adapterAnchor.Dispose();
                dbConnection.Close();
            }
        }
        /// <summary>
        /// Lists stored diameters for selection, sorted ascending by the query, using Key both as
        /// identity and as display text. Unlike getStudStandard, the key column name is the first
        /// out parameter here, so callers must pass the arguments in that order.
        /// </summary>
        public DataTable getStudDiameters(out String keyColName,
                                                out String displayColName)
        {
            keyColName = "Key";
            displayColName = "Key";

            try
            {
                // Only the Key column is selected, so the returned table has no RunName column.
                string command = "SELECT [Key] FROM [ConnectorDiameters] ORDER BY [Key]";
                return ReadTable("ConnectorDiameters", command);
            }
            catch (System.Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Loads all of ConnectorDiameters with its database schema and primary key, ready for
        /// editing. The connection is closed before returning, and edits to the table are written
        /// back with SaveStudDiametersTable.
        /// </summary>
        public DataTable GetStudDiametersTable()
        {
            DataTable tbDia = new DataTable("ConnectorDiameters");

            using (OdbcConnection dbConnection = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
            {
                string command = String.Format("SELECT * FROM {0}", "ConnectorDiameters");
                OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
                dataAdapter.SelectCommand = new OdbcCommand(command, dbConnection);
                OdbcCommandBuilder commandBuilder = new OdbcCommandBuilder(dataAdapter);
                commandBuilder.QuotePrefix = "[";
                commandBuilder.QuoteSuffix = "]";
                dbConnection.Open();

                dataAdapter.FillSchema(tbDia, SchemaType.Source);
                dataAdapter.Fill(tbDia);

                dataAdapter.Dispose();
                dbConnection.Close();
            }
            return tbDia;
        }
        /// <summary>
        /// Fills a row the caller created from a ConnectorDiameters table but does not add it; the
        /// caller must add the row before saving. Description gets a single space.
        /// </summary>
        public void CreateStudDiametersRow(DataRow newRow, double key, string display)
        {
            newRow["Key"] = key;
            newRow["RunName"] = display;
            newRow["Description"] = " ";
        }
        /// <summary>
        /// Builds a two-column list (Key as double, RunName as string) of the diameters named in
        /// the Diameter column of filter that exist in ConnectorDiameters, each listed at most
        /// once. A null filter gives an empty list. Any exception, such as a Diameter value that
        /// cannot be converted to double, gives null. Example: filter diameters 16, 16 and 30 with
        /// only 16 stored yield one row, Key 16.
        /// </summary>
        public DataTable GetFilteredStudDiameters(DataTable filter)
        {
            string keyColumnName = "Key";
            string displayColumnName = "RunName";
            try
            {
                DataTable dataType = new DataTable();

                DataColumn keyColumn = new DataColumn();
                keyColumn.DataType = System.Type.GetType("System.Double");
                keyColumn.ColumnName = keyColumnName;
                dataType.Columns.Add(keyColumn);

                keyColumn = new DataColumn();
                keyColumn.DataType = System.Type.GetType("System.String");
                keyColumn.ColumnName = displayColumnName;
                dataType.Columns.Add(keyColumn);

                String colName = "Diameter";
                if (filter != null)
                {
                    foreach (DataRow row in filter.Rows)
                    {
                        double diameter = System.Convert.ToDouble(row[colName]);

                        // Invariant culture keeps a dot as the decimal separator, so 12.5 goes
                        // into the SQL as 12.5 even under a locale that writes 12,5.
                        string command = "SELECT [Key], [RunName] FROM [ConnectorDiameters] WHERE [Key] = " + diameter.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        DataTable tbDiameters = ReadTable("ConnectorDiameters", command);
                        if (tbDiameters.Rows.Count > 0)
                        {
                            // This in-memory check stops a diameter repeated in filter from adding
                            // a second row.
                            string search = "Key = " + diameter.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            DataRow[] rows = dataType.Select(search);
                            // Only the first matching row is copied. Its values map by position
                            // onto Key and RunName, which is why the query selects exactly those
                            // two columns in that order.
                            if (rows.Length == 0)
                                dataType.Rows.Add(tbDiameters.Rows[0].ItemArray);
                        }
                    }
                }
                return dataType;
            }
            catch (System.Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Wraps the diameter in a one-element array. DataRowCollection.Find takes key values in
        /// this form when the primary key is a single column.
        /// </summary>
        public object[] CreateFindParameters4StudDiameters(double Diameter)
        {
            object[] dataType = new object[1];
            dataType[0] = Diameter;
            return dataType;
        }
        /// <summary>
        /// Builds a DataTable.Select filter; a diameter of 12.5 gives "Key = 12.5", formatted with
        /// invariant culture.
        /// </summary>
        public string CreateSearchParameters4StudDiameters(double Diameter)
        {
            string dataType = "Key = " + Diameter.ToString(System.Globalization.CultureInfo.InvariantCulture);
            return dataType;
        }
        /// <summary>
        /// Writes the pending changes of newTable to ConnectorDiameters without reloading it. The
        /// write statements come from SELECT * on that table, so newTable's columns must match the
        /// database table, as they do for a table from GetStudDiametersTable. The adapter accepts
        /// each row's changes once it is sent, so repeating the call with the same table sends
        /// nothing new.
        /// </summary>
        public void SaveStudDiametersTable(DataTable newTable)
        {
            using (OdbcConnection dbConnection = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
            {
                string command = String.Format("SELECT * FROM {0}", "ConnectorDiameters");
                OdbcDataAdapter diameterAdapter = new OdbcDataAdapter();
                diameterAdapter.SelectCommand = new OdbcCommand(command, dbConnection);
                OdbcCommandBuilder commandBuilder = new OdbcCommandBuilder(diameterAdapter);
                commandBuilder.QuotePrefix = "[";
                commandBuilder.QuoteSuffix = "]";
                dbConnection.Open();

                // Sending deletions before additions lets a row deleted and re-added with the same
                // key reach the database without clashing with the old row.
                diameterAdapter.Update(newTable.Select(null, null, DataViewRowState.Deleted));
                diameterAdapter.Update(newTable.Select(null, null, DataViewRowState.ModifiedCurrent));
                diameterAdapter.Update(newTable.Select(null, null, DataViewRowState.Added));

                diameterAdapter.Dispose();
                dbConnection.Close();
            }
        }
        /// <summary>
        /// Loads all of ConnectorDistances with schema and primary key for editing. It is used
        /// together with CreateStudDiameterParametersRow and SaveStudDiameterParametersTable.
        /// </summary>
        public DataTable GetStudDiameterParametersTable()
        {
            DataTable tbParam = new DataTable("ConnectorDistances");

            using (OdbcConnection dbConnection = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
            {
                string command = String.Format("SELECT * FROM {0}", "ConnectorDistances");
                OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
                dataAdapter.SelectCommand = new OdbcCommand(command, dbConnection);
                OdbcCommandBuilder commandBuilder = new OdbcCommandBuilder(dataAdapter);
                commandBuilder.QuotePrefix = "[";
                commandBuilder.QuoteSuffix = "]";
                dbConnection.Open();

                dataAdapter.FillSchema(tbParam, SchemaType.Source);
                dataAdapter.Fill(tbParam);

                dataAdapter.Dispose();
                dbConnection.Close();
            }
            return tbParam;
        }
        /// <summary>
        /// Fills a caller-created ConnectorDistances row: the diameter goes into Key, alongside the
        /// hole tolerance and the along and across values. The row is not added to the table.
        /// </summary>
        public void CreateStudDiameterParametersRow(DataRow newRow, double diameter, double tolerance, double along, double across)
        {
            newRow["Key"] = diameter;
            newRow["HoleTolerance"] = tolerance;
            newRow["along"] = along;
            newRow["across"] = across;
            newRow["Description"] = " ";
        }
        /// <summary>
        /// Find matches values to primary key columns by position. The diameter-then-tolerance
        /// order therefore has to agree with the key column order of the table it is used on.
        /// </summary>
        public object[] CreateFindParameters4StudDiameterParameters(double diameter, double tolerance)
        {
            object[] dataType = new object[2];
            dataType[0] = diameter;
            dataType[1] = tolerance;
            return dataType;
        }
        /// <summary>
        /// For a diameter of 16 and a tolerance of 2 this returns "Key = 16 AND HoleTolerance = 2",
        /// which picks out one diameter and tolerance pair.
        /// </summary>
        public string CreateSearchParameters4StudDiameterParameters(double Diameter, double tolerance)
        {
            string dataType = "Key = " + Diameter.ToString(System.Globalization.CultureInfo.InvariantCulture) + " AND HoleTolerance = " + tolerance.ToString(System.Globalization.CultureInfo.InvariantCulture);
            return dataType;
        }
        /// <summary>
        /// Same write-back as SaveStudDiametersTable, against ConnectorDistances: deletions, then
        /// edits, then additions, taken from newTable's row states.
        /// </summary>
        public void SaveStudDiameterParametersTable(DataTable newTable)
        {
            using (OdbcConnection dbConnection = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
            {
                string command = String.Format("SELECT * FROM {0}", "ConnectorDistances");
                OdbcDataAdapter diameterParameterAdapter = new OdbcDataAdapter();
                diameterParameterAdapter.SelectCommand = new OdbcCommand(command, dbConnection);
                OdbcCommandBuilder commandBuilder = new OdbcCommandBuilder(diameterParameterAdapter);
                commandBuilder.QuotePrefix = "[";
                commandBuilder.QuoteSuffix = "]";
                dbConnection.Open();

                diameterParameterAdapter.Update(newTable.Select(null, null, DataViewRowState.Deleted));
                diameterParameterAdapter.Update(newTable.Select(null, null, DataViewRowState.ModifiedCurrent));
                diameterParameterAdapter.Update(newTable.Select(null, null, DataViewRowState.Added));

                diameterParameterAdapter.Dispose();
                dbConnection.Close();
            }
        }
        /// <summary>
        /// Returns copies of the ConnectorDiameters rows whose Key equals each Diameter value in
        /// tbAncNames. The result table carries the database schema. It returns null when
        /// tbAncNames has no rows.
        /// </summary>
        public DataTable GetStudDiameterRows(DataTable tbAncNames)
        {
            if (tbAncNames.Rows.Count > 0)
            {
                DataTable tbDia = new DataTable("ConnectorDiameters");
                using (OdbcConnection dbConnection = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
                {
                    string command = String.Format("SELECT * FROM {0}", "ConnectorDiameters");
                    OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
                    dataAdapter.SelectCommand = new OdbcCommand(command, dbConnection);
                    OdbcCommandBuilder commandBuilder = new OdbcCommandBuilder(dataAdapter);
                    commandBuilder.QuotePrefix = "[";
                    commandBuilder.QuoteSuffix = "]";
                    dbConnection.Open();

                    // Only FillSchema runs, so the table gets columns and the primary key but
                    // starts empty, holding just the rows copied below.
                    dataAdapter.FillSchema(tbDia, SchemaType.Source);
                    dataAdapter.Dispose();
                    dbConnection.Close();
                }

                foreach (DataRow row in tbAncNames.Rows)
                {
                    // Convert.ToString with invariant culture keeps a dot as the decimal separator
                    // in the SQL text.
                    string diaSelect = "SELECT * FROM [ConnectorDiameters] WHERE [Key] = " + Convert.ToString(row["Diameter"], System.Globalization.CultureInfo.InvariantCulture);
                    DataTable tbBoltDia = ReadTable("ConnectorDiameters", diaSelect);
                    foreach (DataRow newrow in tbBoltDia.Rows)
                    {
                        try
                        {
                            DataRow outrow = tbDia.NewRow();
                            outrow.ItemArray = newrow.ItemArray;
                            tbDia.Rows.Add(outrow);
                        }
                        catch (System.Exception)
                        {
                            // With the primary key from FillSchema, adding a second copy of the
                            // same key throws; that row is skipped. Two input rows with diameter
                            // 16 therefore yield one 16 row.
                            continue;
                        }
                    }
                }
                return tbDia;
            }
            return null;
        }
        /// <summary>
        /// Appends to tbDia the ConnectorDiameters rows whose Key equals diam, skipping any row
        /// that Add rejects, the same way the loop in GetStudDiameterRows handles one input row.
        /// </summary>
        private void AddStudDiameterRow(DataTable tbDia, double diam)
        {
            string diaSelect = "SELECT * FROM [ConnectorDiameters] WHERE [Key] = " + diam.ToString(System.Globalization.CultureInfo.InvariantCulture);
            DataTable tbBoltDia = ReadTable("ConnectorDiameters", diaSelect);
            foreach (DataRow newrow in tbBoltDia.Rows)
            {
                try
                {
                    DataRow outrow = tbDia.NewRow();
                    outrow.ItemArray = newrow.ItemArray;
                    tbDia.Rows.Add(outrow);
                }
                catch (System.Exception)
                {
                    continue;
                }
            }
        }
        /// <summary>
        /// For each Diameter in tbAncNames, copies every ConnectorDistances row with that Key, so
        /// all tolerances stored for the diameter come along. It returns null for an input table
        /// with no rows, and skips any row the schema-only result table rejects, such as an already
        /// copied key.
        /// </summary>
        public DataTable GetStudDiameterParameterRows(DataTable tbAncNames)
        {
            if (tbAncNames.Rows.Count > 0)
            {
                DataTable tbDis = new DataTable("ConnectorDistances");

                using (OdbcConnection dbConnection = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
                {
                    string command = String.Format("SELECT * FROM {0}", "ConnectorDistances");
                    OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
                    dataAdapter.SelectCommand = new OdbcCommand(command, dbConnection);
                    OdbcCommandBuilder commandBuilder = new OdbcCommandBuilder(dataAdapter);
                    commandBuilder.QuotePrefix = "[";
                    commandBuilder.QuoteSuffix = "]";
                    dbConnection.Open();

                    dataAdapter.FillSchema(tbDis, SchemaType.Source);
                    dataAdapter.Dispose();
                    dbConnection.Close();
                }

                foreach (DataRow row in tbAncNames.Rows)
                {
                    string disSelect = "SELECT * FROM [ConnectorDistances] WHERE [Key] = " + Convert.ToString(row["Diameter"], System.Globalization.CultureInfo.InvariantCulture);
                    DataTable tbBoltDis = ReadTable("ConnectorDistances", disSelect);
                    foreach (DataRow newrow in tbBoltDis.Rows)
                    {
                        try
                        {
                            DataRow outrow = tbDis.NewRow();
                            outrow.ItemArray = newrow.ItemArray;
                            tbDis.Rows.Add(outrow);
                        }
                        catch (System.Exception)
                        {
                            continue;
                        }
                    }
                }
                return tbDis;
            }
            return null;
        }
        /// <summary>
        /// Appends to tbDis the ConnectorDistances rows whose Diameter column equals diam, skipping
        /// any row that Add rejects.
        /// </summary>
        private void AddStudDiamParameterRow(DataTable tbDis, double diam)
        {
            string disSelect = "SELECT * FROM [ConnectorDistances] WHERE [Diameter] = " + diam.ToString(System.Globalization.CultureInfo.InvariantCulture);
            DataTable tbBoltDis = ReadTable("ConnectorDistances", disSelect);
            foreach (DataRow newrow in tbBoltDis.Rows)
            {
                try
                {
                    DataRow outrow = tbDis.NewRow();
                    outrow.ItemArray = newrow.ItemArray;
                    tbDis.Rows.Add(outrow);
                }
                catch (System.Exception)
                {
                    continue;
                }
            }
        }
        /// <summary>
        /// Lists materials with Key as identity and RunName as display text, reading only those two
        /// columns. It returns null if the read throws.
        /// </summary>
        public DataTable getStudGrades(out string keyColName, out string displayColName)
        {
            keyColName = "Key";
            displayColName = "RunName";

            try
            {
                string command = "SELECT [Key], [RunName] FROM [ConnectorMaterial]";
                return ReadTable("ConnectorMaterial", command);
            }
            catch (System.Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Loads all of ConnectorMaterial with schema and primary key for editing. Changes are
        /// written back with SaveStudGradeTable.
        /// </summary>
        public DataTable GetStudGradeTable()
        {
            DataTable tbGrade = new DataTable("ConnectorMaterial");

            using (OdbcConnection dbConnection = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
            {
                string command = String.Format("SELECT * FROM {0}", "ConnectorMaterial");
                OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
                dataAdapter.SelectCommand = new OdbcCommand(command, dbConnection);
                OdbcCommandBuilder commandBuilder = new OdbcCommandBuilder(dataAdapter);
                commandBuilder.QuotePrefix = "[";
                commandBuilder.QuoteSuffix = "]";
                dbConnection.Open();

                dataAdapter.FillSchema(tbGrade, SchemaType.Source);
                dataAdapter.Fill(tbGrade);

                dataAdapter.Dispose();
                dbConnection.Close();
            }
            return tbGrade;
        }
        /// <summary>
        /// Fills a caller-created ConnectorMaterial row: Key and RunName both get key, weight
        /// starts at 0 and OwnerText records author. The row is not added to the table.
        /// </summary>
        public void CreateStudGradeRow(DataRow newRow, string key, string author)
        {
            newRow["Key"] = key;
            newRow["RunName"] = key;
            newRow["weight"] = 0;
            newRow["OwnerText"] = author;
        }
        /// <summary>
        /// Wraps the material key in a one-element array for a single-column key lookup.
        /// </summary>
        public object[] CreateFindParameters4StudGrade(string key)
        {
            object[] dataType = new object[1];
            dataType[0] = key;
            return dataType;
        }
        /// <summary>
        /// Builds a quoted DataTable.Select filter; a key of A2 gives "Key = 'A2'", with the key
        /// passed through EscapeSqlLiteral first.
        /// </summary>
        public string CreateSearchParameters4StudGrade(string key)
        {
            string dataType = "Key = '" + EscapeSqlLiteral(key) + "'";
            return dataType;
        }
        /// <summary>
        /// String counterpart of GetFilteredStudDiameters. It reads the Material column of filter
        /// and lists each stored material once as Key and RunName. A null filter gives an empty
        /// list, and any exception gives null.
        /// </summary>
        public DataTable GetFilteredStudGrades(DataTable filter)
        {
            string keyColumnName = "Key";
            string displayColumnName = "RunName";
            try
            {

                DataTable dataType = new DataTable();

                DataColumn keyColumn = new DataColumn();
                keyColumn.DataType = System.Type.GetType("System.String");
                keyColumn.ColumnName = keyColumnName;
                dataType.Columns.Add(keyColumn);

                keyColumn = new DataColumn();
                keyColumn.DataType = System.Type.GetType("System.String");
                keyColumn.ColumnName = displayColumnName;
                dataType.Columns.Add(keyColumn);

                string colName = "Material";
                if (filter != null)
                {
                    foreach (DataRow row in filter.Rows)
                    {
                        string material = row[colName].ToString();
                        string command = "SELECT [Key], [RunName] FROM [ConnectorMaterial] WHERE [Key] = '" + EscapeSqlLiteral(material) + "'";
                        DataTable tbGrades = ReadTable("ConnectorMaterial", command);
                        if (tbGrades.Rows.Count > 0)
                        {
                            string search = "Key = '" + EscapeSqlLiteral(material) + "'";
                            // This in-memory check keeps a material repeated in filter from being
                            // listed twice.
                            DataRow[] rows = dataType.Select(search);
                            if (rows.Length == 0)
                                dataType.Rows.Add(tbGrades.Rows[0].ItemArray);
                        }
                    }
                }
                return dataType;
            }
            catch (System.Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Writes newTable's pending deletions, edits and additions to ConnectorMaterial, in that
        /// order.
        /// </summary>
        public void SaveStudGradeTable(DataTable newTable)
        {
            using (OdbcConnection dbConnection = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
            {
                string command = String.Format("SELECT * FROM {0}", "ConnectorMaterial");
                OdbcDataAdapter gradeAdapter = new OdbcDataAdapter();
                gradeAdapter.SelectCommand = new OdbcCommand(command, dbConnection);
                OdbcCommandBuilder commandBuilder = new OdbcCommandBuilder(gradeAdapter);
                commandBuilder.QuotePrefix = "[";
                commandBuilder.QuoteSuffix = "]";
                dbConnection.Open();

                gradeAdapter.Update(newTable.Select(null, null, DataViewRowState.Deleted));
                gradeAdapter.Update(newTable.Select(null, null, DataViewRowState.ModifiedCurrent));
                gradeAdapter.Update(newTable.Select(null, null, DataViewRowState.Added));

                gradeAdapter.Dispose();
                dbConnection.Close();
            }
        }
        /// <summary>
        /// Returns copies of the ConnectorMaterial rows matching each Material value in
        /// tbBoltsNames, in a schema-only table. It returns null when the input has no rows.
        /// </summary>
        public DataTable GetStudGradeRows(DataTable tbBoltsNames)
        {
            if (tbBoltsNames.Rows.Count > 0)
            {
                DataTable tbGrade = new DataTable("ConnectorMaterial");
                using (OdbcConnection dbConnection = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.kAstorBase)))
                {
                    string command = String.Format("SELECT * FROM {0}", "ConnectorMaterial");
                    OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
                    dataAdapter.SelectCommand = new OdbcCommand(command, dbConnection);
                    OdbcCommandBuilder commandBuilder = new OdbcCommandBuilder(dataAdapter);
                    commandBuilder.QuotePrefix = "[";
                    commandBuilder.QuoteSuffix = "]";
                    dbConnection.Open();

                    dataAdapter.FillSchema(tbGrade, SchemaType.Source);
                    dataAdapter.Dispose();
                    dbConnection.Close();
                }

                foreach (DataRow row in tbBoltsNames.Rows)
                {
                    string gradeSelect = "SELECT * FROM [ConnectorMaterial] WHERE [Key] = '" + EscapeSqlLiteral(row["Material"].ToString()) + "'";
                    DataTable tbBoltGrade = ReadTable("ConnectorMaterial", gradeSelect);
                    foreach (DataRow newrow in tbBoltGrade.Rows)
                    {
                        try
                        {
                            DataRow outrow = tbGrade.NewRow();
                            outrow.ItemArray = newrow.ItemArray;
                            tbGrade.Rows.Add(outrow);
                        }
                        catch (System.Exception)
                        {
                            // A row that Add rejects, such as a material already copied for an
                            // earlier input row, is skipped.
                            continue;
                        }
                    }
                }
                return tbGrade;
            }
            return null;
        }
        /// <summary>
        /// Appends to tbGrade the ConnectorMaterial rows whose Key equals grade, skipping any row
        /// that Add rejects.
        /// </summary>
        private void AddStudGradeRow(DataTable tbGrade, string grade)
        {
            string gradeSelect = "SELECT * FROM [ConnectorMaterial] WHERE [Key] = '" + EscapeSqlLiteral(grade) + "'";
            DataTable tbBoltGrade = ReadTable("ConnectorMaterial", gradeSelect);
            foreach (DataRow newrow in tbBoltGrade.Rows)
            {
                try
                {
                    DataRow outrow = tbGrade.NewRow();
                    outrow.ItemArray = newrow.ItemArray;
                    tbGrade.Rows.Add(outrow);
                }
                catch (System.Exception)
                {
                    continue;
                }
            }
        }
        /// <summary>
        /// Adds a ConnectorRelations row linking a standard name, material and diameter, unless a
        /// row with that exact combination already exists. The new Key is one more than the last
        /// key loaded.
        /// </summary>
        public void AddStudToRelation(string name, string material, double diameter)
        {
            using (OdbcConnection dbConnection = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
            {
                DataTable tbRelations = new DataTable("ConnectorRelations");
                // Ordering by Key puts the largest key in the last loaded row, which is what the
                // new key is computed from.
                string relationCommand = String.Format("SELECT * FROM {0} ORDER BY [Key]", "ConnectorRelations");
                OdbcDataAdapter relationAdapter = new OdbcDataAdapter();
                relationAdapter.SelectCommand = new OdbcCommand(relationCommand, dbConnection);
                OdbcCommandBuilder relationBuilder = new OdbcCommandBuilder(relationAdapter);
                relationBuilder.QuotePrefix = "[";
                relationBuilder.QuoteSuffix = "]";
                dbConnection.Open();
                relationAdapter.FillSchema(tbRelations, SchemaType.Source);
                relationAdapter.Fill(tbRelations);

                string anchorRelationSearch = "SELECT * FROM [ConnectorRelations] WHERE [ConnectorStandard] = '" + EscapeSqlLiteral(name) +
                                    "' AND [ConnectorMaterial] ='" + EscapeSqlLiteral(material) +
                                    "' AND [ConnectorDiameter] = " + diameter.ToString(System.Globalization.CultureInfo.InvariantCulture);
                // The duplicate check is a separate query through ReadTable, matching all three of
                // standard, material and diameter.
                DataTable tbRelSearched = ReadTable("ConnectorRelations", anchorRelationSearch);
                if (tbRelSearched.Rows.Count == 0)
                {
                    // Example: stored keys 3, 5 and 9 give a last row of 9 and a new key of 10. An
                    // empty table leaves maxKey at 1, so the first row added gets key 2.
                    int maxKey = 1;
                    if (tbRelations.Rows.Count > 0)
                    {
                        DataRow lastRow = tbRelations.Rows[tbRelations.Rows.Count - 1];
                        maxKey = System.Convert.ToInt32(lastRow["Key"]);
                    }

                    DataRow newRow = tbRelations.NewRow();
                    newRow["Key"] = maxKey + 1;
                    newRow["ConnectorStandard"] = name;
                    newRow["ConnectorMaterial"] = material;
                    newRow["ConnectorDiameter"] = diameter;
                    tbRelations.Rows.Add(newRow);
                    relationAdapter.Update(tbRelations.Select(null, null, DataViewRowState.Deleted));
                    relationAdapter.Update(tbRelations.Select(null, null, DataViewRowState.ModifiedCurrent));
                    relationAdapter.Update(tbRelations.Select(null, null, DataViewRowState.Added));
                }

                relationAdapter.Dispose();
                dbConnection.Close();
            }
        }
        /// <summary>
        /// Deletes every ConnectorRelations row for the standard name, whatever its material and
        /// diameter. If no row matches, nothing is sent. Together with DeleteStudFromStandard it
        /// removes a stud's standard entry and all of its relations.
        /// </summary>
        public void DeleteStudFromRelation(string name)
        {
            using (OdbcConnection dbConnection = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
            {
                DataTable tbRelations = new DataTable("ConnectorRelations");
                string relationCommand = String.Format("SELECT * FROM {0}", "ConnectorRelations");
                OdbcDataAdapter relationAdapter = new OdbcDataAdapter();
                relationAdapter.SelectCommand = new OdbcCommand(relationCommand, dbConnection);
                OdbcCommandBuilder relationBuilder = new OdbcCommandBuilder(relationAdapter);
                relationBuilder.QuotePrefix = "[";
                relationBuilder.QuoteSuffix = "]";
                dbConnection.Open();
                relationAdapter.FillSchema(tbRelations, SchemaType.Source);
                relationAdapter.Fill(tbRelations);

                DataRow[] standardRows = tbRelations.Select("ConnectorStandard = '" + EscapeSqlLiteral(name) + "'");
                foreach (DataRow row in standardRows)
                    row.Delete();

                // Only the rows marked Deleted above are sent; other relation rows stay Unchanged
                // and are left untouched.
                relationAdapter.Update(tbRelations.Select(null, null, DataViewRowState.Deleted));
                relationAdapter.Dispose();
                dbConnection.Close();
            }
        }
        #endregion
    }
}
