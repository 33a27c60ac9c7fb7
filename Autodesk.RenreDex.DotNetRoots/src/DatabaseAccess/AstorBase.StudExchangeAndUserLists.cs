using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using Autodesk.RenreDex.DotNetRoots.DatabaseAccess;
using Microsoft.Win32;


namespace Autodesk.RenreDex.DotNetRoots.DatabaseAccess
{
  /// <summary>
  /// DatabaseAccess class that provides access to the AstorBase tables
  /// </summary>
  public sealed partial class AstorBase : DatabaseAccessBasis
  {
    //AnchorType
    public enum AnchorType
    {
      kAnchor,
      kBolt
    }

    //material data helper object
    private struct MaterialData
    {
      public string runName;
      public double Fy;
      public double Fu;
      public double E;
    }

    /***************************************************
     * Save table to astorBase
     **************************************************/
    /// <summary>
    /// This function returns a table containing bolt rows relative to the bolt provided as a argument
    /// </summary>
    /// <param name="tbStuds">the stud table</param>
    /// <remarks>
    /// <para>additional info</para>
    /// </remarks>
    public DataTable GetStudRelationRows(DataTable tbStuds)
    {
      //read from odbc
      if (tbStuds.Rows.Count > 0)
      {
        // The result only gets its columns from the ConnectorRelations schema; rows are added
        // below, so with no matches an empty table is returned, while an empty input returns null.
        var results = new DataTable("ConnectorRelations");
        using (var sqlcon = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.kAstorBase)))
        {
          string sqlcmd = string.Format("SELECT * FROM {0}", "ConnectorRelations");
          var da = new OdbcDataAdapter();
          da.SelectCommand = new OdbcCommand(sqlcmd, sqlcon);
          var cb = new OdbcCommandBuilder(da);

          // Brackets quote table and column names in the generated commands, so names like Key or
          // Group that clash with SQL keywords still work.
          cb.QuotePrefix = "[";
          cb.QuoteSuffix = "]";

          sqlcon.Open();
          // Only the schema is loaded here, not the data, so the result starts empty but typed
          // like the source table.
          da.FillSchema(results, SchemaType.Source);
          da.Dispose();
          sqlcon.Close();
        }

        foreach (DataRow row in tbStuds.Rows)
        {
          // Text values are quote-doubled so a single quote inside a standard or material name
          // keeps the literal intact; Diameter is inserted unquoted, so it must print as a plain
          // number.
          string searchGradeRow = "SELECT * FROM [ConnectorRelations] WHERE [ConnectorStandard] = '" + EscapeQuotes(row["Standard"].ToString()) + "' AND [ConnectorMaterial] ='" + EscapeQuotes(row["Material"].ToString()) + "' AND [ConnectorDiameter] = " + Convert.ToString(row["Diameter"], System.Globalization.CultureInfo.InvariantCulture);
          var currRow = ReadTable("ConnectorRelations", searchGradeRow);
          foreach (DataRow r in currRow.Rows)
          {
            // A row that cannot be added, for example one whose key is already in the result
            // because two studs share a relation row, is skipped and the rest go on.
            try
            {
              var newRow = results.NewRow();
              newRow.ItemArray = r.ItemArray;
              results.Rows.Add(newRow);
            }
            catch (Exception)
            {
              continue;
            }
          }
        }
        // The result can hold the same relation several times over only if the schema has no
        // primary key; with a key, duplicates are dropped by the catch above.
        return results;
      }
      return null;
    }
    /// <summary>
    /// Method to export the stud editor to MS Access
    /// </summary>
    /// <param name="DatabaseName">The filename of the actual Database</param>
    /// <param name="Name">Name of the set of bolts</param>
    /// <param name="Grade">grade of the studshead</param>
    /// <param name="Diameter">the diameter of the studs</param>
    /// <remarks>
    /// <para>additional info</para>
    /// </remarks>
    public void ExportStudEditorStuds(string DatabaseName, string Name, string Grade, double Diameter)
    {
      //get each table
      var tableStud = GetStudFromStandard(Name);
      // Every later table is derived from the SetBolts rows, so this call must come first and
      // decides what gets exported.
      var tableBolts = GetSetBoltsRows(Name, Grade, Diameter);
      var tableGrade = GetStudGradeRows(tableBolts);
      var tableSourds = GetSourcesRows(tableBolts);
      var tableDiameter = GetStudDiameterRows(tableBolts);
      var tableDiameterParameters = GetStudDiameterParameterRows(tableBolts);
      var tableRelationShip = GetStudRelationRows(tableBolts);

      // The target is an Access file opened through the ODBC Access driver with blank credentials;
      // DatabaseName is appended as the file path.
      var connectionStr = "DRIVER={Microsoft Access Driver (*.mdb)};UID=;PWD=;Database=" + DatabaseName;

      // Any failure while saving ends the export and is passed on to the caller; tables saved
      // before the failure stay in the file.
      try
      {
        // Tables are written in this order; a later save that relies on rows from an earlier one
        // will only succeed if that order is kept.
        SaveTable(connectionStr, tableStud);
        SaveTable(connectionStr, tableBolts);
        SaveTable(connectionStr, tableDiameter);
        SaveTable(connectionStr, tableDiameterParameters);
        SaveTable(connectionStr, tableRelationShip);
        SaveTable(connectionStr, tableSourds);
        SaveTable(connectionStr, tableGrade);
      }
      catch (Exception)
      {
        throw;
      }
    }
    /***************************************************
     * Get table from astorbase
     **************************************************/
    /// <summary>
    /// Method to import the studs from an *.mdb
    /// </summary>
    /// <param name="DatabaseName">The filename of the actual Database</param>
    /// <remarks>
    /// <para>additional info</para>
    /// </remarks>
    public void ImportStudEditorStuds(string DatabaseName)
    {
      //filepath
      var connectionStr = "DRIVER={Microsoft Access Driver (*.mdb)};UID=;PWD=;Database=" + DatabaseName;

      // Any failure ends the import and is passed on to the caller; tables already saved into the
      // reference database stay saved.
      try
      {
        //open tables
        var tableStud = OpenTable(connectionStr, "ConnectorStandard");
        var tableBolts = OpenTable(connectionStr, "SetBolts");
        var tableGrade = OpenTable(connectionStr, "ConnectorMaterial");
        var tableSourds = OpenTable(connectionStr, "Sources");
        var tableDiameter = OpenTable(connectionStr, "ConnectorDiameters");
        var tableRelationShip = OpenTable(connectionStr, "ConnectorRelations");
        var tableParameters = OpenTable(connectionStr, "ConnectorDistances");

        //save record
        var currConSql = connectionString;
        // Imported rows go to this object's own connection string, not to the Access file they
        // came from.
        SaveTable(currConSql, tableStud);
        SaveTable(currConSql, tableBolts);
        SaveTable(currConSql, tableDiameter);
        SaveTable(currConSql, tableParameters);
        SaveTable(currConSql, tableRelationShip);
        SaveTable(currConSql, tableSourds);
        // ConnectorStandard is saved a second time here, after the related tables.
        SaveTable(currConSql, tableStud);
        SaveTable(currConSql, tableGrade);
      }
      catch (Exception)
      {
        throw;
      }
    }
    
    private DataTable GetTable(string tablename)
    {
      // Any failure yields null, so callers must check for null before using the table.
      try
      {
        var result = new DataTable(tablename);
        using (var sqlcon = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.kAstorBase)))
        {
          string sqlcmd = string.Format("SELECT * FROM {0}", tablename);
          var da = new OdbcDataAdapter();
          da.SelectCommand = new OdbcCommand(sqlcmd, sqlcon);
          var cb = new OdbcCommandBuilder(da);

          cb.QuotePrefix = "[";
          cb.QuoteSuffix = "]";

          sqlcon.Open();
          // FillSchema before Fill gives the table its primary key, which later Select and Update
          // calls depend on.
          da.FillSchema(result, SchemaType.Source);
          da.Fill(result);
          da.Dispose();
          sqlcon.Close();
        }
        return result;
      }
      catch
      {
        return null;
      }
    }
    
    /// <summary>
    /// This function opens the Materials table of the Astorbase database
    /// </summary>
    public DataTable GetMaterialTable()
    {
      return GetTable("Material");
    }
    public void GetMaterialCols(out string keyCol, out string displayCol)
    {
      keyCol = "Key";
      displayCol = "RunName";
    }
    
    public void GetMaterialRowValues(DataRow row, out string key, out string name, out int group, out string weight, out string hatch, out string drawing, out string Fy, out string Fu, out string E)
        {
          key = row["Key"].ToString();
          name = row["RunName"].ToString();
          // Convert.ToInt32 throws if Group is DBNull, so every Material row must carry a group.
          group = Convert.ToInt32(row["Group"]);
          weight = row["weight"].ToString();
          hatch = row["HatchPattern"].ToString();
          drawing = row["Drawing"].ToString();
          Fy = row["Fy"].ToString();
          Fu = row["Fu"].ToString();
          E = row["E"].ToString();
        }
    
    /// <summary>
    /// This function returns a datatable that contains the MaterialGroups from the database
    /// </summary>
    /// <param name="keyColName">name of the key column (out)</param>
    /// <param name="displayColName">name of the display column (out)</param>
    public DataTable getMaterialGroups(out string keyColName, out string displayColName)
    {
      keyColName = "Key";
      displayColName = "RunName";

      // On any failure the key and display column names are still set but null is returned.
      try
      {
        var searchGradeRow = "SELECT [Key], [RunName] FROM [MaterialGroups]";
        var result = ReadTable("MaterialGroups", searchGradeRow);
        return result;
      }
      catch (Exception)
      {
        return null;
      }
    }
    //changes the Material table entries
    public void ChangeMaterialEntry(string key, string name, int group, string weight, string hatch, string author, string drawing, string Fy, string Fu, string E)
    {
      try
      {
        //create connection
        using (var sqlcon = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.kAstorBase)))
        {
          //get the individual material table
          var tb = new DataTable("Material");
          string sqlcmd = string.Format("SELECT * FROM {0}", "Material");
          var da = new OdbcDataAdapter();
          da.SelectCommand = new OdbcCommand(sqlcmd, sqlcon);
          var cb = new OdbcCommandBuilder(da);

          cb.QuotePrefix = "[";
          cb.QuoteSuffix = "]";

          sqlcon.Open();
          da.FillSchema(tb, SchemaType.Source);
          da.Fill(tb);

          //change entries
          var currMatRow = "Key = '" + EscapeQuotes(key) + "'";
          var row = tb.Select(currMatRow);
          // An unknown key changes nothing and writes nothing.
          if (row.Length > 0) //row to be changed
          {
            //get row to be changed
            var changeRow = row[0];
            //change the values
            changeRow["RunName"] = name;
            changeRow["Group"] = group;
            changeRow["HatchPattern"] = hatch;
            changeRow["OwnerText"] = author;
            changeRow["Drawing"] = drawing;

            // An empty string leaves the stored value unchanged, so Fy, Fu, E and weight cannot be
            // cleared through this method.
            if (Fy != "")
              changeRow["Fy"] = Fy;
            if (Fu != "")
              changeRow["Fu"] = Fu;
            if (E != "")
              changeRow["E"] = E;

            if (weight != "")
              changeRow["weight"] = weight;

            //update the table row
            da.Update(tb.Select(null, null, DataViewRowState.Deleted));
            da.Update(tb.Select(null, null, DataViewRowState.ModifiedCurrent));
            da.Update(tb.Select(null, null, DataViewRowState.Added));
          }

          //clean up
          da.Dispose();

          //close connection
          sqlcon.Close();
        }
      }
      catch (Exception)
      {
        // Any failure leaves the table unchanged as far as this call went and is passed on to
        // the caller.
        throw;
      }
    }
    
    //delete a specific value from the Material Table
    public void DeleteFromMaterialTable(string key)
    {
      try
      {
        //create connection
        using (var sqlcon = new OdbcConnection(connectionString))
        {
          sqlcon.Open();
          //build  row search string
          string sqlcmd = "DELETE FROM [Material] WHERE [Key] = ?";

          var cmd = new OdbcCommand(sqlcmd, sqlcon);
          // A null key becomes an empty string, so the delete removes only rows whose Key is empty
          // and never touches all rows.
          cmd.Parameters.AddWithValue("@key", key ?? "");
          cmd.ExecuteNonQuery();

          //close connection
          sqlcon.Close();
        }
      }
      catch (Exception)
      {
        throw;
      }
    }
    
    /// <summary>
    /// This function opens the Coating table of the Astorbase database
    /// </summary>
    public DataTable GetCoatingTable()
    {
      return GetTable("Coating");
    }
    public void GetCoatingCols(out string keyCol, out string displayCol)
    {
      keyCol = "Key";
      displayCol = "RunName";
    }
    
    public void GetCoatingRowValues(DataRow row, out string key, out string name, out string drawing)
        {
          key = row["Key"].ToString();
          name = row["RunName"].ToString();
          drawing = row["Drawing"].ToString();
        }
    /// <summary>
    /// This function changes an entry in the Coating Table of the RenreDex Astor Base table collection
    /// </summary>
    public void ChangeCoatingEntry(string key, string name, string author, string drawing)
    {
      try
      {
        //create connection
        using (var sqlcon = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.kAstorBase)))
        {
          //get the individual Coating table
          var tb = new DataTable("Coating");
          string sqlcmd = string.Format("SELECT * FROM {0}", "Coating");
          var da = new OdbcDataAdapter();
          da.SelectCommand = new OdbcCommand(sqlcmd, sqlcon);
          var cb = new OdbcCommandBuilder(da);

          cb.QuotePrefix = "[";
          cb.QuoteSuffix = "]";

          sqlcon.Open();
          da.FillSchema(tb, SchemaType.Source);
          da.Fill(tb);

          //change entries
          var currMatRow = "Key = '" + EscapeQuotes(key) + "'";
          var row = tb.Select(currMatRow);
          if (row.Length > 0) //row to be changed
          {
            //get row to be changed
            var changeRow = row[0];
            //change the values
            changeRow["RunName"] = name;
            changeRow["OwnerText"] = author;
            changeRow["Drawing"] = drawing;
            //update the table row
            da.Update(tb.Select(null, null, DataViewRowState.Deleted));
            da.Update(tb.Select(null, null, DataViewRowState.ModifiedCurrent));
            da.Update(tb.Select(null, null, DataViewRowState.Added));
          }

          //clean up
          da.Dispose();

          //close connection
          sqlcon.Close();
        }
      }
      catch (Exception)
      {
        throw;
      }
    }
    
    //delete a specific value from the Coating Table
    public void DeleteFromCoatingTable(string key)
    {
      try
      {
        //create connection
        using (var sqlcon = new OdbcConnection(connectionString))
        {
          sqlcon.Open();
          //build  row search string
          string sqlcmd = "DELETE FROM [Coating] WHERE [Key] = ?";

          var cmd = new OdbcCommand(sqlcmd, sqlcon);
          cmd.Parameters.AddWithValue("@key", key ?? "");
          cmd.ExecuteNonQuery();

          //close connection
          sqlcon.Close();
        }
      }
      catch (Exception)
      {
        throw;
      }
    }

    //ModelRoleEditor

    public void GetModelRoleCols(out string keyCol, out string displayCol)
    {
      keyCol = "Key";
      displayCol = "RunName";
    }

    /// <summary>
    /// This function opens the ModelRole table of the Astorbase database
    /// </summary>
    public DataTable GetModelRoleTable()
    {
      return GetTable("ModelRole");
    }
    
    public void GetModelRoleRowValues(DataRow row, out string key, out string name, out int group)
    {
      key = row["Key"].ToString();
      name = row["RunName"].ToString();
      // Convert.ToInt32 throws if ObjectGroup is DBNull.
      group = Convert.ToInt32(row["ObjectGroup"]);
    }
        
    /// <summary>
    /// This function returns a datatable that contains the ObjectGroupName entries from the database
    /// </summary>
    /// <param name="keyColName">name of the key column (out)</param>
    /// <param name="displayColName">name of the display column (out)</param>
    public DataTable getModelRoleGroups(out string keyColName, out string displayColName)
    {
      keyColName = "Key";
      displayColName = "RunName";

      try
      {
        var searchGradeRow = "SELECT [Key], [RunName] FROM [ObjectGroupName]";
        var result = ReadTable("ObjectGroupName", searchGradeRow);
        return result;
      }
      catch (Exception)
      {
        return null;
      }
    }
    //changes the ModelRole table entries
    public void ChangeModelRoleEntry(string key, string name, string author, int group)
    {
      try
      {
        //create connection
        using (var sqlcon = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.kAstorBase)))
        {
          //get the individual ModelRole table
          var tb = new DataTable("ModelRole");
          string sqlcmd = string.Format("SELECT * FROM {0}", "ModelRole");
          var da = new OdbcDataAdapter();
          da.SelectCommand = new OdbcCommand(sqlcmd, sqlcon);
          var cb = new OdbcCommandBuilder(da);

          cb.QuotePrefix = "[";
          cb.QuoteSuffix = "]";

          sqlcon.Open();
          da.FillSchema(tb, SchemaType.Source);
          da.Fill(tb);

          //change entries
          var currMatRow = "Key = '" + EscapeQuotes(key) + "'";
          var row = tb.Select(currMatRow);
          if (row.Length > 0) //row to be changed
          {
            //get row to be changed
            var changeRow = row[0];
            //change the values
            changeRow["RunName"] = name;
            changeRow["OwnerText"] = author;
            changeRow["ObjectGroup"] = group;
            //update the table row
            da.Update(tb.Select(null, null, DataViewRowState.Deleted));
            da.Update(tb.Select(null, null, DataViewRowState.ModifiedCurrent));
            da.Update(tb.Select(null, null, DataViewRowState.Added));
          }

          //clean up
          da.Dispose();

          //close connection
          sqlcon.Close();
        }
      }
      catch (Exception)
      {
        throw;
      }
    }
    
    //delete a specific value from the ModelRole Table
    public void DeleteFromModelRoleTable(string key)
    {
      try
      {
        //create connection
        using (var sqlcon = new OdbcConnection(connectionString))
        {
          sqlcon.Open();
          //build  row search string
          string sqlcmd = "DELETE FROM [ModelRole] WHERE [Key] = ?";

          var cmd = new OdbcCommand(sqlcmd, sqlcon);
          cmd.Parameters.AddWithValue("@key", key ?? "");
          cmd.ExecuteNonQuery();

          //close connection
          sqlcon.Close();
        }
      }
      catch (Exception)
      {
        throw;
      }
    }

    //Bolts Coating Editor

    /// <summary>
    /// This function opens the BoltsCoating table of the Astorbase database
    /// </summary>
    public DataTable GetBoltsCoatingTable()
    {
      return GetTable("BoltsCoating");
    }
    public void GetBoltsCoatingCols(out string keyCol, out string displayCol)
    {
      keyCol = "Key";
      displayCol = "RunName";
    }

    public void GetBoltsCoatingRowValues(DataRow row, out string key, out string name)
    {
      key = row["Key"].ToString();
      name = row["RunName"].ToString();
    }
    /// <summary>
    /// This function changes an entry in the BoltsCoating Table of the RenreDex Astor Base table collection
    /// </summary>
    public void ChangeBoltsCoatingEntry(string key, string name, string author)
    {
      try
      {
        //create connection
        using (var sqlcon = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.kAstorBase)))
        {
          //get the individual BoltsCoating table
          var tb = new DataTable("BoltsCoating");
          string sqlcmd = string.Format("SELECT * FROM {0}", "BoltsCoating");
          var da = new OdbcDataAdapter();
          da.SelectCommand = new OdbcCommand(sqlcmd, sqlcon);
          var cb = new OdbcCommandBuilder(da);

          cb.QuotePrefix = "[";
          cb.QuoteSuffix = "]";

          sqlcon.Open();
          da.FillSchema(tb, SchemaType.Source);
          da.Fill(tb);

          //change entries
          var currMatRow = "Key = '" + EscapeQuotes(key) + "'";
          var row = tb.Select(currMatRow);
          if (row.Length > 0) //row to be changed
          {
            //get row to be changed
            var changeRow = row[0];
            //change the values
            changeRow["RunName"] = name;
            changeRow["OwnerText"] = author;
            //update the table row
            da.Update(tb.Select(null, null, DataViewRowState.Deleted));
            da.Update(tb.Select(null, null, DataViewRowState.ModifiedCurrent));
            da.Update(tb.Select(null, null, DataViewRowState.Added));
          }

          //clean up
          da.Dispose();

          //close connection
          sqlcon.Close();
        }
      }
      catch (Exception)
      {
        throw;
      }
    }

    //delete a specific value from the BoltsCoating Table
    public void DeleteFromBoltsCoatingTable(string key)
    {
      try
      {
        //create connection
        using (var sqlcon = new OdbcConnection(connectionString))
        {
          sqlcon.Open();
          //build  row search string
          string sqlcmd = "DELETE FROM [BoltsCoating] WHERE [Key] = ?";

          var cmd = new OdbcCommand(sqlcmd, sqlcon);
          cmd.Parameters.AddWithValue("@key", key ?? "");
          cmd.ExecuteNonQuery();

          //close connection
          sqlcon.Close();
        }
      }
      catch (Exception)
      {
        throw;
      }
    }

    //NotesEditor
    /// <summary>
    /// This function opens the Notes table of the Astorbase database
    /// </summary>
    public DataTable GetNotesTable()
    {
      return GetTable("Notes");
    }
    public void GetNotesCols(out string keyCol, out string displayCol)
    {
      keyCol = "Key";
      // Notes show the key itself as their display text.
      displayCol = "Key";
    }

    public void GetNotesRowValues(DataRow row, out string key, out string descr)
    {
      key = row["Key"].ToString();
      descr = row["Description"].ToString();
    }
    //changes the Notes table entries
    public void ChangeNotesEntry(string key, string descr)
    {
      try
      {
        //create connection
        using (var sqlcon = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.kAstorBase)))
        {
          //get the individual Notes table
          var tb = new DataTable("Notes");
          string sqlcmd = string.Format("SELECT * FROM {0}", "Notes");
          var da = new OdbcDataAdapter();
          da.SelectCommand = new OdbcCommand(sqlcmd, sqlcon);
          var cb = new OdbcCommandBuilder(da);

          cb.QuotePrefix = "[";
          cb.QuoteSuffix = "]";

          sqlcon.Open();
          da.FillSchema(tb, SchemaType.Source);
          da.Fill(tb);

          //change entries
          var currMatRow = "Key = '" + EscapeQuotes(key) + "'";
          var row = tb.Select(currMatRow);
          if (row.Length > 0) //row to be changed
          {
            //get row to be changed
            var changeRow = row[0];
            //change the values
            changeRow["Description"] = descr;

            //update the table row
            da.Update(tb.Select(null, null, DataViewRowState.Deleted));
            da.Update(tb.Select(null, null, DataViewRowState.ModifiedCurrent));
            da.Update(tb.Select(null, null, DataViewRowState.Added));
          }

          //clean up
          da.Dispose();

          //close connection
          sqlcon.Close();
        }
      }
      catch (Exception)
      {
        throw;
      }
    }
    //delete a specific value from the Notes Table
    public void DeleteFromNotesTable(string key)
    {
      try
      {
        //create connection
        using (var sqlcon = new OdbcConnection(connectionString))
        {
          sqlcon.Open();
          //build  row search string
          string sqlcmd = "DELETE FROM [Notes] WHERE [Key] = ?";

          var cmd = new OdbcCommand(sqlcmd, sqlcon);
          cmd.Parameters.AddWithValue("@key", key ?? "");
          cmd.ExecuteNonQuery();

          //close connection
          sqlcon.Close();
        }
      }
      catch (Exception)
      {
        throw;
      }
    }
    //TextsEditor


    /// <summary>
    /// This function opens the Texts table of the Astorbase database
    /// </summary>
    public DataTable GetTextsTable()
    {
      return GetTable("Texts");
    }
    public void GetTextsCols(out string keyCol, out string displayCol)
    {
      // Texts are keyed and displayed by their Short column, which must therefore be unique.
      keyCol = "Short";
      displayCol = "Short";
    }
    public void GetTextsRowValues(DataRow row, out string sShort, out string sLong)
    {
      sShort = row["Short"].ToString();
      sLong = row["Long"].ToString();
    }
    /// <summary>
    /// This function changes an entry in the Texts Table of the RenreDex Astor Base table collection
    /// </summary>
    public void ChangeTextsEntry(string sShort, string sLong)
    {
      try
      {
        //create connection
        using (var sqlcon = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.kAstorBase)))
        {
          //get the individual Texts table
          var tb = new DataTable("Texts");
          string sqlcmd = string.Format("SELECT * FROM {0}", "Texts");
          var da = new OdbcDataAdapter();
          da.SelectCommand = new OdbcCommand(sqlcmd, sqlcon);
          var cb = new OdbcCommandBuilder(da);

          cb.QuotePrefix = "[";
          cb.QuoteSuffix = "]";

          sqlcon.Open();
          da.FillSchema(tb, SchemaType.Source);
          da.Fill(tb);

          //change entries
          var currMatRow = "Short = '" + EscapeQuotes(sShort) + "'";
          var row = tb.Select(currMatRow);
          if (row.Length > 0) //row to be changed
          {
            //get row to be changed
            var changeRow = row[0];
            //change the values
            changeRow["Long"] = sLong;
            //update the table row
            da.Update(tb.Select(null, null, DataViewRowState.Deleted));
            da.Update(tb.Select(null, null, DataViewRowState.ModifiedCurrent));
            da.Update(tb.Select(null, null, DataViewRowState.Added));
          }

          //clean up
          da.Dispose();

          //close connection
          sqlcon.Close();
        }
      }
      catch (Exception)
      {
        throw;
      }
    }

    //delete a specific value from the Texts Table
    public void DeleteFromTextsTable(string key)
    {
      try
      {
        //create connection
        using (var sqlcon = new OdbcConnection(connectionString))
        {
          sqlcon.Open();
          //build  row search string
          string sqlcmd = "DELETE FROM [Texts] WHERE [Short] = ?";

          var cmd = new OdbcCommand(sqlcmd, sqlcon);
          cmd.Parameters.AddWithValue("@key", key ?? "");
          cmd.ExecuteNonQuery();

          //close connection
          sqlcon.Close();
        }
      }
      catch (Exception)
      {
        throw;
      }
    }

    public void GetWorkingPlaneLinkMethods(out List<string> methods)
    {
      methods = new List<string>();
      string sql = "SELECT [RunName] FROM [WorkingPlaneLinkMethod]";
      // The result table is named WorkPlaneLinkInfo although it is read from
      // WorkingPlaneLinkMethod; the name does not affect the query.
      var dt = ReadTable("WorkPlaneLinkInfo", sql);
      foreach (DataRow row in dt.Rows)
      {
        // A non-string or null RunName is added as null rather than throwing.
        methods.Add(row["RunName"] as string);
      }
    }
  }
}
