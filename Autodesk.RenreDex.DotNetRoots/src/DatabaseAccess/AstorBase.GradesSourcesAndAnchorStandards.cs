using System;
using System.Data;
using System.Data.Odbc;
using System.Globalization;
using System.Linq;

using DSCROOTSCOMLib;

namespace Autodesk.RenreDex.DotNetRoots.DatabaseAccess
{
    public sealed partial class AstorBase : DatabaseAccessBasis
    {
        /// <summary>
        /// For each bolt set row, copies the matching SetNutsBolts rows into a new table and fills
        /// the caller's grade, source, diameter and diameter-parameter tables from those rows.
        /// Returns null when tbBolts has no rows, so callers must check for null as well as for an
        /// empty result.
        /// </summary>
        public DataTable GetBoltSetNutsRows(DataTable tbBolts, DataTable tbStrength, DataTable tbSources, DataTable tbDiam, DataTable tbDis)
        {
            //Create a structure for the table to cover what we will copy.
            if(tbBolts.Rows.Count > 0)
            {
                // The table is named after the source table and gets its schema from the database
                // below, so rows copied by ItemArray line up column for column.
                DataTable results = new DataTable("SetNutsBolts");

                //Create a new connection that is separate from our base one so it is possible that the partner is on a different database
                using(OdbcConnection connCur = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
                {
                    string cmdtext = string.Format("SELECT * FROM {0}", "SetNutsBolts");
                    //Create a new adapter that uses that connection to get the current bolts information out of the database and build
                    // identical fields to populate into.
                    OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
                    dataAdapter.SelectCommand = new OdbcCommand(cmdtext, connCur);
                    // The builder generates the commands the adapter needs. The bracket quoting
                    // keeps column names such as Key valid in the generated SQL.
                    OdbcCommandBuilder Updatedata = new OdbcCommandBuilder(dataAdapter);
                    Updatedata.QuotePrefix = "[";
                    Updatedata.QuoteSuffix = "]";
                    connCur.Open();

                    //Really only need to get the schema so we can add new rows based on these fields.
                    dataAdapter.FillSchema(results, SchemaType.Source);
                    dataAdapter.Dispose();
                    connCur.Close();
                }

                //Build a structure for the information held for the bolt set.
                string BlotsSName;
                string BlotsSNAM;
                double BlotsDiameter;
                bool BlotsSpea;
                int BlotsCnt;
                string BlotsBA;
                string BlotsBM;

                int BlotsNA;
                string BlotsNM;
                string BlotsNS;
                double BlotsND;
                int BlotsWA;
                string BlotsWM;
                string BlotsWS;
                double BlotsWD;
                int BlotsSCR1A;
                string BlotsSCR1M;
                string BlotsSCR1S;
                double BlotsSCR1D;
                int BlotsSCR2A;
                string BlotsSCR2M;
                string BlotsSCR2S;
                double BlotsSCR2D;
                int BlotsSCR3A;
                string BlotsSCR3M;
                string BlotsSCR3S;
                double BlotsSCR3D;
                int BlotsSCR4A;
                string BlotsSCR4M;
                string BlotsSCR4S;
                double BlotsSCR4D;

                string cmdText;

                // Every bolt row is handled independently. The same lookup can run many times, and
                // duplicates are then dropped by the key constraint.
                foreach(DataRow loopRow in tbBolts.Rows)
                {
                    //Initialize structures
                    GetSetOfBoltsRowValues(loopRow, out BlotsSName, out BlotsSNAM, out BlotsDiameter, out BlotsSpea, out BlotsCnt, out BlotsBA, out BlotsBM, out BlotsNS, out BlotsND, out BlotsNM, out BlotsNA, out BlotsWS, out BlotsWD, out BlotsWM, out BlotsWA, out BlotsSCR1S, out BlotsSCR1D, out BlotsSCR1M, out BlotsSCR1A, out BlotsSCR2S, out BlotsSCR2D, out BlotsSCR2M, out BlotsSCR2A, out BlotsSCR3S, out BlotsSCR3D, out BlotsSCR3M, out BlotsSCR3A, out BlotsSCR4S, out BlotsSCR4D, out BlotsSCR4M, out BlotsSCR4A);

                    //Get the Nuts from the database depending on how many we are dealing with.
                    if(BlotsCnt > 0)
                    {
                        // Only text values are escaped. The diameter is inserted as its ToString
                        // form with no quotes.
                        cmdText = "SELECT * FROM [SetNutsBolts] WHERE [Standard] = '" + EscapeSqlLiteral(BlotsNS) + "' AND [Material] = '" + EscapeSqlLiteral(BlotsNM) + "' AND [Diameter] = " + BlotsND.ToString(CultureInfo.InvariantCulture);

                        DataTable TbBase = ReadTable("SetNutsBolts", cmdText);
                        foreach(DataRow Row in TbBase.Rows)
                        {
                            try
                            {
                                DataRow newRow = results.NewRow();
                                // Copying the ItemArray relies on results having the same column
                                // order as SetNutsBolts, which the FillSchema call above
                                // guarantees.
                                newRow.ItemArray = Row.ItemArray;
                                results.Rows.Add(newRow);

                                // Related grade, source and diameter rows are collected only after
                                // the part row has been added. If the Add throws as a duplicate,
                                // these lookups are skipped for that row.
                                AddGradeRow(tbStrength, newRow["Material"].ToString());

                                AddSourcesRow(tbSources, newRow["Source"].ToString());

                                AddDiameterRow(tbDiam, Convert.ToDouble(newRow["Diameter"]));

                                AddDiamParameterRow(tbDis, Convert.ToDouble(newRow["Diameter"]));
                            }
                            catch(Exception ex) { }
                        }
                    }

                    //If we are dealing with two nuts, then we need a second standard on the other screw
                    if(BlotsCnt > 1)
                    {
                        cmdText = "SELECT * FROM [SetNutsBolts] WHERE [Standard] = '" + EscapeSqlLiteral(BlotsWS) + "' AND [Material] = '" + EscapeSqlLiteral(BlotsWM) + "' AND [Diameter] = " + BlotsWD.ToString(CultureInfo.InvariantCulture);

                        DataTable TbBase = ReadTable("SetNutsBolts", cmdText);
                        foreach(DataRow Row in TbBase.Rows)
                        {
                            try
                            {
                                DataRow newRow = results.NewRow();
                                newRow.ItemArray = Row.ItemArray;
                                results.Rows.Add(newRow);

                                AddGradeRow(tbStrength, newRow["Material"].ToString());

                                AddSourcesRow(tbSources, newRow["Source"].ToString());

                                AddDiameterRow(tbDiam, Convert.ToDouble(newRow["Diameter"]));

                                AddDiamParameterRow(tbDis, Convert.ToDouble(newRow["Diameter"]));
                            }
                            catch { }
                        }
                    }
                    // Slots three to six read SCR1 to SCR4 in turn, one screw per step above a
                    // count of 2.
                    if(BlotsCnt > 2)
                    {
                        cmdText = "SELECT * FROM [SetNutsBolts] WHERE [Standard] = '" + EscapeSqlLiteral(BlotsSCR1S) + "' AND [Material] = '" + EscapeSqlLiteral(BlotsSCR1M) + "' AND [Diameter] = " + BlotsSCR1D.ToString(CultureInfo.InvariantCulture);

                        DataTable TbBase = ReadTable("SetNutsBolts", cmdText);
                        foreach(DataRow Row in TbBase.Rows)
                        {
                            try
                            {
                                DataRow newRow = results.NewRow();
                                newRow.ItemArray = Row.ItemArray;
                                results.Rows.Add(newRow);

                                AddGradeRow(tbStrength, newRow["Material"].ToString());

                                AddSourcesRow(tbSources, newRow["Source"].ToString());

                                AddDiameterRow(tbDiam, Convert.ToDouble(newRow["Diameter"]));

                                AddDiamParameterRow(tbDis, Convert.ToDouble(newRow["Diameter"]));
                            }
                            catch(Exception ex) { }
                        }
                    }
                    if(BlotsCnt > 3)
                    {
                        cmdText = "SELECT * FROM [SetNutsBolts] WHERE [Standard] = '" + EscapeSqlLiteral(BlotsSCR2S) + "' AND [Material] = '" + EscapeSqlLiteral(BlotsSCR2M) + "' AND [Diameter] = " + BlotsSCR2D.ToString(CultureInfo.InvariantCulture);

                        DataTable TbBase = ReadTable("SetNutsBolts", cmdText);
                        foreach(DataRow Row in TbBase.Rows)
                        {
                            try
                            {
                                DataRow newRow = results.NewRow();
                                newRow.ItemArray = Row.ItemArray;
                                results.Rows.Add(newRow);

                                AddGradeRow(tbStrength, newRow["Material"].ToString());

                                AddSourcesRow(tbSources, newRow["Source"].ToString());

                                AddDiameterRow(tbDiam, Convert.ToDouble(newRow["Diameter"]));

                                AddDiamParameterRow(tbDis, Convert.ToDouble(newRow["Diameter"]));
                            }
                            catch(Exception ex) { }
                        }
                    }
                    if(BlotsCnt > 4)
                    {
                        cmdText = "SELECT * FROM [SetNutsBolts] WHERE [Standard] = '" + EscapeSqlLiteral(BlotsSCR3S) + "' AND [Material] = '" + EscapeSqlLiteral(BlotsSCR3M) + "' AND [Diameter] = " + BlotsSCR3D.ToString(CultureInfo.InvariantCulture);

                        DataTable TbBase = ReadTable("SetNutsBolts", cmdText);
                        foreach(DataRow Row in TbBase.Rows)
                        {
                            try
                            {
                                DataRow newRow = results.NewRow();
                                newRow.ItemArray = Row.ItemArray;
                                results.Rows.Add(newRow);

                                AddGradeRow(tbStrength, newRow["Material"].ToString());

                                AddSourcesRow(tbSources, newRow["Source"].ToString());

                                AddDiameterRow(tbDiam, Convert.ToDouble(newRow["Diameter"]));

                                AddDiamParameterRow(tbDis, Convert.ToDouble(newRow["Diameter"]));
                            }
                            catch(Exception ex) { }
                        }
                    }
                    if(BlotsCnt > 5)
                    {
                        cmdText = "SELECT * FROM [SetNutsBolts] WHERE [Standard] = '" + EscapeSqlLiteral(BlotsSCR4S) + "' AND [Material] = '" + EscapeSqlLiteral(BlotsSCR4M) + "' AND [Diameter] = " + BlotsSCR4D.ToString(CultureInfo.InvariantCulture);

                        DataTable TbBase = ReadTable("SetNutsBolts", cmdText);
                        foreach(DataRow Row in TbBase.Rows)
                        {
                            try
                            {
                                DataRow newRow = results.NewRow();
                                newRow.ItemArray = Row.ItemArray;
                                results.Rows.Add(newRow);

                                AddGradeRow(tbStrength, newRow["Material"].ToString());

                                AddSourcesRow(tbSources, newRow["Source"].ToString());

                                AddDiameterRow(tbDiam, Convert.ToDouble(newRow["Diameter"]));

                                AddDiamParameterRow(tbDis, Convert.ToDouble(newRow["Diameter"]));
                            }
                            catch(Exception ex) { }
                        }
                    }
                }

                return results;
            }
            return null;
        }

        /// <summary>
        /// Returns the whole StrengthClass key and display columns. The out names tell the caller
        /// which column is the key and which is the display text. Returns null if the read throws.
        /// </summary>
        public DataTable getGrades(out string keyColName, out string displayColName)
        {
            keyColName = "Key";
            displayColName = "RunName";
            try
            {
                string cmdText = "SELECT [Key], [RunName] FROM [StrengthClass]";
                return ReadTable("StrengthClass", cmdText);
            }
            catch(Exception ex)
            { return null; }
        }
        /// <summary>
        /// Loads StrengthClass with schema and data on its own connection. The primary key from
        /// FillSchema lets callers find rows by key.
        /// </summary>
        public DataTable GetGradeTable()
        {
            DataTable TbBase = new DataTable("StrengthClass");

            //Create a new connection that is separate from our base one so it is possible that the partner is on a different database
            using(OdbcConnection connCur = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
            {
                string cmdtext = string.Format("SELECT * FROM {0}", "StrengthClass");
                //Create a new adapter that uses that connection to get the current table information out of the database and build
                // identical fields to populate into.
                OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
                dataAdapter.SelectCommand = new OdbcCommand(cmdtext, connCur);
                OdbcCommandBuilder Updatedata = new OdbcCommandBuilder(dataAdapter);
                Updatedata.QuotePrefix = "[";
                Updatedata.QuoteSuffix = "]";
                connCur.Open();

                dataAdapter.FillSchema(TbBase, SchemaType.Source);
                dataAdapter.Fill(TbBase);
                dataAdapter.Dispose();
                connCur.Close();
            }
            return TbBase;
        }
        /// <summary>
        /// A new grade shows its key as its display name until it is renamed.
        /// </summary>
        public void CreateGradeRow(DataRow newRow, string key, string author)
        {
            newRow["Key"] = key;
            newRow["RunName"] = key;
            newRow["OwnerText"] = author;
        }
        /// <summary>
        /// Builds the argument array for a find by primary key on a table loaded by GetGradeTable.
        /// </summary>
        public object[] CreateFindParameters4Grade(string key)
        {
            return new object[] { key };
        }
        /// <summary>
        /// Builds a DataTable.Select filter expression, not SQL for the database. The key goes in
        /// unescaped.
        /// </summary>
        public string CreateSearchParameters4Grade(string key)
        {
            string query = "Key = '" + key + "'";
            return query;
        }
        /// <summary>
        /// Builds a two-column Key/RunName table of the grades used by the filter rows, with each
        /// grade listed once. Grades missing from StrengthClass are left out. Returns null if
        /// anything throws.
        /// </summary>
        public DataTable GetFilteredGrades(DataTable filter, bool isAnchor)
        {
            string key_name = "Key";
            string display = "RunName";
            try
            {
                DataTable TbBase = new DataTable();
                DataColumn newcol = new DataColumn();
                newcol.DataType = System.Type.GetType("System.String");
                newcol.ColumnName = key_name;
                TbBase.Columns.Add(newcol);
                newcol = new DataColumn();
                newcol.DataType = System.Type.GetType("System.String");
                newcol.ColumnName = display;
                TbBase.Columns.Add(newcol);

                // Anchor rows store the grade in MaterialKey, while bolt rows store it in
                // Material.
                string column_id;
                if (isAnchor)
                {
                    column_id = "MaterialKey";
                }
                else
                {
                    column_id = "Material";
                }
                // A null filter returns the empty two-column table, not null.
                if (filter != null)
                {
                    foreach (DataRow loopRow in filter.Rows)
                    {
                        string key = loopRow[column_id].ToString();
                        string Query = "SELECT [Key], [RunName] FROM [StrengthClass] WHERE [Key] = '" + EscapeSqlLiteral(key) + "'";
                        DataTable TbGrade = ReadTable("StrengthClass", Query);
                        if (TbGrade.Rows.Count > 0)
                        {
                            // Checks the in-memory result so a grade used by several filter rows
                            // is added only once.
                            string cmdtext2 = "Key = '" + key + "'";
                            DataRow[] foundRows = TbBase.Select(cmdtext2);
                            if (foundRows.Length == 0)
                            {
                                // Relies on the query returning exactly Key then RunName, matching
                                // the two columns built above.
                                TbBase.Rows.Add(TbGrade.Rows[0].ItemArray);
                            }
                        }
                    }
                }
                return TbBase;
            }
            catch(Exception ex)
            { return null; }
        }
        /// <summary>
        /// Writes the pending changes of newTable back to StrengthClass. The table is expected to
        /// have come from GetGradeTable, so its columns match the generated commands.
        /// </summary>
        public void SaveGradeTable(DataTable newTable)
        {
            //Create a new connection that is separate from our base one so it is possible that the partner is on a different database
            using (OdbcConnection connCur = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
            {
                string cmdtext = string.Format("SELECT * FROM {0}", "StrengthClass");
                //Create a new adapter that uses that connection to get the current table information out of the database and build
                // identical fields to populate into.
                OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
                dataAdapter.SelectCommand = new OdbcCommand(cmdtext, connCur);
                OdbcCommandBuilder Updatedata = new OdbcCommandBuilder(dataAdapter);
                Updatedata.QuotePrefix = "[";
                Updatedata.QuoteSuffix = "]";
                connCur.Open();

                // Deletes run first, then modifications, then inserts. A key that was deleted and
                // added again in the same edit is removed before it is inserted, so the insert
                // does not clash with the old row.
                dataAdapter.Update(newTable.Select(null, null, DataViewRowState.Deleted));
                dataAdapter.Update(newTable.Select(null, null, DataViewRowState.ModifiedCurrent));
                dataAdapter.Update(newTable.Select(null, null, DataViewRowState.Added));
                dataAdapter.Dispose();
                connCur.Close();
            }
        }
        /// <summary>
        /// Returns the StrengthClass rows for the MaterialKey of each anchor-name row. Returns null
        /// when tbAncNames is empty.
        /// </summary>
        public DataTable GetGradeRows(DataTable tbAncNames)
        {
            //Create a structure for the table to cover what we will copy.
            if (tbAncNames.Rows.Count > 0)
            {
                DataTable results = new DataTable("StrengthClass");

                //Create a new connection that is separate from our base one so it is possible that the partner is on a different database
                using (OdbcConnection connCur = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
                {
                    string cmdtext = string.Format("SELECT * FROM {0}", "StrengthClass");
                    //Create a new adapter that uses that connection to get the current table information out of the database and build
                    // identical fields to populate into.
                    OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
                    dataAdapter.SelectCommand = new OdbcCommand(cmdtext, connCur);
                    OdbcCommandBuilder Updatedata = new OdbcCommandBuilder(dataAdapter);
                    Updatedata.QuotePrefix = "[";
                    Updatedata.QuoteSuffix = "]";
                    connCur.Open();

                    //Really only need to get the schema so we can add new rows based on these fields.
                    dataAdapter.FillSchema(results, SchemaType.Source);
                    dataAdapter.Dispose();
                    connCur.Close();
                }

                foreach (DataRow loopRow in tbAncNames.Rows)
                {
                    string Query = "SELECT * FROM [StrengthClass] WHERE [Key] = '" + EscapeSqlLiteral(loopRow["MaterialKey"].ToString()) + "'";

                    DataTable TbBase = ReadTable("StrengthClass", Query);
                    foreach (DataRow Row in TbBase.Rows)
                    {
                        try
                        {
                            DataRow newRow = results.NewRow();
                            newRow.ItemArray = Row.ItemArray;
                            results.Rows.Add(newRow);
                        }
                        catch (Exception ex) { }
                    }
                }

                return results;
            }
            return null;
        }
        /// <summary>
        /// Same as GetGradeRows, except that bolt rows carry the grade in Material.
        /// </summary>
        public DataTable GetGradeRowsBolts(DataTable tbBoltsNames)
        {
            //Create a structure for the table to cover what we will copy.
            if (tbBoltsNames.Rows.Count > 0)
            {
                DataTable results = new DataTable("StrengthClass");

                //Create a new connection that is separate from our base one so it is possible that the partner is on a different database
                using (OdbcConnection connCur = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
                {
                    string cmdtext = string.Format("SELECT * FROM {0}", "StrengthClass");
                    //Create a new adapter that uses that connection to get the current table information out of the database and build
                    // identical fields to populate into.
                    OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
                    dataAdapter.SelectCommand = new OdbcCommand(cmdtext, connCur);
                    OdbcCommandBuilder Updatedata = new OdbcCommandBuilder(dataAdapter);
                    Updatedata.QuotePrefix = "[";
                    Updatedata.QuoteSuffix = "]";
                    connCur.Open();

                    //Really only need to get the schema so we can add new rows based on these fields.
                    dataAdapter.FillSchema(results, SchemaType.Source);
                    dataAdapter.Dispose();
                    connCur.Close();
                }

                foreach (DataRow loopRow in tbBoltsNames.Rows)
                {
                    string Query = "SELECT * FROM [StrengthClass] WHERE [Key] = '" + EscapeSqlLiteral(loopRow["Material"].ToString()) + "'";

                    DataTable TbBase = ReadTable("StrengthClass", Query);
                    foreach (DataRow Row in TbBase.Rows)
                    {
                        try
                        {
                            DataRow newRow = results.NewRow();
                            newRow.ItemArray = Row.ItemArray;
                            results.Rows.Add(newRow);
                        }
                        catch (Exception ex) { }
                    }
                }

                return results;
            }
            return null;
        }
        /// <summary>
        /// Appends the StrengthClass row for one grade to the caller's table. An unknown grade adds
        /// nothing. A duplicate is dropped only if tbGrade has a key constraint that makes Add
        /// throw.
        /// </summary>
        private void AddGradeRow(DataTable tbGrade, string grade)
        {
            string Query = "SELECT * FROM [StrengthClass] WHERE [Key] = '" + EscapeSqlLiteral(grade) + "'";

            DataTable TbBase = ReadTable("StrengthClass", Query);
            foreach (DataRow Row in TbBase.Rows)
            {
                try
                {
                    DataRow newRow = tbGrade.NewRow();
                    newRow.ItemArray = Row.ItemArray;
                    tbGrade.Rows.Add(newRow);
                }
                catch (Exception ex) { }
            }
        }
        /// <summary>
        /// Sources uses its Short column as both the key and the display text.
        /// </summary>
        public DataTable getSources(out string keyColName, out string displayColName)
        {
            keyColName = "Short";
            displayColName = "Short";
            try
            {
                string cmdText = "SELECT * FROM [Sources]";
                return ReadTable("Sources", cmdText);
            }
            catch (Exception ex)
            { return null; }
        }
        /// <summary>
        /// Loads Sources with schema and data for editing and later saving through
        /// SaveSourcesTable.
        /// </summary>
        public DataTable GetSourcesTable()
        {
            DataTable TbBase = new DataTable("Sources");

            //Create a new connection that is separate from our base one so it is possible that the partner is on a different database
            using (OdbcConnection connCur = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
            {
                string cmdtext = string.Format("SELECT * FROM {0}", "Sources");
                //Create a new adapter that uses that connection to get the current table information out of the database and build
                // identical fields to populate into.
                OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
                dataAdapter.SelectCommand = new OdbcCommand(cmdtext, connCur);
                OdbcCommandBuilder Updatedata = new OdbcCommandBuilder(dataAdapter);
                Updatedata.QuotePrefix = "[";
                Updatedata.QuoteSuffix = "]";
                connCur.Open();

                dataAdapter.FillSchema(TbBase, SchemaType.Source);
                dataAdapter.Fill(TbBase);
                dataAdapter.Dispose();
                connCur.Close();
            }
            return TbBase;
        }
        /// <summary>
        /// An empty long name falls back to the short name, so Long is always filled. A null
        /// longName is stored as it is.
        /// </summary>
        public void CreateSourcesRow(DataRow newRow, string shortName, string longName)
        {
            newRow["Short"] = shortName;
            if (longName == "")
                longName = shortName;
            newRow["Long"] = longName;
        }
        public object[] CreateFindParameters4Sources(string key)
        {
            return new object[] { key };
        }
        /// <summary>
        /// Builds a DataTable.Select filter expression on Short, not SQL sent to the database.
        /// </summary>
        public string CreateSearchParameters4Sources(string key)
        {
            string query = "Short = '" + key + "'";
            return query;
        }
        /// <summary>
        /// Uses the same delete, modify, insert order as SaveGradeTable, for the same reason.
        /// </summary>
        public void SaveSourcesTable(DataTable newTable)
        {
            //Create a new connection that is separate from our base one so it is possible that the partner is on a different database
            using (OdbcConnection connCur = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
            {
                string cmdtext = string.Format("SELECT * FROM {0}", "Sources");
                //Create a new adapter that uses that connection to get the current table information out of the database and build
                // identical fields to populate into.
                OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
                dataAdapter.SelectCommand = new OdbcCommand(cmdtext, connCur);
                OdbcCommandBuilder Updatedata = new OdbcCommandBuilder(dataAdapter);
                Updatedata.QuotePrefix = "[";
                Updatedata.QuoteSuffix = "]";
                connCur.Open();

                dataAdapter.Update(newTable.Select(null, null, DataViewRowState.Deleted));
                dataAdapter.Update(newTable.Select(null, null, DataViewRowState.ModifiedCurrent));
                dataAdapter.Update(newTable.Select(null, null, DataViewRowState.Added));
                dataAdapter.Dispose();
                connCur.Close();
            }
        }
        /// <summary>
        /// Returns the Sources rows named by each row's Source column. Returns null when the input
        /// is empty.
        /// </summary>
        public DataTable GetSourcesRows(DataTable tbAncNames)
        {
            //Create a structure for the table to cover what we will copy.
            if (tbAncNames.Rows.Count > 0)
            {
                DataTable results = new DataTable("Sources");

                //Create a new connection that is separate from our base one so it is possible that the partner is on a different database
                using (OdbcConnection connCur = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
                {
                    string cmdtext = string.Format("SELECT * FROM {0}", "Sources");
                    //Create a new adapter that uses that connection to get the current table information out of the database and build
                    // identical fields to populate into.
                    OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
                    dataAdapter.SelectCommand = new OdbcCommand(cmdtext, connCur);
                    OdbcCommandBuilder Updatedata = new OdbcCommandBuilder(dataAdapter);
                    Updatedata.QuotePrefix = "[";
                    Updatedata.QuoteSuffix = "]";
                    connCur.Open();

                    //Really only need to get the schema so we can add new rows based on these fields.
                    dataAdapter.FillSchema(results, SchemaType.Source);
                    dataAdapter.Dispose();
                    connCur.Close();
                }

                foreach (DataRow loopRow in tbAncNames.Rows)
                {
                    string Query = "SELECT * FROM [Sources] WHERE [Short] = '" + EscapeSqlLiteral(loopRow["Source"].ToString()) + "'";

                    DataTable TbBase = ReadTable("Sources", Query);
                    foreach (DataRow Row in TbBase.Rows)
                    {
                        try
                        {
                            DataRow newRow = results.NewRow();
                            newRow.ItemArray = Row.ItemArray;
                            results.Rows.Add(newRow);
                        }
                        catch (Exception ex) { }
                    }
                }

                return results;
            }
            return null;
        }
        /// <summary>
        /// Appends the Sources row for one short name to the caller's table. An unknown source adds
        /// nothing.
        /// </summary>
        private void AddSourcesRow(DataTable tbSources, string source)
        {
            string Query = "SELECT * FROM [Sources] WHERE [Short] = '" + EscapeSqlLiteral(source) + "'";

            DataTable TbBase = ReadTable("Sources", Query);
            foreach (DataRow Row in TbBase.Rows)
            {
                try
                {
                    DataRow newRow = tbSources.NewRow();
                    newRow.ItemArray = Row.ItemArray;
                    tbSources.Rows.Add(newRow);
                }
                catch (Exception ex) { }
            }
        }
        /// <summary>
        /// Anchor standard functions
        /// </summary>
        /// <param name="displayColName"></param>
        /// <param name="keyColName"></param>
        public DataTable getAnchorsStandard(out string displayColName, out string keyColName)
        {
            // Unlike the other get methods, the out parameters here come display first, then key.
            keyColName = "Key";
            displayColName = "RunName";
            try
            {
                string cmdText = "SELECT * FROM [AnchorsStandard]";
                return ReadTable("AnchorsStandard", cmdText);
            }
            catch (Exception ex)
            { return null; }
        }
        /// <summary>
        /// Adds an AnchorsStandard row using the name as both key and display text, but only if no
        /// row with that key exists yet. If the key is already present, nothing is written.
        /// </summary>
        public void AddAnchorToStandard(string anchorName, string author)
        {
            //Create a new connection that is separate from our base one so it is possible that the partner is on a different database
            using (OdbcConnection connCur = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
            {
                DataTable TbBase = new DataTable("AnchorsStandard");

                string cmdtext = string.Format("SELECT * FROM {0}", "AnchorsStandard");
                //Create a new adapter that uses that connection to get the current table information out of the database and build
                // identical fields to populate into.
                OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
                dataAdapter.SelectCommand = new OdbcCommand(cmdtext, connCur);
                OdbcCommandBuilder Updatedata = new OdbcCommandBuilder(dataAdapter);
                Updatedata.QuotePrefix = "[";
                Updatedata.QuoteSuffix = "]";
                connCur.Open();

                dataAdapter.FillSchema(TbBase, SchemaType.Source);
                // The full table is loaded so the new row is added to a table whose schema matches
                // the generated insert command.
                dataAdapter.Fill(TbBase);

                string cmdtext2 = "SELECT * FROM [AnchorsStandard] WHERE [Key] = '" + EscapeSqlLiteral(anchorName) + "'";
                // The existence check reads through ReadTable rather than the loaded TbBase.
                DataTable Tb = ReadTable("AnchorsStandard", cmdtext2);
                if (Tb.Rows.Count == 0)
                {
                    DataRow newRow = TbBase.NewRow();
                    newRow["Key"] = anchorName;
                    newRow["RunName"] = anchorName;
                    newRow["OwnerText"] = author;
                    TbBase.Rows.Add(newRow);

                    // A failed write is swallowed, so callers cannot tell whether the anchor was
                    // stored.
                    try
                    {
                        // Only the newly added row is pending here, so in practice only the insert
                        // runs.
                        dataAdapter.Update(TbBase.Select(null, null, DataViewRowState.Deleted));
                        dataAdapter.Update(TbBase.Select(null, null, DataViewRowState.ModifiedCurrent));
                        dataAdapter.Update(TbBase.Select(null, null, DataViewRowState.Added));
                    }
                    catch (Exception) { }
                }
                dataAdapter.Dispose();
                connCur.Close();
            }
        }
        /// <summary>
        /// Removes every AnchorsStandard row with this key. A key with no match writes nothing. The
        /// Select filter uses the name with single quotes doubled.
        /// </summary>
        public void DeleteAnchorFromStandard(string anchorName)
        {
            //Create a new connection that is separate from our base one so it is possible that the partner is on a different database
            using (OdbcConnection connCur = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
            {
                DataTable TbBase = new DataTable("AnchorsStandard");

                string cmdtext = string.Format("SELECT * FROM {0}", "AnchorsStandard");
                //Create a new adapter that uses that connection to get the current table information out of the database and build
                // identical fields to populate into.
                OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
                dataAdapter.SelectCommand = new OdbcCommand(cmdtext, connCur);
                OdbcCommandBuilder Updatedata = new OdbcCommandBuilder(dataAdapter);
                Updatedata.QuotePrefix = "[";
                Updatedata.QuoteSuffix = "]";
                connCur.Open();

                dataAdapter.FillSchema(TbBase, SchemaType.Source);
                dataAdapter.Fill(TbBase);

                DataRow[] rows = TbBase.Select("Key = '" + EscapeSqlLiteral(anchorName) + "'");
                foreach (DataRow loopRow in rows)
                {
                    // Delete only marks the rows, and the Update below sends the DELETE commands.
                    loopRow.Delete();
                }
                dataAdapter.Update(TbBase.Select(null, null, DataViewRowState.Deleted));

                dataAdapter.Dispose();
                connCur.Close();
            }
        }
        /// <summary>
        /// Returns the rows for one standard key, which is an empty table when none match, or null
        /// if the read throws.
        /// </summary>
        public DataTable GetAnchorFromStandard(string anchorKey)
        {
            try
            {
                string cmdText = "SELECT * FROM [AnchorsStandard] WHERE [Key] = '" + EscapeSqlLiteral(anchorKey) + "'";
                return ReadTable("AnchorsStandard", cmdText);
            }
            catch (Exception ex)
            { return null; }
        }
        /// <summary>
        /// Sets RunName on every row with this key, leaving the key unchanged. Returns false only
        /// when the write throws. A key that matches no row still returns true.
        /// </summary>
        public bool RenameAnchorFromStandard(string key, string newName)
        {
            bool ok = true;
            //Create a new connection that is separate from our base one so it is possible that the partner is on a different database
            using (OdbcConnection connCur = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
            {
                DataTable TbBase = new DataTable("AnchorsStandard");

                string cmdtext = string.Format("SELECT * FROM {0}", "AnchorsStandard");
                //Create a new adapter that uses that connection to get the current table information out of the database and build
                // identical fields to populate into.
                OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
                dataAdapter.SelectCommand = new OdbcCommand(cmdtext, connCur);
                OdbcCommandBuilder Updatedata = new OdbcCommandBuilder(dataAdapter);
                Updatedata.QuotePrefix = "[";
                Updatedata.QuoteSuffix = "]";
                connCur.Open();

                dataAdapter.FillSchema(TbBase, SchemaType.Source);
                dataAdapter.Fill(TbBase);

                DataRow[] rows = TbBase.Select("Key = '" + EscapeSqlLiteral(key) + "'");
                foreach (DataRow loopRow in rows)
                {
                    loopRow["RunName"] = newName;
                }
                try
                {
                    dataAdapter.Update(TbBase.Select(null, null, DataViewRowState.ModifiedCurrent));
                }
                catch { ok = false; }

                dataAdapter.Dispose();
                connCur.Close();

                return ok;
            }
        }
        /// <summary>
        /// Only sets the value on the row. Nothing is written to the database here.
        /// </summary>
        public void ModifyAnchorStandard(DataRow newRow, string standard)
        {
            newRow["Standard"] = standard;
        }
        /// <summary>
        /// Anchor classes
        /// Anchor classes has a relation with anchor standard. To add or delete anchors use anchor standard methods
        /// </summary>
        /// <param name="keyColName"></param>
        /// <param name="displayColName"></param>
        public DataTable getAnchorClasses(out string keyColName, out string displayColName)
        {
            // Anchor classes are keyed by a numeric ID, not by the Key column the other tables
            // use.
            keyColName = "ID";
            displayColName = "RunName";
            try
            {
                string cmdText = "SELECT * FROM [AnchorsClass]";
                return ReadTable("AnchorsClass", cmdText);
            }
            catch (Exception ex)
            { return null; }
        }
        /// <summary>
        /// Anchor name functions
        /// </summary>
        public DataTable GetAnchorsNameTable()
        {
            // Loads AnchorsName with schema and data. GetAnchorsNameNextID searches this kind of
            // table for a free ID.
            DataTable TbBase = new DataTable("AnchorsName");

            //Create a new connection that is separate from our base one so it is possible that the partner is on a different database
            using (OdbcConnection connCur = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
            {
                string cmdtext = string.Format("SELECT * FROM {0}", "AnchorsName");
                //Create a new adapter that uses that connection to get the current table information out of the database and build
                // identical fields to populate into.
                OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
                dataAdapter.SelectCommand = new OdbcCommand(cmdtext, connCur);
                OdbcCommandBuilder Updatedata = new OdbcCommandBuilder(dataAdapter);
                Updatedata.QuotePrefix = "[";
                Updatedata.QuoteSuffix = "]";
                connCur.Open();

                dataAdapter.FillSchema(TbBase, SchemaType.Source);
                dataAdapter.Fill(TbBase);
                dataAdapter.Dispose();
                connCur.Close();
            }
            return TbBase;
        }
        /// <summary>
        /// Name is required and returns null when empty. The other filters are optional: an empty
        /// Grade or SetName, or a Diameter of zero or less, adds no condition.
        /// </summary>
        public DataTable GetAnchorsNameRows(string Name, string Grade, double Diameter, string SetName)
        {
            try
            {
                if (Name != "")
                {
                    string cmdText = "SELECT * FROM [AnchorsName] WHERE [Standard] = '" + EscapeSqlLiteral(Name) + "'";
                    if (Grade != "")
                        cmdText += " AND [MaterialKey] = '" + EscapeSqlLiteral(Grade) + "'";
                    if (Diameter > 0)
                        cmdText += " AND [Diameter] = " + Diameter.ToString(CultureInfo.InvariantCulture);
                    if (SetName != "")
                        cmdText += " AND [SetName] = '" + EscapeSqlLiteral(SetName) + "'";

                    return ReadTable("AnchorsName", cmdText);
                }
                return null;
            }
            catch (Exception ex)
            { return null; }
        }
        /// <summary>
        /// This function helps to figure out the unique key in AnchorName table, starting at ODBC_NewKeyValueStart.
        /// </summary>
        /// <param name="tb"></param>
        public int GetAnchorsNameNextID(DataTable tb)
        {
            // Returns the first ID at or above the configured start value that is not used in tb.
            // It fills gaps rather than going past the highest ID. For example, with a start of
            // 1000 and IDs 1000, 1001 and 1003 present, it returns 1002. Only the rows in tb are
            // checked, not the database.
            int result = 0;
            result = AstorSettings.Instance.GetDefaultInt("ODBC_NewKeyValueStart");
            string query = "ID = ";

            while (true)
            {
                // An ID column that is not numeric would make the comparison fail or never match.
                DataRow[] foundRows = tb.Select(query + result.ToString());
                if (foundRows.Length <= 0)
                    break;
                else
                    result++;
            }
            return result;
        }
        public int GetAnchorsNameCurrentID(DataRow row)
        {
            // Throws if ID is DBNull, for example on a new row that has not been given an ID yet.
            return Convert.ToInt32(row["ID"]);
        }
        public void ModifyAnchorNameID(DataRow row, int id)
        {
            row["ID"] = id; ;
        }
    }
}
