namespace Autodesk.RenreDex.DotNetRoots.DatabaseAccess
{
    using System;
    using System.Data;
    using System.Data.Odbc;
    /// <summary>
    /// Database that holds all the data for anchors and vertical light trend towers.
    /// </summary>
    public sealed partial class AstorBase : DatabaseAccessBasis
    {
        /// <summary>
        /// Doubles single quotes so a value can be placed inside a quoted literal.
        /// </summary>
        /// <param name="value">Value to escape.</param>
        /// <returns>The escaped value.</returns>
        private static string EscapeQuotes(string value)
        {
            // A null value passes through as null, so callers building a literal from it get an
            // empty string in the concatenation.
            return value == null ? null : value.Replace("'", "''");
        }

        #region Anchors Hole Definition
        public DataTable GetAnchorsHoleDefinitionTable()
        {
            var dataTable = new DataTable("AnchorsHoleDefinition");

            using (OdbcConnection ODBCconn = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.kAstorBase)))
            {
                string queryString = string.Format("SELECT * FROM {0}", "AnchorsHoleDefinition");
                var dataAdapter = new OdbcDataAdapter();
                dataAdapter.SelectCommand = new OdbcCommand(queryString, ODBCconn);
                OdbcCommandBuilder commandBuilder = new OdbcCommandBuilder(dataAdapter);
                // Bracket quoting lets the generated insert, update and delete commands handle
                // column names with spaces, such as "Diameter1 (mm)".
                commandBuilder.QuotePrefix = "[";
                commandBuilder.QuoteSuffix = "]";
                ODBCconn.Open();
                // FillSchema brings in the primary key, which the command builder needs to
                // generate update and delete commands.
                dataAdapter.FillSchema(dataTable, SchemaType.Source);
                dataAdapter.Fill(dataTable);
                dataAdapter.Dispose();
                ODBCconn.Close();
            }

            return dataTable;
        }

        /// <summary>
        /// Only rows whose state is Deleted, Modified or Added are written; unchanged rows are left
        /// alone. Any failure is passed on to the caller.
        /// </summary>
        public void SaveAnchorsHoleDefinitionTable(DataTable newTable)
        {
            using (OdbcConnection ODBCconn = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.kAstorBase)))
            {
                try
                {
                    string queryString = string.Format("SELECT * FROM {0}", "AnchorsHoleDefinition");
                    OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
                    dataAdapter.SelectCommand = new OdbcCommand(queryString, ODBCconn);
                    OdbcCommandBuilder commandBuilder = new OdbcCommandBuilder(dataAdapter);
                    commandBuilder.QuotePrefix = "[";
                    commandBuilder.QuoteSuffix = "]";
                    ODBCconn.Open();
                    // Deletions go first so that a row removed and re-added with the same key does
                    // not clash with the old row still in the file.
                    dataAdapter.Update(newTable.Select(null, null, DataViewRowState.Deleted));
                    dataAdapter.Update(newTable.Select(null, null, DataViewRowState.ModifiedCurrent));
                    // After each Update the written rows are accepted, so a later save of the same
                    // table writes only rows changed since then.
                    dataAdapter.Update(newTable.Select(null, null, DataViewRowState.Added));
                    dataAdapter.Dispose();
                    ODBCconn.Close();
                }
                catch (Exception e)
                {
                    throw;
                }
            }
        }
        #endregion //Anchors Hole Definition

        #region Anchor Editor

        /// <summary>
        /// Exports the anchor information for a given anchor and all its related data to an access database.
        /// </summary>
        /// <param name="DatabaseName">Database connection string.</param>
        /// <param name="Name">Name of anchor.</param>
        /// <param name="Grade">Grade of anchor.</param>
        /// <param name="Diameter">Diameter of anchor.</param>
        /// <param name="SetName">Set name of anchor.</param>
        public void ExportAnchorEditorAnchor(string DatabaseName, string Name, string Grade, double Diameter, string SetName)
        {
            // Get the Data Tables
            DataTable datStandard = this.GetAnchorFromStandard(Name);
            // Every other table is collected through the AnchorsName rows, so an anchor with no
            // matching name row exports empty related tables.
            DataTable datAnchorsName = this.GetAnchorsNameRows(Name, Grade, Diameter, SetName);
            DataTable datAnchorsDef = this.GetAnchorsDefRows(datAnchorsName);
            DataTable datGradeDef = this.GetGradeRows(datAnchorsName);
            DataTable datSources = this.GetSourcesRows(datAnchorsName);
            DataTable datDiameters = this.GetDiameterRows(datAnchorsName);
            DataTable datSets = this.GetSetsRows(datAnchorsName);
            DataTable datDistances = this.GetDiameterParameterRows(datAnchorsName);
            // Set nuts depend on the grade, source, diameter and distance rows already collected,
            // so those must be read first.
            DataTable datSetNuts = this.GetSetNutsRows(datAnchorsName, datGradeDef, datSources, datDiameters, datDistances);
            DataTable datAnchorHoles = this.GetAnchorsHoleRows(datAnchorsName);

            // DatabaseName is a file path placed in DBQ. SaveTable reads each target table first,
            // so the file must already contain tables with these names.
            string connectString = "DRIVER={Microsoft Access Driver (*.mdb)};UID=;PWD=;Database=" + DatabaseName;
            try
            {
                // Save Tables
                this.SaveTable(connectString, datAnchorsDef);
                this.SaveTable(connectString, datDiameters);
                this.SaveTable(connectString, datDistances);
                this.SaveTable(connectString, datAnchorsName);
                this.SaveTable(connectString, datSetNuts);
                this.SaveTable(connectString, datSets);
                this.SaveTable(connectString, datSources);
                this.SaveTable(connectString, datStandard);
                this.SaveTable(connectString, datGradeDef);
                this.SaveTable(connectString, datAnchorHoles);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Imports all the anchor data from a database to this one.
        /// </summary>
        /// <param name="DatabaseName">Database connection string.</param>
        public void ImportAnchorEditorAnchor(string DatabaseName)
        {
            // Same driver string as the export, so a file written by ExportAnchorEditorAnchor can
            // be read back here.
            string connectString = "DRIVER={Microsoft Access Driver (*.mdb)};UID=;PWD=;Database=" + DatabaseName;
            try
            {
                // GetTables
                DataTable datStandard = this.OpenTable(connectString, "AnchorsStandard");
                DataTable datAnchorsName = this.OpenTable(connectString, "AnchorsName");
                DataTable datAnchorsDef = this.OpenTable(connectString, "AnchorsDefinition");
                DataTable datGradeDef = this.OpenTable(connectString, "StrengthClass");
                DataTable datSources = this.OpenTable(connectString, "Sources");
                DataTable datDiameters = this.OpenTable(connectString, "BoltsDiameters");
                DataTable datSets = this.OpenTable(connectString, "Sets");
                DataTable datDistances = this.OpenTable(connectString, "BoltsDistances");
                DataTable datSetNuts = this.OpenTable(connectString, "SetNutsBolts");
                // OpenTable returns null for a table it cannot read, so a file without
                // AnchorsHoleDefinition still imports; ConvertAndSaveTables checks for that null.
                var datAnchorHoles = this.OpenTable(connectString, "AnchorsHoleDefinition");

                // The import target is this object's own connection, not the kAstorBase data
                // source used by the other methods.
                string newConnectString = connectionString;

                // Write Tables
                this.SaveTable(newConnectString, datDiameters);
                this.SaveTable(newConnectString, datDistances);
                this.SaveTable(newConnectString, datSetNuts);
                this.SaveTable(newConnectString, datSets);
                this.SaveTable(newConnectString, datSources);
                this.SaveTable(newConnectString, datStandard);
                this.SaveTable(newConnectString, datGradeDef);
                // Anchor names, definitions and holes are last because they get new IDs, and their
                // links must be rewritten rather than copied.
                this.ConvertAndSaveTables(newConnectString, datAnchorsName, datAnchorsDef, datAnchorHoles);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Save a table in another database.
        /// </summary>
        /// <param name="connstr">Connection to other database.</param>
        /// <param name="dt">Table to save.</param>
        private void SaveTable(string connstr, DataTable dt)
        {
            //  Read the table definition
            DataTable retTable = new DataTable(dt.TableName);
            using (OdbcConnection ODBCconn = new OdbcConnection(connstr))
            {
                try
                {
                    string queryString = string.Format("SELECT * FROM {0}", dt.TableName);
                    OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
                    dataAdapter.SelectCommand = new OdbcCommand(queryString, ODBCconn);
                    OdbcCommandBuilder commandBuilder = new OdbcCommandBuilder(dataAdapter);
                    commandBuilder.QuotePrefix = "[";
                    commandBuilder.QuoteSuffix = "]";
                    ODBCconn.Open();
                    // FillSchema sets the primary key on retTable, so a row whose key is already
                    // present makes Rows.Add throw.
                    dataAdapter.FillSchema(retTable, SchemaType.Source);
                    dataAdapter.Fill(retTable);
                    foreach (DataRow row in dt.Rows)
                    {
                        // A row that cannot be added, for example a duplicate key, is skipped and
                        // the remaining rows are still copied.
                        try
                        {
                            DataRow newRow = retTable.NewRow();
                            newRow.ItemArray = row.ItemArray;
                            retTable.Rows.Add(newRow);
                        }
                        catch (Exception exx)
                        {
                        }
                    }

                    dataAdapter.Update(retTable.Select(null, null, DataViewRowState.Deleted));
                    dataAdapter.Update(retTable.Select(null, null, DataViewRowState.ModifiedCurrent));
                    dataAdapter.Update(retTable.Select(null, null, DataViewRowState.Added));

                    dataAdapter.Dispose();
                    ODBCconn.Close();
                }
                catch (Exception e)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Opens a table and gets its contents.
        /// </summary>
        /// <param name="connstr">Connection string.</param>
        /// <param name="tableName">Table name.</param>
        /// <returns>The Table's contents.</returns>
        private DataTable OpenTable(string connstr, string tableName)
        {
            //  Read the table definition
            DataTable retTable = new DataTable(tableName);
            using (OdbcConnection ODBCconn = new OdbcConnection(connstr))
            {
                try
                {
                    string queryString = string.Format("SELECT * FROM {0}", tableName);
                    OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
                    dataAdapter.SelectCommand = new OdbcCommand(queryString, ODBCconn);
                    OdbcCommandBuilder commandBuilder = new OdbcCommandBuilder(dataAdapter);
                    commandBuilder.QuotePrefix = "[";
                    commandBuilder.QuoteSuffix = "]";
                    ODBCconn.Open();
                    dataAdapter.FillSchema(retTable, SchemaType.Source);
                    dataAdapter.Fill(retTable);
                    dataAdapter.Dispose();
                    ODBCconn.Close();
                    return retTable;
                }
                catch (Exception e)
                {
                }
            }

            return null;
        }

        /// <summary>
        /// Converts and saves a table in this database.
        /// </summary>
        /// <param name="ConnectStr">Connection of external database.</param>
        /// <param name="tbAncNames">Convertable table.</param>
        /// <param name="tbAncDef">Convertable table.</param>
        /// <param name="tbAncHoles">Convertable table</param>
        private void ConvertAndSaveTables(string ConnectStr, DataTable tbAncNames, DataTable tbAncDef, DataTable tbAncHoles)
        {
            // Get the tables where the converted table will be stored
            DataTable cvtAncNames = this.GetAnchorsNameTable();
            DataTable cvtAncDef = this.GetAnchorsDefinitionTable();
            DataTable cvtAncHoles = this.GetAnchorsHoleDefinitionTable();

            // loop through all rows
            foreach (DataRow ancName in tbAncNames.Rows)
            {
                //   Get the filter criteria from the AnchorsName database
                string standard = ancName["Standard"].ToString();
                string material = ancName["MaterialKey"].ToString();
                // A null Diameter in the imported row throws here, outside the try, and stops the
                // whole import loop.
                double diameter = System.Convert.ToDouble(ancName["Diameter"]);
                string setName = ancName["SetName"].ToString();

                try
                {
                    // get the ancore names row if the exist
                    string queryString = "SELECT * FROM [AnchorsName]" +
                        "WHERE [Standard] = '" + EscapeQuotes(standard) +
                        "' AND [MaterialKey] = '" + EscapeQuotes(material) +
                        "' AND [Diameter] = " + diameter.ToString(System.Globalization.CultureInfo.InvariantCulture) +
                        " AND [SetName] = '" + EscapeQuotes(setName) + "'";
                    DataTable exAncName = ReadTable("AnchorsName", queryString);
                    // oldID is the key in the imported file; it links that file's definition and
                    // hole rows to this name row.
                    int oldID = System.Convert.ToInt32(ancName["ID"]);
                    if (exAncName.Rows.Count == 0)
                    {
                        // We need to add a new entry
                        int ID = this.GetAnchorsNameNextID(cvtAncNames);
                        DataRow newNameRow = cvtAncNames.NewRow();
                        // The whole row is copied first, then ID is overwritten, so every other
                        // column keeps the imported value.
                        newNameRow.ItemArray = ancName.ItemArray;
                        newNameRow["ID"] = ID;
                        cvtAncNames.Rows.Add(newNameRow);

                        // Get relevant rows from AnchorDefinition
                        string filterCString = this.GetAnchorsDefinitionFilterCriteria((oldID));
                        DataRow[] exADefs = tbAncDef.Select(filterCString);
                        foreach (DataRow exADef in exADefs)
                        {
                            try
                            {
                                int nextID = this.GetAnchorsDefinitionNextID(cvtAncDef);
                                DataRow newADefRow = cvtAncDef.NewRow();
                                newADefRow.ItemArray = exADef.ItemArray;
                                newADefRow["ID"] = nextID;
                                // AnchorID is pointed at the new name ID so the definition follows
                                // the renumbered anchor.
                                newADefRow["AnchorID"] = ID;
                                cvtAncDef.Rows.Add(newADefRow);
                            }
                            catch (Exception exp)
                            {
                            }
                        }

                        if (tbAncHoles != null)
                        {
                            // Add Anchor Holes
                            string filterAncHolesCString = "AnchorNameID = " + oldID.ToString();
                            DataRow[] ancHoles = tbAncHoles.Select(filterAncHolesCString);
                            if (ancHoles.Length > 0)
                            {
                                foreach (DataRow exAH in ancHoles)
                                {
                                    DataRow newAHRow = cvtAncHoles.NewRow();
                                    newAHRow.ItemArray = exAH.ItemArray;
                                    // The next ID is read after each add, so several holes for one
                                    // anchor each get a distinct ID.
                                    int nextIDAH = this.GetAnchorHoleNextID(cvtAncHoles);
                                    newAHRow["ID"] = nextIDAH;
                                    // AnchorNameID is remapped the same way as AnchorID in the
                                    // definitions.
                                    newAHRow["AnchorNameID"] = ID;
                                    cvtAncHoles.Rows.Add(newAHRow);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Get the anchor name.
                        int ID = System.Convert.ToInt32(exAncName.Rows[0]["ID"]);
                        // We need to check all anchor definitions
                        string filterCString = this.GetAnchorsDefinitionFilterCriteria(oldID);
                        DataRow[] exADefs = tbAncDef.Select(filterCString);
                        foreach (DataRow exADef in exADefs)
                        {
                            // Get the length
                            double length = System.Convert.ToDouble(exADef["Length"]);
                            // A definition is treated as a duplicate when the anchor already has
                            // one with the same Length. For example, an existing length of 300
                            // skips an imported row of 300 but adds one of 400.
                            string filtString = "AnchorID = " + ID.ToString() + " AND Length = " + length.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            DataRow[] exEADef = cvtAncDef.Select(filtString);
                            if (exEADef.Length == 0)
                            {
                                int nextID = this.GetAnchorsDefinitionNextID(cvtAncDef);
                                // The imported row itself is edited before copying, so tbAncDef no
                                // longer holds the original IDs for this row afterwards.
                                exADef["ID"] = nextID;
                                exADef["AnchorID"] = ID;
                                DataRow newADefRow = cvtAncDef.NewRow();
                                newADefRow.ItemArray = exADef.ItemArray;
                                cvtAncDef.Rows.Add(newADefRow);
                            }
                        }

                        if (tbAncHoles != null)
                        {
                            // Add Anchor Holes
                            string filterAncHolesCString = "AnchorNameID = " + oldID.ToString();
                            DataRow[] ancHoles = tbAncHoles.Select(filterAncHolesCString);
                            if (ancHoles.Length > 0)
                            {
                                DataRow[] exANH = cvtAncHoles.Select("AnchorNameID = " + ID.ToString());
                                foreach (DataRow exAH in ancHoles)
                                {
                                    if (exANH.Length == 0)
                                    {
                                        DataRow newAHRow = cvtAncHoles.NewRow();
                                        int nextIDAH = this.GetAnchorHoleNextID(cvtAncHoles);
                                        exAH["ID"] = nextIDAH;
                                        exAH["AnchorNameID"] = ID;
                                        newAHRow.ItemArray = exAH.ItemArray;
                                        cvtAncHoles.Rows.Add(newAHRow);
                                    }
                                }
                            }
                        }
                    }

                    // save the converted tables
                    this.SaveAnchorsNameTable(cvtAncNames);
                    this.SaveAnchorsDefinitionTable(cvtAncDef);
                    this.SaveAnchorsHoleDefinitionTable(cvtAncHoles);
                }
                catch (System.Exception e)
                {
                    throw;
                }
            }
        }

        #endregion // Anchor Editor
        #region Query for the Units
        /// <summary>
        /// Gets a particular type of unit table.
        /// </summary>
        /// <param name="tableName">The Name of the table.</param>
        /// <returns>Quered data table or null if not found.</returns>
        private DataTable GetUnitsTable(string tableName)
        {
            var dataTable = new DataTable(tableName);

            using (OdbcConnection ODBCconn = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.kAstorBase)))
            {
                try
                {
                    string queryString = string.Format("SELECT * FROM {0}", tableName);
                    OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
                    dataAdapter.SelectCommand = new OdbcCommand(queryString, ODBCconn);
                    OdbcCommandBuilder commandBuilder = new OdbcCommandBuilder(dataAdapter);
                    commandBuilder.QuotePrefix = "[";
                    commandBuilder.QuoteSuffix = "]";
                    ODBCconn.Open();
                    dataAdapter.FillSchema(dataTable, SchemaType.Source);
                    dataAdapter.Fill(dataTable);
                    dataAdapter.Dispose();
                    ODBCconn.Close();
                }
                catch (Exception e)
                {
                }
            }

            return dataTable;
        }

        /// <summary>
        /// Gets the units of angles table.
        /// </summary>
        /// <param name="displayName">The display name of the units.</param>
        /// <param name="keyName">The actual name of the units.</param>
        /// <returns>Quered data table.</returns>
        public DataTable GetUnitsOfAngleTable(out string displayName, out string keyName)
        {
            displayName = "RunName";
            keyName = "Key";
            return this.GetUnitsTable("UnitsOfAngle");
        }

        /// <summary>
        /// Gets the units of area table.
        /// </summary>
        /// <param name="displayName">The display name of the units.</param>
        /// <param name="keyName">The actual name of the units.</param>
        /// <returns>Quered data table.</returns>
        public DataTable GetUnitsOfAreaTable(out string displayName, out string keyName)
        {
            displayName = "RunName";
            keyName = "Key";
            return this.GetUnitsTable("UnitsOfArea");
        }

        /// <summary>
        /// Gets the units of volume table.
        /// </summary>
        /// <param name="displayName">The display name of the units.</param>
        /// <param name="keyName">The actual name of the units.</param>
        /// <returns>Quered data table.</returns>
        public DataTable GetUnitsOfVolumeTable(out string displayName, out string keyName)
        {
            displayName = "RunName";
            keyName = "Key";
            return this.GetUnitsTable("UnitsOfVolume");
        }

        /// <summary>
        /// Gets the units of weights table.
        /// </summary>
        /// <param name="displayName">The display name of the units.</param>
        /// <param name="keyName">The actual name of the units.</param>
        /// <returns>Quered data table.</returns>
        public DataTable GetUnitsOfWeightTable(out string displayName, out string keyName)
        {
            displayName = "RunName";
            keyName = "Key";
            return this.GetUnitsTable("UnitsOfWeight");
        }

        /// <summary>
        /// Gets the basis type of the unit.
        /// </summary>
        /// <param name="row">Row containing unit data.</param>
        /// <returns>The unit Basis type.</returns>
        public int GetUnitsBasisType(DataRow row)
        {
            // Reads BasisUnit, the key that GetUnitsFormatTable and GetUnitsFactor use to look up
            // related rows.
            int ret;
            ret = System.Convert.ToInt32(row["BasisUnit"]);
            return ret;
        }

        /// <summary>
        /// Gets the units of distance table.
        /// </summary>
        /// <param name="displayName">The display name of the units.</param>
        /// <param name="keyName">The actual name of the units.</param>
        /// <returns>Quered data table.</returns>
        public DataTable GetUnitsOfDistanceTable(out string displayName, out string keyName)
        {
            displayName = "RunName";
            keyName = "Key";
            return this.GetUnitsTable("UnitsOfDistance");
        }

        /// <summary>
        /// Gets the units of area distance table.
        /// </summary>
        /// <param name="displayName">The display name of the units.</param>
        /// <param name="keyName">The actual name of the units.</param>
        /// <returns>Quered data table.</returns>
        public DataTable GetUnitsOfAreaDistanceTable(out string displayName, out string keyName)
        {
            displayName = "RunName";
            keyName = "Key";
            return this.GetUnitsTable("UnitsOfAreaPerDistance");
        }

        /// <summary>
        /// Gets the units of weight distance table.
        /// </summary>
        /// <param name="displayName">The display name of the units.</param>
        /// <param name="keyName">The actual name of the units.</param>
        /// <returns>Quered data table.</returns>
        public DataTable GetUnitsOfWeightDistanceTable(out string displayName, out string keyName)
        {
            displayName = "RunName";
            keyName = "Key";
            return this.GetUnitsTable("UnitsOfWeightPerDistance");
        }

        /// <summary>
        /// Gets the Units Format Table based on a unit row.
        /// </summary>
        /// <param name="row">Unit Row.</param>
        /// <param name="displayName">The display name of the units.</param>
        /// <param name="keyName">The actual name of the units.</param>
        /// <returns>The Unit's format.</returns>
        public DataTable GetUnitsFormatTable(DataRow row, out string displayName, out string keyName)
        {
            displayName = "RunName";
            keyName = "Key";
            // This overload looks up formats through the row's BasisUnit; the int overload takes
            // that key directly.
            int BasisUnit = System.Convert.ToInt32(row["BasisUnit"]);
            string queryString = "SELECT * FROM [UnitsType] WHERE [BasisUnitKey] = " + BasisUnit;
            return this.ReadTable("UnitsType", queryString);
        }

        /// <summary>
        /// Gets the Units Format Table based on the unit.
        /// </summary>
        /// <param name="key">Unit key to look for the Format type.</param>
        /// <param name="displayName">The display name of the units.</param>
        /// <param name="keyName">The actual name of the units.</param>
        /// <returns>The Unit's format.</returns>
        public DataTable GetUnitsFormatTable(int key, out string displayName, out string keyName)
        {
            displayName = "RunName";
            keyName = "Key";
            string queryString = "SELECT * FROM [UnitsType] WHERE [BasisUnitKey] = " + key;
            return this.ReadTable("UnitsType", queryString);
        }

        /// <summary>
        /// Gets the Units Precision Table based on a unit.
        /// </summary>
        /// <param name="key">Unit key to look for the precision type.</param>
        /// <param name="displayName">The display name of the precisions.</param>
        /// <param name="keyName">The actual name of the precisions.</param>
        /// <returns>The Unit's precisions.</returns>
        public DataTable GetUnitsPrecision(int key, out string displayName, out string keyName)
        {
            displayName = "RunName";
            keyName = "Key";

            int BasisUnit = key;
            string queryString = "SELECT * FROM [UnitsPrecision] WHERE [UnitsTypeKey] = " + BasisUnit;
            return this.ReadTable("UnitsPrecision", queryString);
        }

        /// <summary>
        /// Gets the Units Precision Table based on a unit row.
        /// </summary>
        /// <param name="row">Unit Row.</param>
        /// <param name="displayName">The display name of the precisions.</param>
        /// <param name="keyName">The actual name of the precisions.</param>
        /// <returns>The Unit's precisions.</returns>
        public DataTable GetUnitsPrecision(DataRow row, out string displayName, out string keyName)
        {
            displayName = "RunName";
            keyName = "Key";
            // The row overload uses the UnitType column, not BasisUnit, to find the precisions.
            int UnitType = System.Convert.ToInt32(row["UnitType"]);
            string queryString = "SELECT * FROM [UnitsPrecision] WHERE [UnitsTypeKey] = " + UnitType;
            return this.ReadTable("UnitsPrecision", queryString);
        }

        /// <summary>
        /// Gets the Units Other Precision Table.
        /// </summary>
        /// <param name="displayName">The display name of the precisions.</param>
        /// <param name="keyName">The actual name of the precisions.</param>
        /// <returns>The Unit's precisions.</returns>
        public DataTable GetUnitsPrecisionOther(out string displayName, out string keyName)
        {
            displayName = "RunName";
            keyName = "Key";
            string queryString = "SELECT * FROM [UnitsPrecision] WHERE [UnitsTypeKey] = 3";
            return this.ReadTable("UnitsPrecision", queryString);
        }

        /// <summary>
        /// Gets the units of densities table.
        /// </summary>
        /// <param name="displayName">The display name of the units.</param>
        /// <param name="keyName">The actual name of the units.</param>
        /// <returns>Quered data table.</returns>
        public DataTable GetUnitsOfDensityTable(out string displayName, out string keyName)
        {
            displayName = "RunName";
            keyName = "Key";
            return this.GetUnitsTable("UnitsOfDensity");
        }

        /// <summary>
        /// Gets the conversion factor from a unit, to another.
        /// </summary>
        /// <param name="row">Unit that you already have.</param>
        /// <param name="BasisUnit">BaseUnit to convert to.</param>
        /// <returns>The conversion factor between the two units.</returns>
        public double GetUnitsFactor(DataRow row, int BasisUnit)
        {
            double resultFactor = 1.0;

            string queryString = "SELECT [FactorToBasis] FROM [Units] WHERE [Key] = " + BasisUnit;
            DataTable dt = this.ReadTable("Units", queryString);
            if (dt.Rows.Count > 0)
            {
                DataRow trow = dt.Rows[0];
                double basisFactor = System.Convert.ToDouble(trow["FactorToBasis"]);
                resultFactor = System.Convert.ToDouble(row["Units"]) * basisFactor;
            }

            return resultFactor;
        }

        /// <summary>
        /// Gets the units of stresses table.
        /// </summary>
        /// <param name="displayName">The display name of the units.</param>
        /// <param name="keyName">The actual name of the units.</param>
        /// <returns>Quered data table.</returns>
        public DataTable GetUnitsOfStressTable(out string displayName, out string keyName)
        {
            displayName = "RunName";
            keyName = "Key";
            return this.GetUnitsTable("UnitsOfStress");
        }

        /// <summary>
        /// Gets the Units of Stress Precisions based on a unit row.
        /// </summary>
        /// <param name="row">Unit Row.</param>
        /// <param name="displayName">The display name of the units.</param>
        /// <param name="keyName">The actual name of the units.</param>
        /// <returns>The Unit's precisions.</returns>
        public DataTable GetUnitsOfStressPrecision(DataRow row, out string displayName, out string keyName)
        {
            displayName = "RunName";
            keyName = "Key";

            int BasisUnit = System.Convert.ToInt32(row["BasisUnit"]);
            string queryString = "SELECT * FROM [UnitsType] WHERE [BasisUnitKey] = " + BasisUnit;
            DataTable dt = this.ReadTable("UnitsType", queryString);
            if (dt.Rows.Count > 0)
            {
                // Only the first matching UnitsType row is used when several share the basis key.
                DataRow trow = dt.Rows[0];
                BasisUnit = System.Convert.ToInt32(trow["Key"]);
                queryString = "SELECT * FROM [UnitsPrecision] WHERE [UnitsTypeKey] = " + BasisUnit;
                return this.ReadTable("UnitsPrecision", queryString);
            }

            return null;
        }

        /// <summary>
        /// Gets the units of forces table.
        /// </summary>
        /// <param name="displayName">The display name of the units.</param>
        /// <param name="keyName">The actual name of the units.</param>
        /// <returns>Quered data table.</returns>
        public DataTable GetUnitsOfForceTable(out string displayName, out string keyName)
        {
            displayName = "RunName";
            keyName = "Key";
            return this.GetUnitsTable("UnitsOfForce");
        }

        /// <summary>
        /// Gets the units of moments table.
        /// </summary>
        /// <param name="displayName">The display name of the units.</param>
        /// <param name="keyName">The actual name of the units.</param>
        /// <returns>Quered data table.</returns>
        public DataTable GetUnitsOfMomentTable(out string displayName, out string keyName)
        {
            displayName = "RunName";
            keyName = "Key";
            return this.GetUnitsTable("UnitsOfMoment");
        }
        #endregion //End Set of Units //
        #region Bolt Data Handling

        /// <summary>
        /// Gets the Table for the Bolts Standards.
        /// </summary>
        /// <param name="displayColName">The display name of the bolts.</param>
        /// <param name="keyColName">The actual name of the bolts.</param>
        /// <returns>Quered data table.</returns>
        public DataTable getBoltStandard(out string displayColName, out string keyColName)
        {
            keyColName = "Key";
            displayColName = "RunName";
            try
            {
                string queryString = "SELECT * FROM [Standard]";
                return this.ReadTable("Standard", queryString);
            }
            catch (Exception E)
            {
            }

            // Null is returned only when reading the Standard table throws.
            return null;
        }

        /// <summary>
        /// Adds a New Bolt to a standard.
        /// </summary>
        /// <param name="anchorName">Bolt Standard Name.</param>
        /// <param name="author">Author info.</param>
        /// <param name="autoLength">Will autocalculate lengths or not.</param>
        public void AddBoltToStandard(string anchorName, string author, bool autoLength)
        {
            try
            {
                using (OdbcConnection ODBCconn = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.kAstorBase)))
                {
                    DataTable newTable = new DataTable("Standard");
                    string queryString2 = string.Format("SELECT * FROM {0}", "Standard");
                    OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
                    dataAdapter.SelectCommand = new OdbcCommand(queryString2, ODBCconn);
                    OdbcCommandBuilder commandBuilder = new OdbcCommandBuilder(dataAdapter);
                    commandBuilder.QuotePrefix = "[";
                    commandBuilder.QuoteSuffix = "]";
                    ODBCconn.Open();
                    dataAdapter.FillSchema(newTable, SchemaType.Source);
                    dataAdapter.Fill(newTable);
                    string queryString = "Key = '" + EscapeQuotes(anchorName) + "'";
                    DataRow[] anchorRow = newTable.Select(queryString);
                    // A new standard uses the same text for Key and RunName. An existing one only
                    // has AutoLengthCalc changed; its name and owner stay as they were.
                    if (anchorRow.Length == 0)
                    {
                        // no standard entry present
                        DataRow newRow = newTable.NewRow();
                        newRow["Key"] = anchorName;
                        newRow["RunName"] = anchorName;
                        newRow["OwnerText"] = author;
                        newRow["AutoLengthCalc"] = autoLength;
                        newTable.Rows.Add(newRow);
                    }
                    else
                    {
                        DataRow newRow = anchorRow[0];
                        newRow["AutoLengthCalc"] = autoLength;
                    }

                    // Deleted and modified rows are passed too, with the same order as the other
                    // saves, though this method only adds or modifies.
                    dataAdapter.Update(newTable.Select(null, null, DataViewRowState.Deleted));
                    dataAdapter.Update(newTable.Select(null, null, DataViewRowState.ModifiedCurrent));
                    dataAdapter.Update(newTable.Select(null, null, DataViewRowState.Added));
                    dataAdapter.Dispose();
                    ODBCconn.Close();
                }
            }
            catch (Exception E)
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes a bolt from a standard.
        /// </summary>
        /// <param name="anchorName">Bolt Standard Name.</param>
        public void DeleteBoltFromStandard(string anchorName)
        {
            using (OdbcConnection ODBCconn = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.kAstorBase)))
            {
                DataTable newTable = new DataTable("Standard");
                string queryString2 = string.Format("SELECT * FROM {0}", "Standard");
                OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
                dataAdapter.SelectCommand = new OdbcCommand(queryString2, ODBCconn);
                OdbcCommandBuilder commandBuilder = new OdbcCommandBuilder(dataAdapter);
                commandBuilder.QuotePrefix = "[";
                commandBuilder.QuoteSuffix = "]";
                ODBCconn.Open();
                dataAdapter.FillSchema(newTable, SchemaType.Source);
                dataAdapter.Fill(newTable);
                string queryString = "Key = '" + EscapeQuotes(anchorName) + "'";
                DataRow[] anchorRow = newTable.Select(queryString);
                // Every Standard row with this Key is deleted. Rows in other tables that refer to
                // the standard are not touched here.
                foreach (DataRow row in anchorRow)
                {
                    row.Delete();
                }

                // Any exception here propagates to the caller, as in AddBoltToStandard.
                dataAdapter.Update(newTable.Select(null, null, DataViewRowState.Deleted));
                dataAdapter.Dispose();
                ODBCconn.Close();
            }
        }

        /// <summary>
        /// Gets the rows for a bolt standard.
        /// </summary>
        /// <param name="boltKey">Bolt Standard Name.</param>
        /// <returns>Queried data table.</returns>
        public DataTable GetBoltFromStandard(string boltKey)
        {
            try
            {
                string queryString = "SELECT * FROM [Standard] WHERE [Key] = '" + EscapeQuotes(boltKey) + "'";
                return this.ReadTable("Standard", queryString);
            }
            catch (Exception e)
            {
            }

            return null;
        }

        /// <summary>
        /// Gets if the length should be autocalculated.
        /// </summary>
        /// <returns>Column name where the Autocalc is saved.</returns>
        public string GetBoltAutoCalcColName()
        {
            return "AutoLengthCalc";
        }

        /// <summary>
        /// Renames the Bolt.
        /// </summary>
        /// <param name="key">Old name.</param>
        /// <param name="newName">New name.</param>
        public void RenameBoltFromStandard(string key, string newName)
        {
            using (OdbcConnection ODBCconn = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.kAstorBase)))
            {
                DataTable newTable = new DataTable("Standard");
                string queryString2 = string.Format("SELECT * FROM {0}", "Standard");
                OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
                dataAdapter.SelectCommand = new OdbcCommand(queryString2, ODBCconn);
                OdbcCommandBuilder commandBuilder = new OdbcCommandBuilder(dataAdapter);
                commandBuilder.QuotePrefix = "[";
                commandBuilder.QuoteSuffix = "]";
                ODBCconn.Open();
                dataAdapter.FillSchema(newTable, SchemaType.Source);
                dataAdapter.Fill(newTable);
                string queryString = "Key = '" + EscapeQuotes(key) + "'";
                DataRow[] stdRow = newTable.Select(queryString);
                foreach (DataRow row in stdRow)
                {
                    // Only RunName changes. Key stays the same, so rows elsewhere that refer to
                    // the standard by key keep pointing at it.
                    row["RunName"] = newName;
                }

                dataAdapter.Update(newTable.Select(null, null, DataViewRowState.ModifiedCurrent));
                dataAdapter.Dispose();
                ODBCconn.Close();
            }
        }

        /// <summary>
        /// Gets the set of bolts table.
        /// </summary>
        /// <returns>The table.</returns>
        public DataTable GetSetOfBoltsTable()
        {
            var dataTable = new DataTable("SetOfBolts");

            using (OdbcConnection ODBCconn = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.kAstorBase)))
            {
                string queryString = string.Format("SELECT * FROM {0}", "SetOfBolts");
                var dataAdapter = new OdbcDataAdapter();
                dataAdapter.SelectCommand = new OdbcCommand(queryString, ODBCconn);
                OdbcCommandBuilder commandBuilder = new OdbcCommandBuilder(dataAdapter);
                commandBuilder.QuotePrefix = "[";
                commandBuilder.QuoteSuffix = "]";
                ODBCconn.Open();
                dataAdapter.FillSchema(dataTable, SchemaType.Source);
                dataAdapter.Fill(dataTable);
                dataAdapter.Dispose();
                ODBCconn.Close();
            }

            return dataTable;
        }

        /// <summary>
        /// Gets the rows for a specific Set of bolts.
        /// </summary>
        /// <param name="Name">Set Name.</param>
        /// <param name="Grade">Set Material.</param>
        /// <param name="Diameter">Set Diameter.</param>
        /// <returns>Queried table.</returns>
        public DataTable GetSetOfBoltsRows(string Name, string Grade, double Diameter)
        {
            try
            {
                // An empty Name returns null without querying. An empty Grade or a Diameter of
                // zero or less leaves that filter out, so more rows match.
                if (Name != string.Empty)
                {
                    string queryString = "SELECT * FROM [SetOfBolts] WHERE [Standard] = '" + EscapeQuotes(Name) + "'";
                    if (Grade != string.Empty)
                    {
                        queryString = queryString + " AND [Material] = '" + EscapeQuotes(Grade) + "'";
                    }

                    if (Diameter > 0.0)
                    {
                        queryString = queryString + " AND [Diameter] = " + Diameter.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }

                    return this.ReadTable("SetOfBolts", queryString);
                }

                return null;
            }
            catch (Exception e)
            {
            }

            return null;
        }

        /// <summary>
        /// Creates a New Set of Bolts.
        /// </summary>
        /// <param name="newRow">New Row\Set.</param>
        /// <param name="standard">Standard Name.</param>
        /// <param name="material">Material.</param>
        /// <param name="diameter">Diameter.</param>
        /// <param name="explodable">If explodes.</param>
        /// <param name="numItems">Number of Items in set.</param>
        /// <param name="source">Source of the Set.</param>
        /// <param name="setName">Set Name.</param>
        /// <param name="din1">Item 1 Name.</param>
        /// <param name="diam1">Item 1 Diameter.</param>
        /// <param name="mat1">Item 1 Material.</param>
        /// <param name="pos1">Item 1 Position.</param>
        /// <param name="din2">Item 2 Name.</param>
        /// <param name="diam2">Item 2 Diameter.</param>
        /// <param name="mat2">Item 2 Material.</param>
        /// <param name="pos2">Item 2 Position.</param>
        /// <param name="din3">Item 3 Name.</param>
        /// <param name="diam3">Item 3 Diameter.</param>
        /// <param name="mat3">Item 3 Material.</param>
        /// <param name="pos3">Item 3 Position.</param>
        /// <param name="din4">Item 4 Name.</param>
        /// <param name="diam4">Item 4 Diameter.</param>
        /// <param name="mat4">Item 4 Material.</param>
        /// <param name="pos4">Item 4 Position.</param>
        /// <param name="din5">Item 5 Name.</param>
        /// <param name="diam5">Item 5 Diameter.</param>
        /// <param name="mat5">Item 5 Material.</param>
        /// <param name="pos5">Item 5 Position.</param>
        /// <param name="din6">Item 6 Name.</param>
        /// <param name="diam6">Item 6 Diameter.</param>
        /// <param name="mat6">Item 6 Material.</param>
        /// <param name="pos6">Item 6 Position.</param>
        /// <param name="author">Author Info.</param>
        public void CreateSetOfBoltsRow(DataRow newRow,
                                         string standard,
                                         string material,
                                         double diameter,
                                         bool explodable,
                                         int numItems,
                                         string source,
                                         string setName,
                                         string din1,
                                         double diam1, string mat1, int pos1,
                                         string din2,
                                         double diam2, string mat2, int pos2,
                                         string din3,
                                         double diam3, string mat3, int pos3,
                                         string din4,
                                         double diam4, string mat4, int pos4,
                                         string din5,
                                         double diam5, string mat5, int pos5,
                                         string din6,
                                         double diam6, string mat6, int pos6,
                                         string author)
        {
            newRow["Standard"] = standard;
            newRow["Material"] = material;
            newRow["Source"] = source;
            newRow["Diameter"] = diameter;
            newRow["Explodeable"] = explodable;
            newRow["Set"] = setName;
            newRow["Length"] = numItems;
            newRow["DIN1"] = din1;
            newRow["Diameter1 (mm)"] = diam1;
            newRow["Material1"] = mat1;
            newRow["Position1"] = pos1;
            newRow["DIN2"] = din2;
            newRow["Diameter2 (mm)"] = diam2;
            newRow["Material2"] = mat2;
            newRow["Position2"] = pos2;
            newRow["DIN3"] = din3;
            newRow["Diameter3 (mm)"] = diam3;
            newRow["Material3"] = mat3;
            newRow["Position3"] = pos3;
            newRow["DIN4"] = din4;
            newRow["Diameter4 (mm)"] = diam4;
            newRow["Material4"] = mat4;
            newRow["Position4"] = pos4;
            newRow["DIN5"] = din5;
            newRow["Diameter5 (mm)"] = diam5;
            newRow["Material5"] = mat5;
            newRow["Position5"] = pos5;
            newRow["DIN6"] = din6;
            newRow["Diameter6 (mm)"] = diam6;
            newRow["Material6"] = mat6;
            newRow["Position6"] = pos6;
            newRow["OwnerText"] = author;
        }

        /// <summary>
        /// Gets the Filter Criteria For SetsOfBolts Query.
        /// </summary>
        /// <param name="standard">Standard Name.</param>
        /// <param name="material">Material.</param>
        /// <param name="diameter">Diameter.</param>
        /// <param name="setName">Set Name.</param>
        /// <returns>The Filter Criteria.</returns>
        public string GetSetOfBoltsFilterCriteria(string standard, string material, double diameter, string setName)
        {
            string filterCriteria = "Standard = '" + EscapeQuotes(standard) + "'";
            if (material != string.Empty)
            {
                filterCriteria = filterCriteria + " AND Material = '" + EscapeQuotes(material) + "'";
            }

            if (diameter != -1.0)
            {
                filterCriteria = filterCriteria + " AND Diameter = " + diameter.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }

            if (setName != string.Empty)
            {
                // Set is not bracketed here; the expression parser accepts it as a plain column
                // name.
                filterCriteria = filterCriteria + " AND Set = '" + EscapeQuotes(setName) + "'";
            }

            return filterCriteria;
        }

        /// <summary>
        /// Gets the SetsOfBolts rows Values.
        /// </summary>
        /// <param name="row">Data Row to extract.</param>
        /// <param name="standard">Standard Name.</param>
        /// <param name="material">Material.</param>
        /// <param name="diameter">Diameter.</param>
        /// <param name="explodable">If explodable.</param>
        /// <param name="numItems">Number of Items in set.</param>
        /// <param name="source">Set Source.</param>
        /// <param name="setName">Set Name.</param>
        /// <param name="din1">Item 1 Name.</param>
        /// <param name="diam1">Item 1 Diameter.</param>
        /// <param name="mat1">Item 1 Material.</param>
        /// <param name="pos1">Item 1 Position.</param>
        /// <param name="din2">Item 2 Name.</param>
        /// <param name="diam2">Item 2 Diameter.</param>
        /// <param name="mat2">Item 2 Material.</param>
        /// <param name="pos2">Item 2 Position.</param>
        /// <param name="din3">Item 3 Name.</param>
        /// <param name="diam3">Item 3 Diameter.</param>
        /// <param name="mat3">Item 3 Material.</param>
        /// <param name="pos3">Item 3 Position.</param>
        /// <param name="din4">Item 4 Name.</param>
        /// <param name="diam4">Item 4 Diameter.</param>
        /// <param name="mat4">Item 4 Material.</param>
        /// <param name="pos4">Item 4 Position.</param>
        /// <param name="din5">Item 5 Name.</param>
        /// <param name="diam5">Item 5 Diameter.</param>
        /// <param name="mat5">Item 5 Material.</param>
        /// <param name="pos5">Item 5 Position.</param>
        /// <param name="din6">Item 6 Name.</param>
        /// <param name="diam6">Item 6 Diameter.</param>
        /// <param name="mat6">Item 6 Material.</param>
        /// <param name="pos6">Item 6 Position.</param>
        public void GetSetOfBoltsRowValues(DataRow row,
                                 out string standard,
                                 out string material,
                                 out double diameter,
                                 out bool explodable,
                                 out int numItems,
                                 out string source,
                                 out string setName,
                                 out string din1,
                                 out double diam1,
                                 out string mat1,
                                 out int pos1,
                                 out string din2,
                                 out double diam2,
                                 out string mat2,
                                 out int pos2,
                                 out string din3,
                                 out double diam3,
                                 out string mat3,
                                 out int pos3,
                                 out string din4,
                                 out double diam4,
                                 out string mat4,
                                 out int pos4,
                                 out string din5,
                                 out double diam5,
                                 out string mat5,
                                 out int pos5,
                                 out string din6,
                                 out double diam6,
                                 out string mat6,
                                 out int pos6)
        {
            // Reads the layout written by CreateSetOfBoltsRow; numItems comes from the Length
            // column.
            standard = row["Standard"].ToString();
            material = row["Material"].ToString();
            source = row["Source"].ToString();
            setName = row["Set"].ToString();
            diameter = System.Convert.ToDouble(row["Diameter"]);
            explodable = System.Convert.ToBoolean(row["Explodeable"]);
            numItems = System.Convert.ToInt32(row["Length"]);
            // All six slots get defaults first, so slots beyond numItems return empty names, zero
            // diameter and zero position, whatever the row holds.
            din1 = string.Empty;
            diam1 = 0.0;
            mat1 = string.Empty;
            pos1 = 0;
            din2 = string.Empty;
            diam2 = 0.0;
            mat2 = string.Empty;
            pos2 = 0;
            din3 = string.Empty;
            diam3 = 0.0;
            mat3 = string.Empty;
            pos3 = 0;
            din4 = string.Empty;
            diam4 = 0.0;
            mat4 = string.Empty;
            pos4 = 0;
            din5 = string.Empty;
            diam5 = 0.0;
            mat5 = string.Empty;
            pos5 = 0;
            din6 = string.Empty;
            diam6 = 0.0;
            mat6 = string.Empty;
            pos6 = 0;

            // The slots are read in order, so numItems of 3 fills slots 1 to 3. A value above 6
            // reads the same as 6.
            if (numItems > 0)
            {
                din1 = row["DIN1"].ToString();
                diam1 = System.Convert.ToDouble(row["Diameter1 (mm)"]);
                mat1 = row["Material1"].ToString();
                pos1 = System.Convert.ToInt32(row["Position1"]);
            }

            if (numItems > 1)
            {
                din2 = row["DIN2"].ToString();
                diam2 = System.Convert.ToDouble(row["Diameter2 (mm)"]);
                mat2 = row["Material2"].ToString();
                pos2 = System.Convert.ToInt32(row["Position2"]);
            }

            if (numItems > 2)
            {
                din3 = row["DIN3"].ToString();
                diam3 = System.Convert.ToDouble(row["Diameter3 (mm)"]);
                mat3 = row["Material3"].ToString();
                pos3 = System.Convert.ToInt32(row["Position3"]);
            }

            if (numItems > 3)
            {
                din4 = row["DIN4"].ToString();
                diam4 = System.Convert.ToDouble(row["Diameter4 (mm)"]);
                mat4 = row["Material4"].ToString();
                pos4 = System.Convert.ToInt32(row["Position4"]);
            }

            if (numItems > 4)
            {
                din5 = row["DIN5"].ToString();
                diam5 = System.Convert.ToDouble(row["Diameter5 (mm)"]);
                mat5 = row["Material5"].ToString();
                pos5 = System.Convert.ToInt32(row["Position5"]);
            }

            if (numItems > 5)
            {
                din6 = row["DIN6"].ToString();
                diam6 = System.Convert.ToDouble(row["Diameter6 (mm)"]);
                mat6 = row["Material6"].ToString();
                pos6 = System.Convert.ToInt32(row["Position6"]);
            }
        }

        /// <summary>
        /// Creates the Search Parameters for Query.
        /// </summary>
        /// <param name="Standard">Standard Name.</param>
        /// <param name="Material">Material.</param>
        /// <param name="Diameter">Diameter.</param>
        /// <returns>The Filter Criteria.</returns>
        public string CreateSearchParameters4SetOfBolts(string Standard, string Material, double Diameter)
        {
            string filterCriteria;
            // Unlike GetSetOfBoltsFilterCriteria, all three conditions are always present; an
            // empty Material matches only rows whose Material is empty.
            filterCriteria = "Standard = '" + EscapeQuotes(Standard) + "' AND Material = '" + EscapeQuotes(Material) + "' AND Diameter = " + Diameter.ToString(System.Globalization.CultureInfo.InvariantCulture);
            return filterCriteria;
        }

        /// <summary>
        /// Saves the edited Table to the database.
        /// </summary>
        /// <param name="newTable">New Table to save.</param>
        public void SaveSetOfBoltsTable(DataTable newTable)
        {
            using (OdbcConnection ODBCconn = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.kAstorBase)))
            {
                try
                {
                    string queryString = string.Format("SELECT * FROM {0}", "SetOfBolts");
                    OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
                    dataAdapter.SelectCommand = new OdbcCommand(queryString, ODBCconn);
                    OdbcCommandBuilder commandBuilder = new OdbcCommandBuilder(dataAdapter);
                    commandBuilder.QuotePrefix = "[";
                    commandBuilder.QuoteSuffix = "]";
                    ODBCconn.Open();
                    dataAdapter.Update(newTable.Select(null, null, DataViewRowState.Deleted));
                    dataAdapter.Update(newTable.Select(null, null, DataViewRowState.ModifiedCurrent));
                    dataAdapter.Update(newTable.Select(null, null, DataViewRowState.Added));
                    dataAdapter.Dispose();
                    ODBCconn.Close();
                }
                catch (Exception e)
                {
                    throw;
                }
            }
        }
        #endregion //Logic for Bolts Handling
    }
}
