using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Odbc;
using System.Windows.Forms;

using adUtils = Autodesk.RenreDex.DotNetRoots.Units;
using adDSNs = DSCROOTSCOMLib.eDSN;

namespace Autodesk.RenreDex.DotNetRoots.DatabaseAccess
{
    /// <summary>
    /// Holds material gradebook information.
    /// </summary>
    public sealed partial class AstorBase : DatabaseAccessBasis
    {

        #region AnchorsName

        /// <summary>
        /// Create a new row and fill it with the passed parameters.
        /// </summary>
        /// <param name="newRow">The row to add.</param>
        /// <param name="id">The ID of the Anchor.</param>
        /// <param name="standard">The name of the standard for this Anchor.</param>
        /// <param name="material">The name of the material for this Anchor.</param>
        /// <param name="diameter">The diameter of this Anchor.</param>
        /// <param name="explodable">Indicates whether this Anchor is explodable.</param>        
        /// <param name="numItems">Number of construction elements.</param>
        /// <param name="source">The source of the reference member.</param>
        /// <param name="type">Class ID.</param>
        /// <param name="setName">Set Name.</param>
        /// <param name="din1">DIN of ConstructionElement1.</param>
        /// <param name="diam1">Diameter of ConstructionElement1.</param>
        /// <param name="mat1">Material of ConstructionElement1.</param>
        /// <param name="pos1">Position of ConstructionElement1.</param>
        /// <param name="din2">DIN of ConstructionElement2.</param>
        /// <param name="diam2">Diameter of ConstructionElement2.</param>
        /// <param name="mat2">Material of ConstructionElement2.</param>
        /// <param name="pos2">Position of ConstructionElement2.</param>
        /// <param name="din3">DIN of ConstructionElement3.</param>
        /// <param name="diam3">Diameter of ConstructionElement3.</param>
        /// <param name="mat3">Material of ConstructionElement3.</param>
        /// <param name="pos3">Position of ConstructionElement3.</param>
        /// <param name="din4">DIN of ConstructionElement4.</param>
        /// <param name="diam4">Diameter of ConstructionElement4.</param>
        /// <param name="mat4">Material of ConstructionElement4.</param>
        /// <param name="pos4">Position of ConstructionElement4.</param>
        /// <param name="din5">DIN of ConstructionElement5.</param>
        /// <param name="diam5">Diameter of ConstructionElement5.</param>
        /// <param name="mat5">Material of ConstructionElement5.</param>
        /// <param name="pos5">Position of ConstructionElement5.</param>
        /// <param name="din6">DIN of ConstructionElement6.</param>
        /// <param name="diam6">Diameter of ConstructionElement6.</param>
        /// <param name="mat6">Material of ConstructionElement6.</param>
        /// <param name="pos6">Position of ConstructionElement6.</param>
        /// <param name="author">The name of the author.</param>
        public void CreateAnchorsNameRow(DataRow newRow, int id, string standard, string material, double diameter, 
            bool explodable, int numItems, string source, int type, string setName,
            string din1, double diam1, string mat1, int pos1,
            string din2, double diam2, string mat2, int pos2,
            string din3, double diam3, string mat3, int pos3,
            string din4, double diam4, string mat4, int pos4,
            string din5, double diam5, string mat5, int pos5,
            string din6, double diam6, string mat6, int pos6,
            string author)
        {
            newRow["ID"] = id;
            newRow["Standard"] = standard;
            newRow["ClassID"] = type;
            newRow["MaterialKey"] = material;
            newRow["Source"] = source;
            newRow["Diameter"] = diameter;
            newRow["Explodable"] = explodable;
            newRow["SetName"] = setName;
            newRow["NumItems"] = numItems;
            newRow["DIN1"] = din1;
            newRow["Diameter1"] = diam1;
            newRow["Material1"] = mat1;
            newRow["Position1"] = pos1;           
            newRow["DIN2"] = din2;
            newRow["Diameter2"] = diam2;
            newRow["Material2"] = mat2;
            newRow["Position2"] = pos2;
            newRow["DIN3"] = din3;
            newRow["Diameter3"] = diam3;
            newRow["Material3"] = mat3;
            newRow["Position3"] = pos3;
            newRow["DIN4"] = din4;
            newRow["Diameter4"] = diam4;
            newRow["Material4"] = mat4;
            newRow["Position4"] = pos4;
            newRow["DIN5"] = din5;
            newRow["Diameter5"] = diam5;
            newRow["Material5"] = mat5;
            newRow["Position5"] = pos5;
            newRow["DIN6"] = din6;
            newRow["Diameter6"] = diam6;
            newRow["Material6"] = mat6;
            newRow["Position6"] = pos6;
            newRow["OwnerText"] = author;
        }
        /// <summary>
        /// Create the required criteria string for filtering the Anchor name table.
        /// </summary>
        /// <param name="standard">The name of the standard.</param>
        /// <param name="material">The name of the material.</param>
        /// <param name="diameter">The diameter.</param>
        /// <param name="setName">Set name.</param>
        /// <returns>The filter criteria string.</returns>
        public string GetAnchorsNameFilterCriteria(string standard, string material, double diameter, string setName)
        {
            // The result is a DataTable filter expression in which the text values are put inside
            // single quotes.
            string criteria = "Standard = '" + standard + "'";
            if (material != "")
            { 
                criteria = criteria + " AND MaterialKey = '" + material + "'";
            }
            // A diameter of -1 means no diameter filter. An empty material or set name likewise
            // leaves that condition out. Standard is always part of the filter.
            if (diameter != -1)
            {
                criteria = criteria + " AND Diameter = " + diameter.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            if (setName != "")
            { 
                criteria = criteria + " AND SetName = '" + setName + "'";
            }
            return criteria;
        }

        /// <summary>
        /// Read the values of an Anchor name row. Construction elements beyond the
        /// number of items get empty values.
        /// </summary>
        /// <param name="row">The row to read.</param>
        /// <param name="id">The ID of the Anchor.</param>
        /// <param name="standard">The name of the standard for this Anchor.</param>
        /// <param name="material">The name of the material for this Anchor.</param>
        /// <param name="diameter">The diameter of this Anchor.</param>
        /// <param name="explodable">Indicates whether this Anchor is explodable.</param>
        /// <param name="numItems">Number of construction elements.</param>
        /// <param name="source">The source of the reference member.</param>
        /// <param name="type">Class ID.</param>
        /// <param name="setName">Set Name.</param>
        public void GetAnchorsNameRowValues(DataRow row, out int id, out string standard, out string material, out double diameter,
            out bool explodable, out int numItems, out string source, out int type, out string setName,
            out string din1, out double diam1, out string mat1, out int pos1,
            out string din2, out double diam2, out string mat2, out int pos2,
            out string din3, out double diam3, out string mat3, out int pos3,
            out string din4, out double diam4, out string mat4, out int pos4,
            out string din5, out double diam5, out string mat5, out int pos5,
            out string din6, out double diam6, out string mat6, out int pos6)
        {
            standard = row["Standard"].ToString();
            type = Convert.ToInt32(row["ClassID"]);
            material = row["MaterialKey"].ToString();
            source = row["Source"].ToString();
            setName = row["SetName"].ToString();
            diameter = Convert.ToDouble(row["Diameter"]);
            explodable = Convert.ToBoolean(row["Explodable"]);
            numItems = Convert.ToInt32(row["NumItems"]);
            id = Convert.ToInt32(row["ID"]);

            // Every out parameter needs a value before the method returns, whatever numItems is.
            din1 = "";
            diam1 = 0;
            mat1 = "";
            pos1 = 0;
            din2 = "";
            diam2 = 0;
            mat2 = "";
            pos2 = 0;
            din3 = "";
            diam3 = 0;
            mat3 = "";
            pos3 = 0;
            din4 = "";
            diam4 = 0;
            mat4 = "";
            pos4 = 0;
            din5 = "";
            diam5 = 0;
            mat5 = "";
            pos5 = 0;
            din6 = "";
            diam6 = 0;
            mat6 = "";
            pos6 = 0;

            // Only the first numItems construction elements are read. The others keep the empty
            // defaults set above. With numItems = 2, only the DIN1/2, Diameter1/2, Material1/2 and
            // Position1/2 columns are read. Zero or a negative count reads none of them.
            if (numItems > 0)
            {
                din1 = row["DIN1"].ToString();
                diam1 = Convert.ToDouble(row["Diameter1"]);
                mat1 = row["Material1"].ToString();
                pos1 = Convert.ToInt32(row["Position1"]);
            }
            if (numItems > 1)
            {
                din2 = row["DIN2"].ToString();
                diam2 = Convert.ToDouble(row["Diameter2"]);
                mat2 = row["Material2"].ToString();
                pos2 = Convert.ToInt32(row["Position2"]);
            }
            if (numItems > 2)
            {
                din3 = row["DIN3"].ToString();
                diam3 = Convert.ToDouble(row["Diameter3"]);
                mat3 = row["Material3"].ToString();
                pos3 = Convert.ToInt32(row["Position3"]);
            }
            if (numItems > 3)
            {
                din4 = row["DIN4"].ToString();
                diam4 = Convert.ToDouble(row["Diameter4"]);
                mat4 = row["Material4"].ToString();
                pos4 = Convert.ToInt32(row["Position4"]);
            }
            if (numItems > 4)
            {
                din5 = row["DIN5"].ToString();
                diam5 = Convert.ToDouble(row["Diameter5"]);
                mat5 = row["Material5"].ToString();
                pos5 = Convert.ToInt32(row["Position5"]);
            }
            if (numItems > 5)
            {
                din6 = row["DIN6"].ToString();
                diam6 = Convert.ToDouble(row["Diameter6"]);
                mat6 = row["Material6"].ToString();
                pos6 = Convert.ToInt32(row["Position6"]);
            }
        }

        /// <summary>
        /// Create new parameters for the select command from Anchor name table.
        /// </summary>
        /// <param name="Standard">The standard of the Anchor.</param>
        /// <param name="Material">The material of the Anchor.</param>
        /// <param name="Diameter">The diameter of the Anchor.</param>        
        /// <returns>The object array with the Criteria: Standard, Material, Diameter.</returns>
        public object[] CreateFindParameters4AnchorsName(string Standard, string Material, double Diameter)
        {
            // The order Standard, Material, Diameter must match the order of the primary-key
            // columns passed to DataRowCollection.Find.
            object[] SelectCommand = new object[3];
            SelectCommand[0] = Standard;
            SelectCommand[1] = Material;
            SelectCommand[2] = Diameter;
            return SelectCommand;
        }

        /// <summary>
        /// Create new parameters for the find command from Anchor name table.
        /// </summary>
        /// <param name="Standard">The standard of the Anchor.</param>
        /// <param name="Material">The material of the Anchor.</param>
        /// <param name="Diameter">The diameter of the Anchor.</param>
        /// <returns>A search query string using Standard, Material and Diameter as key parameters.</returns>
        public string CreateSearchParameters4AnchorsName(string Standard, string Material, double Diameter)
        {
            string SearchParam = "Standard = '" + Standard 
                + "' AND MaterialKey = '" + Material 
                + "' AND Diameter = " + Diameter.ToString(System.Globalization.CultureInfo.InvariantCulture);
            return SearchParam;
        }

        /// <summary>
        /// Create new parameters for the find command from Anchor name table.
        /// </summary>
        /// <param name="ID">The ID of the Anchor.</param>
        /// <returns>A search query string using the ID as key parameter.</returns>
        public string CreateSearchParameters4AnchorsID(int ID)
        {
            string SearchParam = "ID = " + ID.ToString();
            return SearchParam;
        }

        /// <summary>
        /// Save the result anchor name database table
        /// </summary>
        /// <param name="newTable">The table with changes.</param>
        public void SaveAnchorsNameTable(DataTable newTable)
        {
            using (OdbcConnection dbConnection = new OdbcConnection(DataSources.getDBConnectionString(adDSNs.kAstorBase)))
            {
                try
                {
                    string selectCommand = string.Format("SELECT * FROM {0}", "AnchorsName");
                    OdbcDataAdapter odbcAdapter = new OdbcDataAdapter();
                    odbcAdapter.SelectCommand = new OdbcCommand(selectCommand, dbConnection);
                    OdbcCommandBuilder odbcBuilder = new OdbcCommandBuilder(odbcAdapter);
                    // Square brackets quote the column names in the generated commands. The
                    // definition columns include names such as Key, so the same quoting is used on
                    // that column in GetAnchorDefinitions.
                    odbcBuilder.QuotePrefix = "[";
                    odbcBuilder.QuoteSuffix = "]";
                    dbConnection.Open();

                    // for updating, you must handle each row update separately.
                    // so, iterate through all rows and depending the row state, call the right update command
                    odbcAdapter.Update(newTable.Select(null, null, DataViewRowState.Deleted));
                    odbcAdapter.Update(newTable.Select(null, null, DataViewRowState.ModifiedCurrent));
                    odbcAdapter.Update(newTable.Select(null, null, DataViewRowState.Added));
                    odbcAdapter.Dispose();
                    dbConnection.Close();
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        #endregion

        #region AnchorsDefinition

        /// <summary>
        /// Get all anchor definitions from the database.
        /// </summary>
        /// <returns>Datatable that holds all anchor definitions</returns>
        public DataTable GetAnchorsDefinitionTable()
        {
            DataTable newTable = new DataTable("AnchorsDefinition");

            using (OdbcConnection dbConnection = new OdbcConnection(DataSources.getDBConnectionString(adDSNs.kAstorBase)))
            {
                string selectCommand = string.Format("SELECT * FROM {0}Definition", "Anchors");
                OdbcDataAdapter odbcAdapter = new OdbcDataAdapter();
                odbcAdapter.SelectCommand = new OdbcCommand(selectCommand, dbConnection);
                OdbcCommandBuilder odbcBuilder = new OdbcCommandBuilder(odbcAdapter);
                odbcBuilder.QuotePrefix = "[";
                odbcBuilder.QuoteSuffix = "]";
                dbConnection.Open();
                // FillSchema runs before Fill so the table gets the column types and the primary
                // key from the source table.
                odbcAdapter.FillSchema(newTable, SchemaType.Source);
                odbcAdapter.Fill(newTable);
                odbcAdapter.Dispose();
                dbConnection.Close();
            }

            return newTable;
        }

        /// <summary>
        /// Get all anchor definitions of a specific standard and material.
        /// </summary>
        /// <param name="tbAncNames">Datatable that holds all anchor names of a specified standard and material</param>
        /// <returns>A subset of anchor definitions.</returns>
        public DataTable GetAnchorsDefRows(DataTable tbAncNames)
        {            
            // An empty name table gives null, not an empty table, so callers must check for null.
            if (tbAncNames.Rows.Count > 0)
            {
                DataTable newTable = new DataTable("AnchorsDefinition");

                // first get table schema so that all columns exist and we can only add new rows
                using (OdbcConnection dbConnection = new OdbcConnection(DataSources.getDBConnectionString(adDSNs.kAstorBase)))
                {
                    string selectCommand = string.Format("SELECT * FROM {0}Definition", "Anchors");
                    OdbcDataAdapter odbcAdapter = new OdbcDataAdapter();
                    odbcAdapter.SelectCommand = new OdbcCommand(selectCommand, dbConnection);
                    OdbcCommandBuilder odbcBuilder = new OdbcCommandBuilder(odbcAdapter);
                    odbcBuilder.QuotePrefix = "[";
                    odbcBuilder.QuoteSuffix = "]";
                    dbConnection.Open();
                    // Only the schema is loaded here: the columns, their types and the primary
                    // key. The rows are added one by one below.
                    odbcAdapter.FillSchema(newTable, SchemaType.Source);
                    odbcAdapter.Dispose();
                    dbConnection.Close();
                }

                // get the anchor definitions
                foreach (DataRow row in tbAncNames.Rows)
                {
                    string TheQuery = "SELECT * FROM [" + 
                        "AnchorsDefinition" + 
                        "] WHERE [" + "AnchorID" + "] = " + 
                        Convert.ToInt32(row["ID"]);
                    // Each anchor name row gets its own query, which returns every definition
                    // whose AnchorID matches that row's ID.
                    DataTable sourceTable = ReadTable("AnchorsDefinition", TheQuery);

                    foreach (DataRow detailsRow in sourceTable.Rows)
                    {
                        // add rows one by one
                        try
                        {
                            DataRow newRow = newTable.NewRow();
                            // Copying ItemArray depends on sourceTable and newTable having the
                            // same columns in the same order. Both come from SELECT * on
                            // AnchorsDefinition.
                            newRow.ItemArray = detailsRow.ItemArray;
                            newTable.Rows.Add(newRow);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                return newTable;
            }
            else
            {
                // Found no anchor for this standard and material, this is strange...
                return null;
            }
        }

        /// <summary>
        /// Gets all Row from the Anchor Definition Table where
        /// the Key field equals the passed parameter.
        /// </summary>
        /// <param name="AnchorKey">The key for the anchor database.</param>
        /// <returns>Datatable with all rows satisfing the search condition.</returns>        
        public DataTable GetAnchorDefinitions(string AnchorKey)
        {
            try
            {
                string TheQuery = "SELECT * FROM [" +
                    "AnchorsDefinition" +
                    "] WHERE [" + "Key" + "] = '" +
                    (AnchorKey ?? "").Replace("'", "''") + "'";
                return ReadTable("AnchorsDefinition", TheQuery);
            }
            catch (Exception)
            {
                return null;
            }
        }

        #region Convert Anchors Definition methods

        /// <summary>
        /// Apart from the integer ID, AnchorID and NumberOfHeadEdges, every column is a string.
        /// This lets it hold unit-formatted display text, such as a length shown in the user's
        /// units, and not raw numbers.
        /// </summary>
        private DataTable CreateConvertedAnchorsDefinitionTable()
        {
            DataTable definitionTable = new DataTable();

            DataColumn columnID = new DataColumn();
            columnID.DataType = System.Type.GetType("System.Int32");
            columnID.ColumnName = "ID";
            definitionTable.Columns.Add(columnID);

            columnID = new DataColumn();
            columnID.DataType = System.Type.GetType("System.Int32");
            columnID.ColumnName = "AnchorID";
            definitionTable.Columns.Add(columnID);

            DataColumn colLength = new DataColumn();
            colLength.DataType = System.Type.GetType("System.String");
            colLength.ColumnName = "Length";
            definitionTable.Columns.Add(colLength);

            DataColumn colThreadLength = new DataColumn();
            colThreadLength.DataType = System.Type.GetType("System.String");
            colThreadLength.ColumnName = "ThreadLength";
            definitionTable.Columns.Add(colThreadLength);

            DataColumn colTopDistance = new DataColumn();
            colTopDistance.DataType = System.Type.GetType("System.String");
            colTopDistance.ColumnName = "TopDistance";
            definitionTable.Columns.Add(colTopDistance);

            DataColumn colDistanceF = new DataColumn();
            colDistanceF.DataType = System.Type.GetType("System.String");
            colDistanceF.ColumnName = "DistanceF";
            definitionTable.Columns.Add(colDistanceF);

            DataColumn colDistanceE = new DataColumn();
            colDistanceE.DataType = System.Type.GetType("System.String");
            colDistanceE.ColumnName = "DistanceE";
            definitionTable.Columns.Add(colDistanceE);

            DataColumn colDistanceA = new DataColumn();
            colDistanceA.DataType = System.Type.GetType("System.String");
            colDistanceA.ColumnName = "DistanceA";
            definitionTable.Columns.Add(colDistanceA);

            DataColumn colDistanceO = new DataColumn();
            colDistanceO.DataType = System.Type.GetType("System.String");
            colDistanceO.ColumnName = "DistanceO";
            definitionTable.Columns.Add(colDistanceO);

            DataColumn colDistanceC = new DataColumn();
            colDistanceC.DataType = System.Type.GetType("System.String");
            colDistanceC.ColumnName = "DistanceC";
            definitionTable.Columns.Add(colDistanceC);

            DataColumn colBottomDistance = new DataColumn();
            colBottomDistance.DataType = System.Type.GetType("System.String");
            colBottomDistance.ColumnName = "BottomDistance";
            definitionTable.Columns.Add(colBottomDistance);

            DataColumn colHeadHeight = new DataColumn();
            colHeadHeight.DataType = System.Type.GetType("System.String");
            colHeadHeight.ColumnName = "HeadHeight";
            definitionTable.Columns.Add(colHeadHeight);

            DataColumn colHeadDiameter = new DataColumn();
            colHeadDiameter.DataType = System.Type.GetType("System.String");
            colHeadDiameter.ColumnName = "HeadDiameter";
            definitionTable.Columns.Add(colHeadDiameter);

            DataColumn colNumOfHeadEdges = new DataColumn();
            colNumOfHeadEdges.DataType = System.Type.GetType("System.Int32");
            colNumOfHeadEdges.ColumnName = "NumberOfHeadEdges";
            definitionTable.Columns.Add(colNumOfHeadEdges);

            DataColumn colPartName = new DataColumn();
            colPartName.DataType = System.Type.GetType("System.String");
            colPartName.ColumnName = "PartName";
            definitionTable.Columns.Add(colPartName);

            DataColumn colOwnerText = new DataColumn();
            colOwnerText.DataType = System.Type.GetType("System.String");
            colOwnerText.ColumnName = "OwnerText";
            definitionTable.Columns.Add(colOwnerText);

            DataColumn colHookRadius = new DataColumn();
            colHookRadius.DataType = System.Type.GetType("System.String");
            colHookRadius.ColumnName = "HookRadius";
            definitionTable.Columns.Add(colHookRadius);

            DataColumn colWeight = new DataColumn();
            colWeight.DataType = System.Type.GetType("System.String");
            colWeight.ColumnName = "Weight";
            definitionTable.Columns.Add(colWeight);

            return definitionTable;
        }

        /// <summary>
        /// Gets the converted anchors definition table, all values are converted according to the passed units.
        /// </summary>
        /// <param name="unitSet">Passed Units set.</param>        
        /// <param name="unitSetW">Passed Units set for weights.</param>
        /// <returns>The definition table.</returns>
        public DataTable GetConvertedAnchorsDefinitionTable(adUtils.UnitsSet unitSet, adUtils.UnitsSet unitSetW)
        {
            DataTable origTable = GetAnchorsDefinitionTable();
            DataTable definitionTable = CreateConvertedAnchorsDefinitionTable();

            foreach (DataRow origRow in origTable.Rows)
            {
                DataRow newRow = definitionTable.NewRow();
                // These columns are copied without unit conversion. The distance columns below are
                // turned into display strings in the distance unit of unitSet.
                newRow["ID"] = origRow["ID"];
                newRow["AnchorID"] = origRow["AnchorID"];
                newRow["NumberOfHeadEdges"] = origRow["NumberOfHeadEdges"];
                newRow["PartName"] = origRow["PartName"];
                newRow["OwnerText"] = origRow["OwnerText"];

                // An empty source value leaves the converted column as DBNull instead of a
                // formatted zero.
                if (origRow["Length"].ToString() != "")
                {
                    newRow["Length"] = unitSet.GetUnit(adUtils.Unit.eUnitType.kDistance).GetDisplayString(Convert.ToDouble(origRow["Length"]),
                        false, false, false, false, ' ');
                }
                if (origRow["ThreadLength"].ToString() != "")
                {
                    newRow["ThreadLength"] = unitSet.GetUnit(adUtils.Unit.eUnitType.kDistance).GetDisplayString(Convert.ToDouble(origRow["ThreadLength"]),
                        false, false, false, false, ' ');
                }
                if (origRow["TopDistance"].ToString() != "")
                {
                    newRow["TopDistance"] = unitSet.GetUnit(adUtils.Unit.eUnitType.kDistance).GetDisplayString(Convert.ToDouble(origRow["TopDistance"]),
                        false, false, false, false, ' ');
                }
                if (origRow["DistanceF"].ToString() != "")
                {
                    newRow["DistanceF"] = unitSet.GetUnit(adUtils.Unit.eUnitType.kDistance).GetDisplayString(Convert.ToDouble(origRow["DistanceF"]),
                        false, false, false, false, ' ');
                }
                if (origRow["DistanceE"].ToString() != "")
                {
                    newRow["DistanceE"] = unitSet.GetUnit(adUtils.Unit.eUnitType.kDistance).GetDisplayString(Convert.ToDouble(origRow["DistanceE"]),
                        false, false, false, false, ' ');
                }
                if (origRow["DistanceA"].ToString() != "")
                {
                    newRow["DistanceA"] = unitSet.GetUnit(adUtils.Unit.eUnitType.kDistance).GetDisplayString(Convert.ToDouble(origRow["DistanceA"]),
                        false, false, false, false, ' ');
                }
                if (origRow["DistanceO"].ToString() != "")
                {
                    newRow["DistanceO"] = unitSet.GetUnit(adUtils.Unit.eUnitType.kDistance).GetDisplayString(Convert.ToDouble(origRow["DistanceO"]),
                        false, false, false, false, ' ');
                }
                if (origRow["DistanceC"].ToString() != "")
                {
                    newRow["DistanceC"] = unitSet.GetUnit(adUtils.Unit.eUnitType.kDistance).GetDisplayString(Convert.ToDouble(origRow["DistanceC"]),
                        false, false, false, false, ' ');
                }
                if (origRow["BottomDistance"].ToString() != "")
                {
                    newRow["BottomDistance"] = unitSet.GetUnit(adUtils.Unit.eUnitType.kDistance).GetDisplayString(Convert.ToDouble(origRow["BottomDistance"]),
                        false, false, false, false, ' ');
                }
                if (origRow["HeadHeight"].ToString() != "")
                {
                    newRow["HeadHeight"] = unitSet.GetUnit(adUtils.Unit.eUnitType.kDistance).GetDisplayString(Convert.ToDouble(origRow["HeadHeight"]),
                        false, false, false, false, ' ');
                }
                if (origRow["HeadDiameter"].ToString() != "") 
                {
                    newRow["HeadDiameter"] = unitSet.GetUnit(adUtils.Unit.eUnitType.kDistance).GetDisplayString(Convert.ToDouble(origRow["HeadDiameter"]),
                        false, false, false, false, ' ');
                }
                if (origRow["HookRadius"].ToString() != "") 
                {
                    newRow["HookRadius"] = unitSet.GetUnit(adUtils.Unit.eUnitType.kDistance).GetDisplayString(Convert.ToDouble(origRow["HookRadius"]),
                        false, false, false, false, ' ');
                }
                if (origRow["Weight"].ToString() != "")
                {
                    // The stored weight is scaled by 1000 before it is formatted. A stored 0.25 is
                    // passed on as 250. ConvertAnchorDefinitionRow divides by 1000 to undo this,
                    // so the two factors must stay in step.
                    newRow["Weight"] = unitSetW.GetUnit(adUtils.Unit.eUnitType.kWeight).GetDisplayString(Convert.ToDouble(origRow["Weight"]) * 1000,
                        false, false, false, false, ' ');
                }
                definitionTable.Rows.Add(newRow);
            }
            // Accepting here makes every row Unchanged. Later user edits then show up as Modified,
            // Added or Deleted, which is what ConvertAnchorDefinitionTableRows uses to decide what
            // to copy back.
            definitionTable.AcceptChanges();
            return definitionTable;
        }

        /// <summary>
        /// This writes the user's edits in the converted (display) table back into origTable as
        /// stored values. Changes reach the database only when origTable is saved later.
        /// </summary>
        public void ConvertAnchorDefinitionTableRows(DataTable convTable, DataTable origTable, adUtils.UnitsSet unitSet, adUtils.UnitsSet unitSetW)
        {
            foreach (DataRow convRow in convTable.Rows)
            {
                if (convRow.RowState == DataRowState.Deleted)
                {
                    // we only search the original data row in the original table
                    // and not the record in the database table! This would be faster!
                    convRow.RejectChanges();
                    int rowID = Convert.ToInt32(convRow["ID"]);
                    string strFilter = "ID = " + rowID.ToString();
                    DataRow[] rows = origTable.Select(strFilter);
                    if (rows.Length > 0)
                    {
                        // change RowState to Deleted
                        DataRow origRow = rows[0];
                        origRow.Delete();
                    }
                    // Delete only marks a row that already came from the source; it does not take
                    // it out of Rows, so this foreach over convTable.Rows keeps going. The
                    // original row is found by ID in origTable, not by a new database query.
                    convRow.Delete();
                }
                else if (convRow.RowState == DataRowState.Modified)
                {
                    // conv row does not need to be changed
                    // we only search the original data row in the original table
                    // and not the record in the database table! This would be faster!
                    int rowID = Convert.ToInt32(convRow["ID"]);
                    string strFilter = "ID = " + rowID.ToString();
                    DataRow[] rows = origTable.Select(strFilter);
                    if (rows.Length > 0)
                    {
                        // change found rows state to modified
                        DataRow origRow = rows[0];
                        // Only the convRow columns that are not empty overwrite origRow. Fields
                        // left empty keep their earlier value in origRow.
                        ConvertAnchorDefinitionRow(convRow, origRow, unitSet, unitSetW);
                    }
                    else
                    {
                        // A modified row with no match in origTable is added there as a new row,
                        // so the edit is still kept.
                        DataRow origRow = origTable.NewRow();
                        ConvertAnchorDefinitionRow(convRow, origRow, unitSet, unitSetW);
                        origTable.Rows.Add(origRow);
                    }
                }
                else if (convRow.RowState == DataRowState.Added)
                {
                    // An added row with an empty Length is not copied to origTable at all. It
                    // counts as an unfilled row.
                    if (convRow["Length"].ToString() != "")
                    {
                        string anchorID = convRow["ID"].ToString();
                        // An ID of -1 is the placeholder written by SetIDsInDefinition. Such rows,
                        // and rows with no ID, get the next free ID from origTable before they are
                        // copied.
                        if (anchorID == "" || anchorID == "-1")
                        {
                            convRow["ID"] = GetAnchorsDefinitionNextID(origTable);
                        }
                        // new row - add it to the original data without saving it to the data base because the DBAccess does not know this row yet
                        DataRow origRow = origTable.NewRow();
                        ConvertAnchorDefinitionRow(convRow, origRow, unitSet, unitSetW);
                        origTable.Rows.Add(origRow);
                    }
                }
            }
        }

        private void ConvertAnchorDefinitionRow(DataRow convRow, DataRow origRow, adUtils.UnitsSet unitSet, adUtils.UnitsSet unitSetW)
        {
            origRow["ID"] = convRow["ID"];
            origRow["AnchorID"] = convRow["AnchorID"];
            origRow["NumberOfHeadEdges"] = convRow["NumberOfHeadEdges"];
            origRow["PartName"] = convRow["PartName"];
            origRow["OwnerText"] = convRow["OwnerText"];

            if (convRow["Length"].ToString() != "")
            {
                origRow["Length"] = unitSet.GetUnit(adUtils.Unit.eUnitType.kDistance).GetDoubleValue(convRow["Length"].ToString());
            }
            if (convRow["ThreadLength"].ToString() != "")
            {
                origRow["ThreadLength"] = unitSet.GetUnit(adUtils.Unit.eUnitType.kDistance).GetDoubleValue(convRow["ThreadLength"].ToString());
            }
            if (convRow["TopDistance"].ToString() != "")
            {
                origRow["TopDistance"] = unitSet.GetUnit(adUtils.Unit.eUnitType.kDistance).GetDoubleValue(convRow["TopDistance"].ToString());
            }
            if (convRow["DistanceF"].ToString() != "")
            {
                origRow["DistanceF"] = unitSet.GetUnit(adUtils.Unit.eUnitType.kDistance).GetDoubleValue(convRow["DistanceF"].ToString());
            }
            if (convRow["DistanceE"].ToString() != "")
            {
                origRow["DistanceE"] = unitSet.GetUnit(adUtils.Unit.eUnitType.kDistance).GetDoubleValue(convRow["DistanceE"].ToString());
            }
            if (convRow["DistanceA"].ToString() != "")
            {
                origRow["DistanceA"] = unitSet.GetUnit(adUtils.Unit.eUnitType.kDistance).GetDoubleValue(convRow["DistanceA"].ToString());
            }
            if (convRow["DistanceO"].ToString() != "")
            {
                origRow["DistanceO"] = unitSet.GetUnit(adUtils.Unit.eUnitType.kDistance).GetDoubleValue(convRow["DistanceO"].ToString());
            }
            if (convRow["DistanceC"].ToString() != "")
            {
                origRow["DistanceC"] = unitSet.GetUnit(adUtils.Unit.eUnitType.kDistance).GetDoubleValue(convRow["DistanceC"].ToString());
            }
            if (convRow["BottomDistance"].ToString() != "")
            {
                origRow["BottomDistance"] = unitSet.GetUnit(adUtils.Unit.eUnitType.kDistance).GetDoubleValue(convRow["BottomDistance"].ToString());
            }
            if (convRow["HeadHeight"].ToString() != "")
            {
                origRow["HeadHeight"] = unitSet.GetUnit(adUtils.Unit.eUnitType.kDistance).GetDoubleValue(convRow["HeadHeight"].ToString());
            }
            if (convRow["HeadDiameter"].ToString() != "")
            {
                origRow["HeadDiameter"] = unitSet.GetUnit(adUtils.Unit.eUnitType.kDistance).GetDoubleValue(convRow["HeadDiameter"].ToString());
            }
            if (convRow["HookRadius"].ToString() != "")
            {
                origRow["HookRadius"] = unitSet.GetUnit(adUtils.Unit.eUnitType.kDistance).GetDoubleValue(convRow["HookRadius"].ToString());
            }
            if (convRow["Weight"].ToString() != "")
            {
                // This is the inverse of the ×1000 in GetConvertedAnchorsDefinitionTable. If the
                // displayed text parses to 250, then 0.25 is stored.
                origRow["Weight"] = unitSetW.GetUnit(adUtils.Unit.eUnitType.kWeight).GetDoubleValue(convRow["Weight"].ToString()) / 1000;
            }
        }
        #endregion
      
        /// <summary>
        /// Get the columns of anchor definition according to the passed class id.
        /// </summary>
        /// <param name="classID">Passed class ID.</param>
        /// <param name="columns">List of columns for the specified class ID.</param>
        /// <returns>List of ID_S of the columns.</returns>
        public System.Collections.ArrayList GetAnchorsDefinitionColumns(int classID, out System.Collections.ArrayList columns)
        {
            try
            {
                columns = new System.Collections.ArrayList();
                System.Collections.ArrayList colIDRows = new System.Collections.ArrayList();

                columns.Add("IDS_ANCHORS_LENGTH");
                columns.Add("IDS_ANCHORS_THREADLENGTH");
                columns.Add("IDS_ANCHORS_TOPDISTANCE");

                colIDRows.Add("Length");
                colIDRows.Add("ThreadLength");
                colIDRows.Add("TopDistance");

                // The first list holds text resource IDs and the returned list holds the matching
                // column names, index for index. Every class has Length, ThreadLength and
                // TopDistance, then its own columns, and always ends with Weight and PartName. A
                // class ID not handled here gets only those common columns.
                if (classID == 0 || classID == 1)        // standard and round base
                {
                    columns.Add("IDS_ANCHORS_HEADHEIGHT");
                    columns.Add("IDS_ANCHORS_HEADDIAMETER");
                    columns.Add("IDS_ANCHORS_NUMBERHEADEDGES");

                    colIDRows.Add("HeadHeight");
                    colIDRows.Add("HeadDiameter");
                    colIDRows.Add("NumberOfHeadEdges");

                }
                else if (classID == 2)                   // balls
                {
                    columns.Add("IDS_ANCHORS_BOTTOMDISTANCE");
                    columns.Add("IDS_ANCHORS_HEADHEIGHT");
                    columns.Add("IDS_ANCHORS_HEADDIAMETER");
                    columns.Add("IDS_ANCHORS_NUMBERHEADEDGES");

                    colIDRows.Add("BottomDistance");
                    colIDRows.Add("HeadHeight");
                    colIDRows.Add("HeadDiameter");
                    colIDRows.Add("NumberOfHeadEdges");
                }
                else if (classID == 3)                  // Hooks and Hammerhead
                {
                    columns.Add("IDS_ANCHORS_DISTANCEF");
                    columns.Add("IDS_ANCHORS_DISTANCEE");
                    columns.Add("IDS_ANCHORS_DISTANCEA");
                    columns.Add("IDS_ANCHORS_DISTANCEO");
                    columns.Add("IDS_ANCHORS_HOOKRADIUS");
                    
                    colIDRows.Add("DistanceF");
                    colIDRows.Add("DistanceE");
                    colIDRows.Add("DistanceA");
                    colIDRows.Add("DistanceO");
                    colIDRows.Add("HookRadius");
                }
                else if (classID == 4)                  // Sole plates
                {
                    columns.Add("IDS_ANCHORS_DISTANCEF");
                    columns.Add("IDS_ANCHORS_DISTANCEE");
                    columns.Add("IDS_ANCHORS_DISTANCEA");
                    columns.Add("IDS_ANCHORS_DISTANCEO");
                    columns.Add("IDS_ANCHORS_DISTANCEC");
                    columns.Add("IDS_ANCHORS_HOOKRADIUS");

                    colIDRows.Add("DistanceF");
                    colIDRows.Add("DistanceE");
                    colIDRows.Add("DistanceA");
                    colIDRows.Add("DistanceO");
                    colIDRows.Add("DistanceC");
                    colIDRows.Add("HookRadius");
                }

                // Weight and PartName are added last for every class, so they are always at the
                // end of both lists.
                columns.Add("IDS_ANCHORS_WEIGHT");
                colIDRows.Add("Weight");

                columns.Add("IDS_ANCHORS_PARTNAME");
                colIDRows.Add("PartName");

                return colIDRows;
            }
            catch (Exception)
            {
                columns = null;
                return null;
            }
        }

        /// <summary>
        /// Gets the filter criteria for anchor definitions.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>The filter criteria</returns>
        public string GetAnchorsDefinitionFilterCriteria(int id)
        {
            // This filters definitions on their AnchorID column, which holds the ID of the anchor
            // name row they belong to.
            string FilterCriteria = "AnchorID = " + id.ToString();
            return FilterCriteria;
        }

        /// <summary>
        /// Sets the IDs in definition.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="id">The id.</param>
        /// <param name="anchorID">The anchor ID.</param>
        /// <param name="author">The author.</param>
        public void SetIDsInDefinition(DataRow row, int id, int anchorID, string author)
        {
            // An ID of -1 marks a row with no ID yet. ConvertAnchorDefinitionTableRows replaces it
            // with the next free ID.
            if (id != -1)
            {
                row["ID"] = id;
            }
            else
            {
                row["ID"] = -1;
            }
            row["AnchorID"] = anchorID;
            row["OwnerText"] = author;
        }

        /// <summary>
        /// Copies the anchors definition row.
        /// </summary>
        /// <param name="newRow">New row.</param>
        /// <param name="oldRow">Old row.</param>
        public void CopyAnchorsDefinitionRow(DataRow newRow, DataRow oldRow)
        {
            // ID, AnchorID and OwnerText are not copied. The caller sets them, for example with
            // SetIDsInDefinition.
            newRow["Length"] = oldRow["Length"];
            newRow["ThreadLength"] = oldRow["ThreadLength"];
            newRow["TopDistance"] = oldRow["TopDistance"];
            newRow["PartName"] = oldRow["PartName"];
            newRow["DistanceF"] = oldRow["DistanceF"];
            newRow["DistanceE"] = oldRow["DistanceE"];
            newRow["DistanceA"] = oldRow["DistanceA"];
            newRow["DistanceO"] = oldRow["DistanceO"];
            newRow["DistanceC"] = oldRow["DistanceC"];
            newRow["BottomDistance"] = oldRow["BottomDistance"];
            newRow["HeadHeight"] = oldRow["HeadHeight"];
            newRow["HeadDiameter"] = oldRow["HeadDiameter"];
            newRow["NumberOfHeadEdges"] = oldRow["NumberOfHeadEdges"];
            newRow["HookRadius"] = oldRow["HookRadius"];
            newRow["Weight"] = oldRow["Weight"];
        }

        /// <summary>
        /// Gets the next free ID in the anchors definition table.
        /// </summary>
        /// <param name="tb">The table.</param>
        /// <returns>The next free ID.</returns>
        public int GetAnchorsDefinitionNextID(DataTable tb)
        {
            int nextID = 0;
            nextID = AstorSettings.Instance.GetDefaultInt("ODBC_NewKeyValueStart");
            string TheQuery = "ID = ";
            // This counts upward from the configured start value until an ID is not used in tb.
            // With the start at 1000 and IDs 1000 and 1001 taken, it returns 1002. It only checks
            // the rows in tb, and the loop ends because tb has a finite number of rows.
            while (true)
            {
                DataRow[] rows = tb.Select(TheQuery + nextID.ToString());
                if (rows.Length > 0)
                {
                    nextID = nextID + 1;
                }
                else
                {
                    break;
                }
            }
            return nextID;
        }

        /// <summary>
        /// Gets the anchors definition sort column.
        /// </summary>
        /// <returns>The sort expression.</returns>
        public string GetAnchorsDefinitionSortColumn()
        {
            // Definitions are shown sorted by ascending Length.
            return "Length ASC";
        }

        /// <summary>
        /// Creates the anchors definition row.
        /// </summary>
        /// <param name="newRow">New row.</param>
        /// <param name="id">The id.</param>
        /// <param name="classID">The class ID.</param>
        /// <param name="anchorID">The anchor ID.</param>
        /// <param name="length">The length.</param>
        /// <param name="threadLength">Length of the thread.</param>
        /// <param name="topDistance">The top distance.</param>
        /// <param name="F">The F.</param>
        /// <param name="E">The E.</param>
        /// <param name="A">A.</param>
        /// <param name="O">The O.</param>
        /// <param name="C">The C.</param>
        /// <param name="bottomDistance">The bottom distance.</param>
        /// <param name="headHeight">Height of the head.</param>
        /// <param name="headDiameter">The head diameter.</param>
        /// <param name="numEdges">The num edges.</param>
        /// <param name="partName">Name of the part.</param>
        /// <param name="author">The author.</param>
        /// <param name="radius">The hook radius.</param>
        /// <param name="weight">The weight.</param>
        public void CreateAnchorsDefinitionRow(DataRow newRow, int id, int classID, int anchorID,
            double length, double threadLength, double topDistance, double F, double E, double A, double O, double C,
            double bottomDistance, double headHeight, double headDiameter, int numEdges, string partName, string author, double radius, double weight)
        {
            newRow["ID"] = id;
            newRow["AnchorID"] = anchorID;
            newRow["Length"] = length;
            newRow["ThreadLength"] = threadLength;
            newRow["TopDistance"] = topDistance;
            newRow["PartName"] = partName;
            newRow["OwnerText"] = author;
            newRow["Weight"] = weight;
           
            // Columns that do not belong to the class are not written, so they keep whatever value
            // the row already had. Classes 3 and 4 get F, E, A, O and the hook radius, and class 4
            // also gets C. Class 2 gets the bottom distance, and classes 0 to 2 get the head
            // values.
            if (classID == 3 || classID == 4)
            {
                newRow["DistanceF"] = F;
                newRow["DistanceE"] = E;
                newRow["DistanceA"] = A;
                newRow["DistanceO"] = O;
                newRow["HookRadius"] = radius;
            }

            if (classID == 4)
            {
                newRow["DistanceC"] = C;
            }

            if (classID == 2)
            {
                newRow["BottomDistance"] = bottomDistance;
            }

            if (classID == 2 || classID == 1 || classID == 0)
            {
                newRow["HeadHeight"] = headHeight;
                newRow["HeadDiameter"] = headDiameter;
                newRow["NumberOfHeadEdges"] = numEdges;
            }
        }

        #endregion
    }
}
