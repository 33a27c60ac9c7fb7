/*
 * Reads and writes three bolt-related tables (BoltsDiameters, BoltsDistances and SetNutsBolts)
 * over ODBC, using the connection string that DataSources gives for the kAstorBase source. Loader
 * methods fill a DataTable with the table's source schema, and with all its rows or only rows that
 * match rows of a table passed in. The caller edits those tables and hands them back to a Save
 * method, which writes deleted, then modified, then added rows through commands built by
 * OdbcCommandBuilder. Small helpers build key arrays and filter expressions, writing numbers in
 * invariant culture. GetSetNutsRows is the widest path: for each input row it copies the matching
 * nut and bolt set rows and also fills four side tables supplied by the caller.
 */
using System;
using System.Linq;
using System.Globalization;
using Microsoft.Win32;
using System.Data;
using System.Data.Odbc; 

namespace Autodesk.RenreDex.DotNetRoots.DatabaseAccess
{
    public sealed partial class AstorBase: DatabaseAccessBasis
    {

      #region Bolts data

      //     This functions fill the Bolds DisTable from the BoltDiametersFilter

      public DataTable GetFilteredDiameters(DataTable filter) // diameters
        {
          // Builds a new two-column table of Key (double) and RunName (string). For each distinct
          // diameter in the filter table it holds the first matching BoltsDiameters row. Column
          // order matters, because rows are added by position from the ItemArray of a query that
          // selects [Key] and then [RunName].
          const string KEY_COL = "Key"; 
          const string NAME_COL = "RunName";
          DataTable newDataTable;
          DataColumn tblColumn;
          try
          {
            // First we create a new DataTable
            newDataTable = new DataTable ();
            // Then we create one column for this DataTable
            tblColumn = new DataColumn();
            // Type.GetType with the full name resolves to double here and to string below, so
            // Select can compare Key as a number, e.g. "Key = 12.5".
            tblColumn.DataType = Type.GetType("System.Double");
            tblColumn.ColumnName = KEY_COL;
            newDataTable.Columns.Add(tblColumn);
           
            //and the second column
            tblColumn = new DataColumn();
            tblColumn.DataType = Type.GetType("System.String");
            tblColumn.ColumnName = NAME_COL;
            newDataTable.Columns.Add(tblColumn);

            const string DIAM_COL = "Diameter";
            // now take for each diameter in the filter table the correspondent row from 
            // the diameter base
            if (filter != null)
            {
                // A null filter skips the loop and returns the empty two-column table, not null.
                foreach (DataRow filterRow in filter.Rows)
                {
                    double tempVal = Convert.ToDouble(filterRow[DIAM_COL]);
                    // The diameter goes into the SQL as invariant-culture text. The lookup
                    // only matches when that text equals the stored Key value.
                    string searchString = "SELECT [Key], [RunName] FROM [BoltsDiameters] WHERE [Key] = " + tempVal.ToString(CultureInfo.InvariantCulture);
                    DataTable searchTable = ReadTable("BoltsDiameters", searchString);
                    // A diameter with no BoltsDiameters row is skipped without notice, so the
                    // result can have fewer rows than the filter.
                    if (searchTable.Rows.Count > 0)
                    {
                        // Checks for duplicates in the result being built. Filter rows 12, 16, 12
                        // give two result rows, Key 12 and Key 16, because the second 12 finds a
                        // row already there through Select("Key = 12").
                        string searchConditionsNoName = KEY_COL + " = " + tempVal.ToString(CultureInfo.InvariantCulture);
                        DataRow[] rowList = newDataTable.Select(searchConditionsNoName);
                        if (rowList.Length == 0)
                        {
                            // Only the first returned row is copied, even if the query returns
                            // several rows for one key. Rows.Add with an object array assigns
                            // values by column position.
                            newDataTable.Rows.Add(searchTable.Rows[0].ItemArray);
                        }
                    }
                }
            }
             return newDataTable;
          }
          catch  (Exception)
          {
             // Any exception from the database read, a conversion or the filter expression ends
             // here. Callers must expect null as well as an empty table.
             return null;
          }
        }
      /// <summary>
      /// Wraps the diameter as a one-element key array, the shape DataRowCollection.Find takes for
      /// a table whose primary key is the single Key column.
      /// </summary>
      public object[] CreateFindParameters4Diameters(double Diameter)
      {
          object[] searchParameters = new object[1];
          searchParameters[0] = Diameter;
          return (searchParameters);
      }
      /// <summary>
      /// Invariant culture keeps the decimal point. A diameter of 12.5 gives "Key = 12.5" even
      /// under a culture that writes "12,5", which the DataTable expression parser would reject.
      /// </summary>
      public string CreateSearchParameters4Diameters(double Diameter)
      {
          string searchString = "Key = " + Diameter.ToString(CultureInfo.InvariantCulture);
          return(searchString);
      }
      /// <summary>
      /// Writes the caller's pending changes back to BoltsDiameters. The SELECT * only tells
      /// OdbcCommandBuilder which table and columns to use when it derives the INSERT, UPDATE and
      /// DELETE commands. UPDATE and DELETE can only be derived if the table has a primary key or
      /// unique column.
      /// </summary>
      public void SaveDiametersTable(DataTable newTable)
      {
          using (OdbcConnection myConnection = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.kAstorBase)))
          {
              // Now insert the data
              string insertSQL = string.Format("SELECT * FROM {0}", "BoltsDiameters");
              OdbcDataAdapter insertAdapter = new OdbcDataAdapter();
              insertAdapter.SelectCommand = new OdbcCommand(insertSQL, myConnection);
              OdbcCommandBuilder cb = new OdbcCommandBuilder(insertAdapter);
              // Brackets make the generated commands quote column names such as Key in the same
              // way as the hand-written queries in this class.
              cb.QuotePrefix = "[";
              cb.QuoteSuffix = "]";

              // The connection is opened once, so the three Update calls below share it instead of
              // each opening and closing it.
              myConnection.Open();

              // Deletes go first, so that an added row reusing a deleted row's key does not hit a
              // duplicate-key error. Each Update accepts the changes of the rows it wrote, so
              // those rows are Unchanged afterwards. A failing statement throws to the caller, and
              // rows already written stay written.
              insertAdapter.Update(newTable.Select(null, null, DataViewRowState.Deleted));
              insertAdapter.Update(newTable.Select(null, null, DataViewRowState.ModifiedCurrent));
              insertAdapter.Update(newTable.Select(null, null, DataViewRowState.Added));

              // The using block disposes the connection anyway; the explicit Dispose and Close
              // only release the adapter and connection earlier.
              insertAdapter.Dispose();
              myConnection.Close();
          }
      }

      #endregion

      #region Bolts parameters data

      /// <summary>
      /// Loads all of BoltsDistances. FillSchema runs before Fill, so the table gets the source
      /// column types and, where the driver reports it, the primary key before any rows arrive.
      /// That key is what Rows.Find and the later Save rely on.
      /// </summary>
      public DataTable GetDiameterParametersTable ()
      {
          DataTable newDataTable = new DataTable("BoltsDistances");
          using (OdbcConnection myConnection = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.kAstorBase)))
          {
              string selectSQL = string.Format("SELECT * FROM {0}", "BoltsDistances");
              OdbcDataAdapter insertAdapter = new OdbcDataAdapter();
              insertAdapter.SelectCommand = new OdbcCommand(selectSQL, myConnection);
              OdbcCommandBuilder cb = new OdbcCommandBuilder(insertAdapter);
              cb.QuotePrefix = "[";
              cb.QuoteSuffix = "]";

              myConnection.Open();
              insertAdapter.FillSchema(newDataTable, System.Data.SchemaType.Source);
              insertAdapter.Fill(newDataTable);
              insertAdapter.Dispose();
              myConnection.Close();
          }
          return newDataTable;
      }
      /// <summary>
      /// Fills a row that the caller got from NewRow on the BoltsDistances table. The caller must
      /// still add the row to the table. Column names come from the enum member names, so each
      /// member must spell its column exactly. Description is set to a single space rather than
      /// left null.
      /// </summary>
      public void CreateDiameterParametersRow(DataRow newRow, double diameter, double tolerance, double along, double across)
      {
          newRow[BoltsDistances.relationships.Diameter.ToString()] = diameter;
          newRow[BoltsDistances.relationships.HoleTolerance.ToString()] = tolerance;
          newRow[BoltsDistances.relationships.along.ToString()] = along;
          newRow[BoltsDistances.relationships.across.ToString()] = across;
          newRow[BoltsDistances.relationships.Description.ToString()] = " ";
      }
      /// <summary>
      /// Key order is diameter, then tolerance. It must match the column order of the table's
      /// composite primary key for Find to hit the right row.
      /// </summary>
      public object[] CreateFindParameters4DiameterParameters(double diameter, double tolerance)
      {
          object[] searchParameters = new object[2];
          searchParameters[0] = diameter;
          searchParameters[1] = tolerance;
          return (searchParameters);
      }
      /// <summary>
      /// For example, (20, 1.5) gives "Diameter = 20 AND HoleTolerance = 1.5".
      /// </summary>
      public string CreateSearchParameters4DiameterParameters(double Diameter, double tolerance)
      {
          string searchString = "Diameter = " + Diameter.ToString(CultureInfo.InvariantCulture) +
                                " AND HoleTolerance = " + tolerance.ToString(CultureInfo.InvariantCulture);
          return(searchString);
      }
      /// <summary>
      /// Same delete, modify, add write sequence as SaveDiametersTable, aimed at BoltsDistances;
      /// the same need for a key column applies.
      /// </summary>
      public void SaveDiameterParametersTable(DataTable newTable)
      {
          using (OdbcConnection myConnection = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.kAstorBase)))
          {
              // Now insert the data
              string insertSQL = string.Format("SELECT * FROM {0}", "BoltsDistances");
              OdbcDataAdapter insertAdapter = new OdbcDataAdapter();
              insertAdapter.SelectCommand = new OdbcCommand(insertSQL, myConnection);
              OdbcCommandBuilder cb = new OdbcCommandBuilder(insertAdapter);
              cb.QuotePrefix = "[";
              cb.QuoteSuffix = "]";
              myConnection.Open();

              insertAdapter.Update(newTable.Select(null, null, DataViewRowState.Deleted));
              insertAdapter.Update(newTable.Select(null, null, DataViewRowState.ModifiedCurrent));
              insertAdapter.Update(newTable.Select(null, null, DataViewRowState.Added));

              insertAdapter.Dispose();
              myConnection.Close();
          }
      }

      #endregion

      #region BoltsTables

      /// <summary>
      /// Returns a BoltsDiameters-shaped table holding the diameter rows named by each row of
      /// tbAncNames. Returns null when tbAncNames has no rows; a null tbAncNames throws at the Rows
      /// access.
      /// </summary>
      public DataTable GetDiameterRows(DataTable tbAncNames)
      {
          if (tbAncNames.Rows.Count > 0)
          {
              DataTable newDataTable = new DataTable("BoltsDiameters");
              using (OdbcConnection myConnection = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.kAstorBase)))
              {
                  string selectSQL = string.Format("SELECT * FROM {0}", "BoltsDiameters");
                  OdbcDataAdapter insertAdapter = new OdbcDataAdapter();
                  insertAdapter.SelectCommand = new OdbcCommand(selectSQL, myConnection);
                  OdbcCommandBuilder cb = new OdbcCommandBuilder(insertAdapter);
                  cb.QuotePrefix = "[";
                  cb.QuoteSuffix = "]";
                  myConnection.Open();
                  // Only FillSchema runs, with no Fill. The table gets columns and key but stays
                  // empty, so it ends up holding only the matched rows copied in below.
                  insertAdapter.FillSchema(newDataTable, System.Data.SchemaType.Source);
                  insertAdapter.Dispose();
                  myConnection.Close();
              }

              foreach (DataRow row in tbAncNames.Rows)
              {
                  // The diameter cell of each input row goes straight into the WHERE clause
                  // through the cell object's own ToString.
                  string diamSearch = "SELECT * FROM [BoltsDiameters] WHERE [Key] = " +
                                          row[BoltsNamesAndIDs.relationships.Diameter.ToString()].ToString();
                  DataTable søk = ReadTable("BoltsDiameters", diamSearch);
                  foreach (DataRow søkRow in søk.Rows)
                  {
                      // If two input rows share a diameter and the schema brought a primary key,
                      // the second Rows.Add throws a constraint exception. That exception is
                      // swallowed, so each diameter appears once.
                      try
                      {
                          DataRow tempRow = newDataTable.NewRow();
                          tempRow.ItemArray = søkRow.ItemArray;
                          newDataTable.Rows.Add(tempRow);
                      }
                      catch (Exception) { }
                  }
              }
              return newDataTable;
          }
          else
              return null;
      }

      //        Adds a DataRow to the DiameterRowtable
      //                  IN:     DataTable
      //                  IN:     The Diameter
      private void AddDiameterRow(DataTable tbDia, double diam)
      {
          // Appends the BoltsDiameters rows for one diameter to tbDia, which must have the same
          // column layout. For example, diameter 16 queries "[Key] = 16" and copies each result
          // row.
          string diamSearch = "SELECT * FROM [BoltsDiameters] WHERE [Key] = " + diam.ToString(CultureInfo.InvariantCulture);
          DataTable søk = ReadTable("BoltsDiameters", diamSearch);
          foreach (DataRow søkRow in søk.Rows)
          {
              // A rejected row, such as a repeat under tbDia's key, is dropped without notice.
              // GetSetNutsRows relies on this to call the method for every set row without
              // checking first.
              try
              {
                  DataRow tempRow = tbDia.NewRow();
                  tempRow.ItemArray = søkRow.ItemArray;
                  tbDia.Rows.Add(tempRow);
              }
              catch (Exception) { }
          }
      }
      /// <summary>
      /// Same pattern as GetDiameterRows, for BoltsDistances matched on its Diameter column. One
      /// diameter can match several rows, such as one per hole tolerance, and all of them are
      /// copied.
      /// </summary>
      public DataTable GetDiameterParameterRows(DataTable tbAncNames)
      {
          if (tbAncNames.Rows.Count > 0)
          {

              DataTable newDataTable = new DataTable("BoltsDistances");
              using (OdbcConnection myConnection = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.kAstorBase)))
              {
                  string selectSQL = string.Format("SELECT * FROM {0}", "BoltsDistances");
                  // The adapter is used only to read the schema; rows are fetched per diameter
                  // below through ReadTable.
                  OdbcDataAdapter insertAdapter = new OdbcDataAdapter();
                  insertAdapter.SelectCommand = new OdbcCommand(selectSQL, myConnection);
                  OdbcCommandBuilder cb = new OdbcCommandBuilder(insertAdapter);
                  cb.QuotePrefix = "[";
                  cb.QuoteSuffix = "]";
                  myConnection.Open();
                  insertAdapter.FillSchema(newDataTable, System.Data.SchemaType.Source);
                  insertAdapter.Dispose();
                  myConnection.Close();
              }

              foreach (DataRow row in tbAncNames.Rows)
              {
                  string diamSearch = "SELECT * FROM [BoltsDistances] WHERE [Diameter] = " +
                                          row[BoltsNamesAndIDs.relationships.Diameter.ToString()].ToString();
                  DataTable søk = ReadTable("BoltsDistances", diamSearch);
                  foreach (DataRow søkRow in søk.Rows)
                  {
                      try
                      {
                          DataRow tempRow = newDataTable.NewRow();
                          tempRow.ItemArray = søkRow.ItemArray;
                          newDataTable.Rows.Add(tempRow);
                      }
                      catch (Exception) { }
                  }
              }
              return newDataTable;
          }
          else
              return null;
      }

      private void AddDiamParameterRow(DataTable tbDis, double diam)
      {
          // Counterpart of AddDiameterRow for BoltsDistances. Every distance row with this
          // diameter is appended to tbDis, and rows that tbDis rejects are dropped.
          string diamSearch = "SELECT * FROM [BoltsDistances] WHERE [Diameter] = " + diam.ToString(CultureInfo.InvariantCulture);
          DataTable søk = ReadTable("BoltsDistances", diamSearch);
          foreach (DataRow søkRow in søk.Rows)
          {
              try
              {
                  DataRow tempRow = tbDis.NewRow();
                  tempRow.ItemArray = søkRow.ItemArray;
                  tbDis.Rows.Add(tempRow);
              }
              catch (Exception) { }
          }
      }
      #endregion

      #region Sets of nuts & bolts



        /// <summary>
        /// Loads all of SetNutsBolts with its source schema, in the same way as
        /// GetDiameterParametersTable.
        /// </summary>
        public DataTable GetSetNutsBoltsTable()
        {

            // creation of the new DataTable
            DataTable newDataTable = new DataTable("SetNutsBolts");
            using (OdbcConnection myConnection = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.kAstorBase)))
            {
                string selectSQL = string.Format("SELECT * FROM {0}", "SetNutsBolts");
                OdbcDataAdapter insertAdapter = new OdbcDataAdapter();
                insertAdapter.SelectCommand = new OdbcCommand(selectSQL, myConnection);
                OdbcCommandBuilder cb = new OdbcCommandBuilder(insertAdapter);
                cb.QuotePrefix = "[";
                cb.QuoteSuffix = "]";

                myConnection.Open();
                insertAdapter.FillSchema(newDataTable, System.Data.SchemaType.Source);
                insertAdapter.Fill(newDataTable);
                insertAdapter.Dispose();
                myConnection.Close();
            }
            return newDataTable;
        }
       /// <summary>
       /// Sets every SetNutsBolts column that this class knows about on a row the caller created.
       /// ItemNumber is fixed to "-", and corners and type are stored as int. The caller still adds
       /// the row to the table.
       /// </summary>
       public void CreateSetNutsBoltsRow(DataRow newRow, string standard, string material, double diameter,
                                            double height, int corners, double outDiameter, string name,
                                             double weight, string author, string source, int type)
       {
           newRow[SetNutsBolts.relationships.Standard.ToString()] = standard;
           newRow[SetNutsBolts.relationships.Material.ToString()] = material;
           newRow[SetNutsBolts.relationships.Diameter.ToString()] = diameter;
           newRow[SetNutsBolts.relationships.Height.ToString()] = height;
           newRow[SetNutsBolts.relationships.NumberOfCorners.ToString()] = corners;
           newRow[SetNutsBolts.relationships.OutsideDiameter.ToString()] = outDiameter;
           newRow[SetNutsBolts.relationships.Name.ToString()] = name;
           newRow[SetNutsBolts.relationships.Weight.ToString()] = weight;
           newRow[SetNutsBolts.relationships.OwnerText.ToString()] = author;
           newRow[SetNutsBolts.relationships.ItemNumber.ToString()] = "-"; // no item number by default
           newRow[SetNutsBolts.relationships.Source.ToString()] = source;
           newRow[SetNutsBolts.relationships.Type.ToString()] = type;
       }
       /// <summary>
       /// Changes only the Standard column; the other fields and the row state handling are left to
       /// the DataRow itself.
       /// </summary>
       public void ModifySetNutsBoltsStandard(DataRow newRow, string standard)
       {
           newRow[SetNutsBolts.relationships.Standard.ToString()] = standard;
       }
       /// <summary>
       /// Builds a DataTable filter in which an empty material and a diameter of -1 mean "any". For
       /// example, ("S1", "", 16) gives "Standard = 'S1' AND Diameter = 16", and ("S1", "M1", -1)
       /// gives "Standard = 'S1' AND Material = 'M1'".
       /// </summary>
       public string GetSetNutsBoltsFilterCriteria(string standard, string material, double diameter)
       {
           string searchConditions = SetNutsBolts.relationships.Standard.ToString() + " = " + "'" + standard + "'";
           // A null material is not equal to "", so it adds "Material = ''" instead of being
           // treated as "any".
           if (material != "")
           {
               searchConditions += " AND " + SetNutsBolts.relationships.Material.ToString() + " = " + "'" + material + "'";
           }
           if (diameter != -1d)
           {
               searchConditions += " AND " + SetNutsBolts.relationships.Diameter.ToString() + " = " + diameter.ToString(CultureInfo.InvariantCulture);
           }
           return searchConditions;
       }
       /// <summary>
       /// Reverse of CreateSetNutsBoltsRow, without OwnerText, ItemNumber or Type. A DBNull in a
       /// text column becomes an empty string, while a DBNull in a numeric column makes Convert
       /// throw.
       /// </summary>
       public void GetNutsBoltsRowValues(DataRow row, out string standard, out string material, out double diameter,
                            out double height, out int corners, out double outDiameter, out string name, 
                            out double weight, out string source)
       {
           standard = row[SetNutsBolts.relationships.Standard.ToString()].ToString();
           material = row[SetNutsBolts.relationships.Material.ToString()].ToString();
           diameter = Convert.ToDouble(row[SetNutsBolts.relationships.Diameter.ToString()]);
           height = Convert.ToDouble(row[SetNutsBolts.relationships.Height.ToString()]);
           corners = Convert.ToInt32(row[SetNutsBolts.relationships.NumberOfCorners.ToString()]);
           outDiameter = Convert.ToDouble(row[SetNutsBolts.relationships.OutsideDiameter.ToString()]);
           name = row[SetNutsBolts.relationships.Name.ToString()].ToString();
           weight = Convert.ToDouble(row[SetNutsBolts.relationships.Weight.ToString()]);
           source = row[SetNutsBolts.relationships.Source.ToString()].ToString();
       }
       /// <summary>
       /// Returns the distinct Material values for one type and standard. colName reports the
       /// column the result holds, so the caller can bind to it. Any failure returns null, and
       /// colName is still set.
       /// </summary>
       public DataTable GetSetNutsBoltsGradeCol(string standard, int type, out string colName)
       {
           DataTable tempTable;
           colName = SetNutsBolts.relationships.Material.ToString();
           try
           {
               // Type is an int, so it goes into the SQL without quotes; the standard goes in as
               // quoted text after passing through EscapeSqlText.
               string searchCommand = "SELECT DISTINCT [" + colName + "] FROM [SetNutsBolts] " +
                                "WHERE [" + SetNutsBolts.relationships.Type.ToString() + "] = " + type.ToString() +
                                " AND [" + SetNutsBolts.relationships.Standard.ToString() + "] = " + "'" + EscapeSqlText(standard) + "'";
               tempTable = ReadTable("SetNutsBolts", searchCommand);
           }
           catch (Exception)
           {
               tempTable = null;
           }
           return tempTable;
       }
       /// <summary>
       /// Next step after the grade list: returns the distinct Diameter values for a type, a
       /// standard and a grade. Grades are stored in the Material column.
       /// </summary>
       public DataTable GetSetNutsBoltsDiamCol(string standard, int type, string grade, out string colName)
       {
           DataTable tempTable;
           colName = SetNutsBolts.relationships.Diameter.ToString();
           try
           {
               string searchCommand = "SELECT DISTINCT [" + colName + "] FROM [SetNutsBolts] " +
                                "WHERE [" + SetNutsBolts.relationships.Type.ToString() + "] = " + type.ToString() +
                                " AND [" + SetNutsBolts.relationships.Standard.ToString() + "] = " + "'" + EscapeSqlText(standard) + "'" +
                                " AND [" + SetNutsBolts.relationships.Material.ToString() + "] = " + "'" + EscapeSqlText(grade) + "'";
               tempTable = ReadTable("SetNutsBolts", searchCommand);
           }
           catch (Exception)
           {
               tempTable = null;
           }
           return tempTable;
       }
       /// <summary>
       /// Key order is Standard, Material, Diameter, which must match the column order of the
       /// SetNutsBolts primary key for Find.
       /// </summary>
       public object[] CreateFindParameters4SetNutsBolts(string Standard, string Material, double Diameter)
         {
             object[] searchParameters = new object[3];
             searchParameters[0] = Standard;
             searchParameters[1] = Material;
             searchParameters[2] = Diameter;
             return (searchParameters);
         }
       /// <summary>
       /// For example, ("S1", "M1", 16) gives "Standard = 'S1' AND Material = 'M1' AND Diameter =
       /// 16".
       /// </summary>
       public string CreateSearchParameters4SetNutsBolts(string Standard, string Material, double Diameter)
         {
             string searchString = SetNutsBolts.relationships.Standard.ToString()+" = '" + Standard  +
                                   "' AND " + SetNutsBolts.relationships.Material.ToString()+" = '" + Material +
                                   "' AND " + SetNutsBolts.relationships.Diameter.ToString()+" = " + Diameter.ToString(CultureInfo.InvariantCulture);
             return(searchString);
         }
       /// <summary>
       /// Same delete, modify, add write sequence as the other Save methods, for SetNutsBolts.
       /// </summary>
       public void SaveSetNutsBoltsTable(DataTable newTable)
       {
           using (OdbcConnection myConnection = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.kAstorBase)))
            {

                // Now insert the data
                string insertSQL = string.Format("SELECT * FROM {0}", "SetNutsBolts");
                OdbcDataAdapter insertAdapter = new OdbcDataAdapter();
                insertAdapter.SelectCommand = new OdbcCommand(insertSQL, myConnection);
                OdbcCommandBuilder cb = new OdbcCommandBuilder(insertAdapter);
                cb.QuotePrefix = "[";
                cb.QuoteSuffix = "]";

               myConnection.Open();

               insertAdapter.Update(newTable.Select(null, null, DataViewRowState.Deleted));
               insertAdapter.Update(newTable.Select(null, null, DataViewRowState.ModifiedCurrent));
               insertAdapter.Update(newTable.Select(null, null, DataViewRowState.Added));

               insertAdapter.Dispose();
               myConnection.Close();
           }
       }

       /// <summary>
       /// For each row of tbAncNames, collects up to six nut and bolt sets into a
       /// SetNutsBolts-shaped table. It also fills tbStrength, tbSources, tbDiam and tbDis, which
       /// the caller supplies, as a side effect. Returns null when tbAncNames is empty.
       /// </summary>
       public DataTable GetSetNutsRows(DataTable tbAncNames, DataTable tbStrength, DataTable tbSources,
                                        DataTable tbDiam, DataTable tbDis)
       {
           if (tbAncNames.Rows.Count > 0)
           {
               // creation of the new DataTable
               DataTable newDataTable = new DataTable("SetNutsBolts");
               using (OdbcConnection myConnection = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.kAstorBase)))
               {
                   string selectSQL = string.Format("SELECT * FROM {0}", "SetNutsBolts");
                   OdbcDataAdapter insertAdapter = new OdbcDataAdapter();
                   insertAdapter.SelectCommand = new OdbcCommand(selectSQL, myConnection);
                   OdbcCommandBuilder cb = new OdbcCommandBuilder(insertAdapter);
                   cb.QuotePrefix = "[";
                   cb.QuoteSuffix = "]";

                   myConnection.Open();
                   // Schema only, so the returned table starts empty but carries the key that
                   // blocks duplicate set rows.
                   insertAdapter.FillSchema(newDataTable, System.Data.SchemaType.Source);
                   insertAdapter.Dispose();
                   myConnection.Close();
               }

               foreach (DataRow row in tbAncNames.Rows)
               {
                   // bolts
                   int id;
                   string standard;
                   string bolt;
                   double diameter;
                   bool headWall;
                   int setNumber;
                   string headType;
                   int programID;
                   string programName;
                   string standard1;
                   double diameter1;
                   string material1;
                   int type1;
                   string standard2;
                   double diameter2;
                   string material2;
                   int type2;
                   string standard3;
                   double diameter3;
                   string material3;
                   int type3;
                   string standard4;
                   double diameter4;
                   string material4;
                   int type4;
                   string standard5;
                   double diameter5;
                   string material5;
                   int type5;
                   string standard6;
                   double diameter6;
                   string material6;
                   int type6;

                   // Unpacks the input row. Only setNumber and the standard, material and diameter
                   // of each of the six slots are used below.
                   GetAnchorsNameRowValues(row, out id, out standard, out bolt, out diameter, out headWall,
                                            out setNumber, out headType, out programID, out programName,
                                            out standard1, out diameter1, out material1, out type1,
                                            out standard2, out diameter2, out material2, out type2,
                                            out standard3, out diameter3, out material3, out type3,
                                            out standard4, out diameter4, out material4, out type4,
                                            out standard5, out diameter5, out material5, out type5,
                                            out standard6, out diameter6, out material6, out type6);
                  
                   // Slot 1's query is built before the setNumber check, but it only runs when at
                   // least one slot is in use.
                   string searchNut1 = "SELECT * FROM [SetNutsBolts] WHERE [Standard] = '" + EscapeSqlText(standard1) +
                               "' AND [Material] = '" + EscapeSqlText(material1) + "' AND [Diameter] = " + diameter1.ToString(CultureInfo.InvariantCulture);

                   // setNumber tells how many slots are filled, and the slots run in order. For
                   // example, setNumber 2 queries slots 1 and 2 and ignores slots 3 to 6, while 0
                   // or a negative value copies nothing for this row.
                   if (setNumber > 0)
                   {
                       DataTable søk = ReadTable("SetNutsBolts", searchNut1);
                       foreach (DataRow søkRow in søk.Rows)
                       {
                           try
                           {
                               DataRow tempRow = newDataTable.NewRow();
                               tempRow.ItemArray = søkRow.ItemArray;
                               // If this add fails as a duplicate, the four side-table calls below
                               // are skipped too. That is harmless, because they ran when the row
                               // was first added.
                               newDataTable.Rows.Add(tempRow);
                               // The side tables are fed from the copied row's own values rather
                               // than the slot variables, so they match what was actually stored.
                               AddGradeRow(tbStrength, tempRow[SetNutsBolts.relationships.Material.ToString()].ToString());
                               AddSourcesRow(tbSources, tempRow[SetNutsBolts.relationships.Source.ToString()].ToString());
                               // Both the diameter table and the distance table receive the set's
                               // diameter, so each diameter used by a set also has its diameter
                               // row and distance rows.
                               AddDiameterRow(tbDiam, Convert.ToDouble(tempRow[SetNutsBolts.relationships.Diameter.ToString()]));
                               AddDiamParameterRow(tbDis, Convert.ToDouble(tempRow[SetNutsBolts.relationships.Diameter.ToString()]));
                           }
                           catch (Exception) { }
                       }
                   }

                   // Slots 2 to 6 repeat slot 1's steps with their own standard, material and
                   // diameter.
                   if (setNumber > 1)
                   {
                       string search2 = "SELECT * FROM [SetNutsBolts] WHERE [Standard] = '" + EscapeSqlText(standard2) +
                                "' AND [Material] = '" + EscapeSqlText(material2) + "' AND [Diameter] = " + diameter2.ToString(CultureInfo.InvariantCulture);
                       DataTable søk = ReadTable("SetNutsBolts", search2);
                       foreach (DataRow søkRow in søk.Rows)
                       {
                           try
                           {
                               DataRow tempRow = newDataTable.NewRow();
                               tempRow.ItemArray = søkRow.ItemArray;
                               newDataTable.Rows.Add(tempRow);
                               AddGradeRow(tbStrength, tempRow[SetNutsBolts.relationships.Material.ToString()].ToString());
                               AddSourcesRow(tbSources, tempRow[SetNutsBolts.relationships.Source.ToString()].ToString());
                               AddDiameterRow(tbDiam, Convert.ToDouble(tempRow[SetNutsBolts.relationships.Diameter.ToString()]));
                               AddDiamParameterRow(tbDis, Convert.ToDouble(tempRow[SetNutsBolts.relationships.Diameter.ToString()]));
                           }
                           catch { }
                       }
                   }
                   if (setNumber > 2)
                   {
                       string search3 = "SELECT * FROM [SetNutsBolts] WHERE [Standard] = '" + EscapeSqlText(standard3) +
                                   "' AND [Material] = '" + EscapeSqlText(material3) + "' AND [Diameter] = " + diameter3.ToString(CultureInfo.InvariantCulture);
                       DataTable søk = ReadTable("SetNutsBolts", search3);
                       foreach (DataRow søkRow in søk.Rows)
                       {
                           try
                           {
                               DataRow tempRow = newDataTable.NewRow();
                               tempRow.ItemArray = søkRow.ItemArray;
                               newDataTable.Rows.Add(tempRow);
                               AddGradeRow(tbStrength, tempRow[SetNutsBolts.relationships.Material.ToString()].ToString());
                               AddSourcesRow(tbSources, tempRow[SetNutsBolts.relationships.Source.ToString()].ToString());
                               AddDiameterRow(tbDiam, Convert.ToDouble(tempRow[SetNutsBolts.relationships.Diameter.ToString()]));
                               AddDiamParameterRow(tbDis, Convert.ToDouble(tempRow[SetNutsBolts.relationships.Diameter.ToString()]));
                           }
                           catch (Exception) { }
                       }
                   }
                   if (setNumber > 3)
                   {
                       string search4 = "SELECT * FROM [SetNutsBolts] WHERE [Standard] = '" + EscapeSqlText(standard4) +
                                    "' AND [Material] = '" + EscapeSqlText(material4) + "' AND [Diameter] = " + diameter4.ToString(CultureInfo.InvariantCulture);
                       DataTable søk = ReadTable("SetNutsBolts", search4);
                       foreach (DataRow søkRow in søk.Rows)
                       {
                           try
                           {
                               DataRow tempRow = newDataTable.NewRow();
                               tempRow.ItemArray = søkRow.ItemArray;
                               newDataTable.Rows.Add(tempRow);
                               AddGradeRow(tbStrength, tempRow[SetNutsBolts.relationships.Material.ToString()].ToString());
                               AddSourcesRow(tbSources, tempRow[SetNutsBolts.relationships.Source.ToString()].ToString());
                               AddDiameterRow(tbDiam, Convert.ToDouble(tempRow[SetNutsBolts.relationships.Diameter.ToString()]));
                               AddDiamParameterRow(tbDis, Convert.ToDouble(tempRow[SetNutsBolts.relationships.Diameter.ToString()]));
                           }
                           catch (Exception) { }
                       }
                   }
                   if (setNumber > 4)
                   {
                       string search5 = "SELECT * FROM [SetNutsBolts] WHERE [Standard] = '" + EscapeSqlText(standard5) +
                                   "' AND [Material] = '" + EscapeSqlText(material5) + "' AND [Diameter] = " + diameter5.ToString(CultureInfo.InvariantCulture);
                       DataTable søk = ReadTable("SetNutsBolts", search5);
                       foreach (DataRow søkRow in søk.Rows)
                       {
                           try
                           {
                               DataRow tempRow = newDataTable.NewRow();
                               tempRow.ItemArray = søkRow.ItemArray;
                               newDataTable.Rows.Add(tempRow);
                               AddGradeRow(tbStrength, tempRow[SetNutsBolts.relationships.Material.ToString()].ToString());
                               AddSourcesRow(tbSources, tempRow[SetNutsBolts.relationships.Source.ToString()].ToString());
                               AddDiameterRow(tbDiam, Convert.ToDouble(tempRow[SetNutsBolts.relationships.Diameter.ToString()]));
                               AddDiamParameterRow(tbDis, Convert.ToDouble(tempRow[SetNutsBolts.relationships.Diameter.ToString()]));
                           }
                           catch (Exception) { }
                       }
                   }
                   if (setNumber > 5)
                   {
                       string search6 = "SELECT * FROM [SetNutsBolts] WHERE [Standard] = '" + EscapeSqlText(standard6) +
                                   "' AND [Material] = '" + EscapeSqlText(material6) + "' AND [Diameter] = " + diameter6.ToString(CultureInfo.InvariantCulture);
                       DataTable søk = ReadTable("SetNutsBolts", search6);
                       foreach (DataRow søkRow in søk.Rows)
                       {
                           try
                           {
                               DataRow tempRow = newDataTable.NewRow();
                               tempRow.ItemArray = søkRow.ItemArray;
                               newDataTable.Rows.Add(tempRow);
                               AddGradeRow(tbStrength, tempRow[SetNutsBolts.relationships.Material.ToString()].ToString());
                               AddSourcesRow(tbSources, tempRow[SetNutsBolts.relationships.Source.ToString()].ToString());
                               AddDiameterRow(tbDiam, Convert.ToDouble(tempRow[SetNutsBolts.relationships.Diameter.ToString()]));
                               AddDiamParameterRow(tbDis, Convert.ToDouble(tempRow[SetNutsBolts.relationships.Diameter.ToString()]));
                           }
                           catch (Exception) { }
                       }
                   }
               }
               // The side tables have been updated in place; only the set table is returned.
               return newDataTable;
           }
           else
               return null;
       }

      #endregion
    }
}
