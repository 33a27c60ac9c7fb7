using DSCROOTSCOMLib;
using System;
using System.Collections.Generic;
using System.Data.Odbc;

namespace Autodesk.RenreDex.DotNetRoots.DatabaseAccess
{
  /// <summary>
  /// Deals with access to data regarding joints calculation.
  /// </summary>
  public sealed class AstorJointsCalculation : DatabaseAccessBasis
  {
    #region Singleton implementation
    static readonly AstorJointsCalculation instance;

    /// <summary>
    /// The static constructor builds the single instance before first use.
    /// </summary>
    static AstorJointsCalculation()
    {
      instance = new AstorJointsCalculation();
    }

    AstorJointsCalculation()
    {
      // Most lookups use this cached connection string. Some methods fetch it again from
      // DataSources on each call.
      connectionString = DataSources.getDBConnectionString(eDSN.kAstorJointsCalculation);
    }
    /// <summary>
    /// Singleton
    /// </summary>
    public static AstorJointsCalculation Instance
    {
      get
      {
        return instance;
      }
    }
    #endregion


    Dictionary<string, double> partialSafetyFactors = null;
    Dictionary<string, string> resources = null;
    Dictionary<string, string> resourcesEC3 = null;

    /// <summary>
    /// Reads the table related to the general settings of the joint according to input parameters.
    /// </summary>
    /// <param name="columns">Number of columns.</param>
    /// <param name="colSpacing">Column spacing.</param>
    /// <param name="angle">Load angle.</param>
    /// <returns>Name of table with the coefficients for eccentric loaded bolts..</returns>
    public string readRelatedTable_EccLoadedBolts(int columns, double colSpacing, double angle)
    {
      string sCoeffTableName = "";
      // Doubles are written into the SQL text in the current culture. The comma is replaced so
      // that a culture using a decimal comma, such as 76,2, still yields the SQL literal 76.2.
      string sSQL = "SELECT [CoefficientsTableName] FROM [AISC_CoeffEccLoadedBoltsMasterTable] WHERE [Columns] = " + columns.ToString()
                        + " AND [ColumnSpacing] = " + colSpacing.ToString().Replace(",", ".")
                        + " AND [LoadAngle] = " + angle.ToString().Replace(",", ".");

      // Each call opens and disposes its own connection. Any exception during the query leaves the
      // empty table name as the result.
      using (OdbcConnection cnn = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorJointsCalculation)))
      {
        OdbcCommand cmd = new OdbcCommand(sSQL, cnn);
        try
        {
          cnn.Open();
          OdbcDataReader dr = cmd.ExecuteReader();
          if (dr.Read())
          {
            sCoeffTableName = dr.GetString(0);
          }
          dr.Close();
        }
        catch (System.Exception e) { }
      }
      return sCoeffTableName;
    }


    public double readEccentricLoadCoeff(string tableName, int rows, double rowSpacing, double eccentricity)
    {
      double dCoeff = 0.0;

      // The table name comes from readRelatedTable_EccLoadedBolts. The result is 0.0 when no row
      // matches or the query fails, which is indistinguishable from a stored zero.
      string sSQL = "SELECT [Coefficient] FROM [" + tableName + "] WHERE [RowSpacing] = " + rowSpacing.ToString().Replace(",", ".")
                        + " AND [Eccentricity] = " + eccentricity.ToString().Replace(",", ".")
                        + " AND [Rows] = " + rows;

      using (OdbcConnection cnn = new OdbcConnection(connectionString))
      {
        OdbcCommand cmd = new OdbcCommand(sSQL, cnn);
        try
        {
          cnn.Open();
          OdbcDataReader dr = cmd.ExecuteReader();
          if (dr.Read())
          {
            dCoeff = dr.GetDouble(0);
          }
          dr.Close();
        }
        catch (System.Exception e) { }
      }
      return dCoeff;
    }

    /// <summary>
    /// Get bolt diameter, number of rows and center of gravity from table.
    /// </summary>
    /// <param name="beamHeight">Beam height.</param>
    /// <returns>True if successfull.</returns>
    public bool getGeneralPresizeValues(double beamHeight, out double dfGeneralBoltDiam, out int nGeneralNoRows, out double dfTopOfSteelToFirstHole)
    {
      bool ret = false;
      // The out values are zeroed first so they are defined even when false is returned.
      dfGeneralBoltDiam = 0.0;
      nGeneralNoRows = 0;
      dfTopOfSteelToFirstHole = 0.0;

      // The filter only requires NominalDepth to be at least the beam height. The first row the
      // driver returns is used, with no explicit ordering.
      string sSQL = "SELECT [BoltDiameter], [NumberOfRows],[TopOfSteelToFirstHole] FROM [AISC_SettingsForStructuralMembers] WHERE [NominalDepth] >= " + beamHeight.ToString().Replace(",", ".");

      using (OdbcConnection cnn = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorJointsCalculation)))
      {
        OdbcCommand cmd = new OdbcCommand(sSQL, cnn);
        try
        {
          cnn.Open();
          OdbcDataReader dr = cmd.ExecuteReader();
          if (dr.Read())
          {
            dfGeneralBoltDiam = dr.GetDouble(0); 
            nGeneralNoRows = dr.GetInt32(1);
            dfTopOfSteelToFirstHole = dr.GetDouble(2);

            ret = true; 
          }
          dr.Close();
        }
        catch (System.Exception e) { }
      }
      return ret;
    }

    /// <summary>
    /// Gets resource Dictionary
    /// </summary>
    public Dictionary<string, string> ResourcesDictionary
    {
      get
      {
        // The resource table is read on the first access only. Later calls reuse the dictionary
        // even if it came back empty.
        if (resources == null)
          readResources();

        return resources;
      }
    }

    public Dictionary<string, string> ResourcesDictionaryEC3
    {
      get
      {
        // The EC3 resource table is read on the first access only. Later calls reuse the
        // dictionary even if it came back empty.
        if (resourcesEC3 == null)
          readResourcesEC3();

        return resourcesEC3;
      }
    }

    void readResources()
    {
      resources = new Dictionary<string, string>();
      string sSQL = "SELECT [Key],[RunName] FROM [JointDesignResources]";

      using (OdbcConnection cnn = new OdbcConnection(connectionString))
      {
        OdbcCommand cmd = new OdbcCommand(sSQL, cnn);
        try
        {
          cnn.Open();
          OdbcDataReader dr = cmd.ExecuteReader();
          while (dr.Read())
          {
            // Rows with a null key or name are skipped. A duplicate key makes Add throw, which
            // ends the load with only the earlier rows.
            if(!dr.IsDBNull(0) && !dr.IsDBNull(1))
              resources.Add(dr.GetString(0), dr.GetString(1));
          }
          dr.Close();
        }
        catch (System.Exception e) { }
      }
    }


    void readResourcesEC3()
    {
      resourcesEC3 = new Dictionary<string, string>();
      string sSQL = "SELECT [Key],[RunName] FROM [JointDesignResources_EC3]";

      using (OdbcConnection cnn = new OdbcConnection(connectionString))
      {
        OdbcCommand cmd = new OdbcCommand(sSQL, cnn);
        try
        {
          cnn.Open();
          OdbcDataReader dr = cmd.ExecuteReader();
          while (dr.Read())
          {
            // Rows with a null key or name are skipped. A duplicate key makes Add throw, which
            // ends the load with only the earlier rows.
            if (!dr.IsDBNull(0) && !dr.IsDBNull(1))
              resourcesEC3.Add(dr.GetString(0), dr.GetString(1));
          }
          dr.Close();
        }
        catch (System.Exception e) { }
      }
    }

    /// <summary>
    /// Gets resource value according the given key.
    /// </summary>
    /// <param name="sResourceKey">Resource key</param>
    /// <returns>Translation</returns>
    public string getResourceValue(string sResourceKey)
    {
      string sValue = "";
      // On a missing key, TryGetValue sets sValue to null, so callers get null rather than the
      // initial value.
      ResourcesDictionary.TryGetValue(sResourceKey, out sValue);
      return sValue;
    }

    public string getResourceValueEC3(string sResourceKey)
    {
      string sValue = "";
      // On a missing key, TryGetValue sets sValue to null, so callers get null rather than the
      // initial value.
      ResourcesDictionaryEC3.TryGetValue(sResourceKey, out sValue);
      return sValue;
    }


    public bool getShearPlateGeneralPresizeValues(double dBeamHeight, ref double dGeneralBoltDiam, ref double dGeneralPlateThick, ref int nGeneralNoRows, ref double dTopOfSteelToFirstHole)
    {
      bool ret = false;
      // The filter only requires NominalDepth to be at least the beam height. The first row the
      // driver returns is used. The ref arguments keep the caller's values when nothing is found.
      string sSQL = "SELECT [BoltDiameter], [Thickness], [NumberOfRows],[TopOfSteelToFirstHole] FROM [AISC_SettingsForShearPlate] WHERE [NominalDepth] >= " + dBeamHeight.ToString().Replace(",", ".");

      using (OdbcConnection cnn = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorJointsCalculation)))
      {
        OdbcCommand cmd = new OdbcCommand(sSQL, cnn);
        try
        {
          cnn.Open();
          OdbcDataReader dr = cmd.ExecuteReader();
          if (dr.Read())
          {
            dGeneralBoltDiam = dr.GetDouble(0);
            dGeneralPlateThick = dr.GetDouble(1);
            nGeneralNoRows = dr.GetInt32(2);
            dTopOfSteelToFirstHole = dr.GetDouble(3);

            ret = true;
          }
          dr.Close();
        }
        catch (System.Exception e) { }
      }
      return ret;
    }

    public void getConfigurationData(int key, out string sDefaultFexx, out int nDefaultNAStandard, out int nDefaultUniformLoad, out int nUFLType, out int nMomentType, out int nBoltCheckMethod)
    {
      // These defaults are returned unchanged when no configuration row exists or the query fails.
      sDefaultFexx = "FEXX70";
      nDefaultNAStandard = 0;
      nDefaultUniformLoad = 0;
      nUFLType = 0;
      nMomentType = 0;
      nBoltCheckMethod = 0;

      string sSQL = "SELECT [FEXX_ElectrodeStrength], [Index_VR_Cat], [Index_LRFD_ASD], [UFL_Options],[Moment_Type],[BoltCheck_Method] FROM [AISC_Configuration] WHERE [Key] = " + key;
      using (OdbcConnection cnn = new OdbcConnection(connectionString))
      {
        OdbcCommand cmd = new OdbcCommand(sSQL, cnn);
        try
        {
          cnn.Open();
          OdbcDataReader dr = cmd.ExecuteReader();
          if (dr.Read())
          {
            // The columns are read by position: Index_VR_Cat feeds nDefaultUniformLoad and
            // Index_LRFD_ASD feeds nDefaultNAStandard. This differs from the order of the out
            // parameters.
            sDefaultFexx = dr.GetString(0);
            nDefaultUniformLoad = dr.GetInt32(1);
            nDefaultNAStandard = dr.GetInt32(2);
            nUFLType = dr.GetInt32(3);
            nMomentType = dr.GetInt32(4);
            nBoltCheckMethod = dr.GetInt32(5);
          }
          dr.Close();
        }
        catch (System.Exception e) { }
      }
    }

    /// <summary>
    /// Gets the FEXX value
    /// </summary>
    /// <param name="sFexx">FEXX [FEXX60,70,90,100,110]</param>
    /// <returns>Electrode stress's nominal value.</returns>
    public double getFEXXValue(string sFexx)
    {
      // The default electrode stress is returned when the key is not found or the query fails.
      double dValue = 413.685;
      string sSQL = "SELECT [NominalStress] FROM [AISC_WeldElectrodeStress] WHERE [Key] = ?";

      using (OdbcConnection cnn = new OdbcConnection(connectionString))
      {
        OdbcCommand cmd = new OdbcCommand(sSQL, cnn);
        // ODBC parameters bind by position to each ?, so the names given here are only labels. A
        // null key is sent as an empty string.
        cmd.Parameters.AddWithValue("@Key", sFexx ?? "");
        try
        {
          cnn.Open();
          OdbcDataReader dr = cmd.ExecuteReader();
          if (dr.Read())
            dValue = dr.GetDouble(0);

          dr.Close();
        }
        catch (System.Exception e) { }
      }
      return dValue;
    }
    /// <summary>
    /// Gets the mapped nominal depth.
    /// </summary>
    /// <param name="beamInternalName">Internal name.</param>
    public void getMappedNominalDepth(string beamInternalName, ref double mappedNominalDepthImperial, ref double mappedNominalDepthMetric)
    {
      string sSQL = "SELECT [NominalDepth_Imperial], [NominalDepth_Metric] FROM [AISC_MapProfileNameToNominalDepth] WHERE [ProfileInternalName] = ?";
      using (OdbcConnection cnn = new OdbcConnection(connectionString))
      {
        OdbcCommand cmd = new OdbcCommand(sSQL, cnn);
        cmd.Parameters.AddWithValue("@ProfileInternalName", beamInternalName ?? "");
        try
        {
          cnn.Open();
          OdbcDataReader dr = cmd.ExecuteReader();
          if (dr.Read())
          {
            // The ref arguments keep the caller's values when the profile name is not mapped.
            mappedNominalDepthImperial = dr.GetDouble(0);
            mappedNominalDepthMetric = dr.GetDouble(1);
          }
          dr.Close();
        }
        catch (System.Exception e) { }
      }
    }
    /// <summary>
    /// Gets the tensile stress of the bolt.
    /// </summary>
    /// <param name="sStandard">Bolt standard.</param>
    /// <param name="sMaterial">Bolt material.</param>
    /// <param name="dDiameter">Bolt diameter.</param>
    /// <returns>Bolt tensile stress.</returns>
    public double getBoltTensileStress(string sStandard, string sMaterial, double dDiameter)
    {
      double dValue = 620.528;
      string sSQL = "";

      // Plain bolts are matched on standard only. Other anchor types are matched on standard and
      // class strength, so the second parameter is added only for them.
      bool bIsBolt = AstorBase.Instance.getAnchorType(sStandard, sMaterial, dDiameter) == AstorBase.AnchorType.kBolt;
      if (bIsBolt)
      {
        sSQL = "SELECT [NominalTensileStress] FROM [AISC_BoltTensileStress] WHERE [Standard] = ?";
      }
      else
      {
        sSQL = "SELECT [NominalTensileStress] FROM [AISC_BoltTensileStress] WHERE [Standard] = ?" + " AND [BoltClassStrength] = ?";
      }

      using (OdbcConnection cnn = new OdbcConnection(connectionString))
      {
        OdbcCommand cmd = new OdbcCommand(sSQL, cnn);
        cmd.Parameters.AddWithValue("@Standard", sStandard ?? "");
        // This must stay in step with the second ? added above, since binding is positional.
        if (!bIsBolt)
          cmd.Parameters.AddWithValue("@BoltClassStrength", sMaterial ?? "");
        try
        {
          cnn.Open();
          OdbcDataReader dr = cmd.ExecuteReader();
          if (dr.Read())
            dValue = dr.GetDouble(0);

          dr.Close();
        }
        catch (System.Exception e) { }
      }
      return dValue;
    }

    /// <summary>
    /// Gets the values (geometry) for the clip angles according to the selected gauge type.
    /// </summary>
    /// <param name="nGaugeType">Index of the selected gauge type.</param>
    /// <returns>AngleClass Angle Clip profile class</returns>
    /// <returns>AngleSize Angle Clip profile size</returns>
    /// <returns>LongLegSide Orientation of the long side</returns>
    /// <returns>WeldedAt. The leg where to weld the angle</returns>
    /// <returns>UseColumnGaugeLines</returns>
    /// <returns>dfGaugeDistAtMain a distance of the bolt to the end (at the main web)</returns>
    /// <returns>dfGaugeDistAtSec a distance of the bolt to the end (at the secondary web)</returns>
    /// <returns>nBoltColumnsOnMain Number of bolt columns at the main web</returns>
    /// <returns>nBoltColumnsOnSec Number of bolt columns at the secondary web</returns>
    /// <returns>dfSpacingOnMain intermediate vertical spacing of holes at the main web</returns>
    /// <returns>dfSpacingOnSec intermediate vertical spacing of holes at the secondary web</returns>
    public void GetGaugeValues4ClipAngles(int nGaugeType,
        out String sAngleClass, out String sAngleSize, out Int32 nLongLegSide, out Int32 nWeldedAt, out Int32 nUseColumnGaugeLines,
        out double dfGaugeDistAtMain, out double dfGaugeDistAtSec, out Int32 nBoltColumnsOnMain, out Int32 nBoltColumnsOnSec, out double dfSpacingOnMain, out double dfSpacingOnSec)
    {
      // These defaults are returned when gauge type nGaugeType has no row or the query fails. The
      // lengths are in mm, and 76.2 mm is 3 in.
      sAngleClass = "AISC Angle equal";
      sAngleSize = "L6X6X1/2";
      nLongLegSide = 1;
      nWeldedAt = 0;
      nUseColumnGaugeLines = 1;
      dfGaugeDistAtMain = 76.2;     // mm
      dfGaugeDistAtSec = 76.2;      // mm
      nBoltColumnsOnMain = 2;
      nBoltColumnsOnSec = 2;
      dfSpacingOnMain = 76.2;
      dfSpacingOnSec = 76.2;

      string sSQL = "SELECT [AngleClass], [AngleSize],[LongLegSide], [WeldedAt], [UseColumnGaugeLines], [GaugeDistanceAtMain], [GaugeDistanceAtSec],[BoltColumnsPerCleatAtMain],[BoltColumnsPerCleatAtSec],[IntermDistOnMain],[IntermDistOnSec] FROM [AISC_GaugeSettingsForClipAngle] WHERE [Key] = " + nGaugeType;
      using (OdbcConnection cnn = new OdbcConnection(connectionString))
      {
        OdbcCommand cmd = new OdbcCommand(sSQL, cnn);
        try
        {
          cnn.Open();
          OdbcDataReader dr = cmd.ExecuteReader();
          if (dr.Read())
          {
            sAngleClass = dr.GetString(0);
            sAngleSize = dr.GetString(1);
            // GetInt16 requires a short column. The value is widened into the Int32 out parameter.
            nLongLegSide = dr.GetInt16(2);
            nWeldedAt = dr.GetInt16(3);
            nUseColumnGaugeLines = dr.GetInt16(4);
            dfGaugeDistAtMain = dr.GetDouble(5);
            dfGaugeDistAtSec = dr.GetDouble(6);
            nBoltColumnsOnMain = dr.GetInt16(7);
            nBoltColumnsOnSec = dr.GetInt16(8);
            dfSpacingOnMain = dr.GetDouble(9);
            dfSpacingOnSec = dr.GetDouble(10);
          }
          dr.Close();
        }
        catch (System.Exception e) { }
      }
    }

    /// <summary>
    /// Gets the index of the selected gauge type.
    /// </summary>
    /// <param name="key">Key NSA_ID</param>
    /// <param name="bColumnBeamPosition">Beam position indicator, column otherwise beam</param>
    /// <returns>Index of the gauge type.</returns>
    public int GetGaugeType4ClipAngles(int key, bool bColumnBeamPosition)
    {
      // The column name is always one of these two literals, chosen by bColumnBeamPosition.
      String sContext = "ColumnBeamPositionStartsWith";
      if (!bColumnBeamPosition)
        sContext = "BeamBeamPositionStartsWith";

      // A gauge type of 0 is returned when the key has no row or the query fails.
      int nGaugeType = 0;
      string sSQL = "SELECT [" + sContext + "] FROM [AISC_SettingsForClipAngle_PositionDefaults] WHERE [Key] = " + key;
      using (OdbcConnection cnn = new OdbcConnection(connectionString))
      {
        OdbcCommand cmd = new OdbcCommand(sSQL, cnn);
        try
        {
          cnn.Open();
          OdbcDataReader dr = cmd.ExecuteReader();
          if (dr.Read())
            nGaugeType = dr.GetInt32(0);

          dr.Close();
        }
        catch (System.Exception e) { }
      }
      return nGaugeType;
    }


    /// <summary>
    /// Gets the values (geometry) for the end plate according to the selected gauge type.
    /// </summary>
    /// <param name="nGaugeType">Index of the selected gauge type.</param>
    /// <returns>EndPlateThickness EndPlate Thickness </returns>
    /// <returns>UseColumnGaugeLines Bolt columns per side</returns>
    /// <returns>dfGaugeDistAtMain a distance of the bolt to the end (at the main web)</returns>
    /// <returns>nBoltColumnsOnMain Number of bolt columns at the main web</returns>
    /// <returns>dfSpacingOnMain intermediate vertical spacing of holes at the main web</returns>
    public void GetGaugeValues4EndPlateJoints(int nGaugeType,
        out double dfEndPlateThickness, out Int32 nUseColumnGaugeLines, out double dfGaugeDistAtMain, out Int32 nBoltColumnsOnMain, out double dfSpacingOnMain)
    {
      // These defaults are returned when gauge type nGaugeType has no row or the query fails. The
      // lengths are in mm, and 127 mm is 5 in.
      dfEndPlateThickness = 12.7;
      nUseColumnGaugeLines = 1;
      dfGaugeDistAtMain = 127;     // mm
      nBoltColumnsOnMain = 1;      
      dfSpacingOnMain = 76.2;

      string sSQL = "SELECT [EndPlateThickness], [UseColumnGaugeLines],[GaugeDistanceAtMain], [BoltColumnsPerSidetAtMain], [SpacingOnMain] FROM [AISC_GaugeSettingsForEndPlate] WHERE [Key] = " + nGaugeType;
      using (OdbcConnection cnn = new OdbcConnection(connectionString))
      {
        OdbcCommand cmd = new OdbcCommand(sSQL, cnn);
        try
        {
          cnn.Open();
          OdbcDataReader dr = cmd.ExecuteReader();
          if (dr.Read())
          {
            dfEndPlateThickness = dr.GetDouble(0);
            // GetInt16 requires a short column. The value is widened into the Int32 out parameter.
            nUseColumnGaugeLines = dr.GetInt16(1);
            dfGaugeDistAtMain = dr.GetDouble(2);
            nBoltColumnsOnMain = dr.GetInt16(3);
            dfSpacingOnMain = dr.GetDouble(4);
          }
          dr.Close();
        }
        catch (System.Exception e) { }
      }
    }

    /// <summary>
    /// Gets the index of the selected gauge type.
    /// </summary>
    /// <param name="key">Key NSA_ID</param>
    /// <param name="bColumnBeamPosition">Beam position indicator, column otherwise beam</param>
    /// <returns>Index of the gauge type.</returns>
    public int GetGaugeType4EndPlateJoints(int key, bool bColumnBeamPosition)
    {
      // The column name is always one of these two literals, chosen by bColumnBeamPosition.
      String sContext = "ColumnBeamPositionStartsWith";
      if (!bColumnBeamPosition)
        sContext = "BeamBeamPositionStartsWith";

      // A gauge type of 0 is returned when the key has no row or the query fails.
      int nGaugeType = 0;
      string sSQL = "SELECT [" + sContext + "] FROM [AISC_SettingsForEndPlate_PositionDefaults] WHERE [Key] = " + key;
      using (OdbcConnection cnn = new OdbcConnection(connectionString))
      {
        OdbcCommand cmd = new OdbcCommand(sSQL, cnn);
        try
        {
          cnn.Open();
          OdbcDataReader dr = cmd.ExecuteReader();
          if (dr.Read())
            nGaugeType = dr.GetInt32(0);

          dr.Close();
        }
        catch (System.Exception e) { }
      }
      return nGaugeType;
    }

    /// <summary>
    /// Gets nominal shear stress value from database.
    /// </summary>
    /// <param name="Standard">Bolt Standard.</param>
    /// <param name="strThreadCondition">Thread Condition.</param>
    /// <param name="DesignStress">Nominal shear stress [MPa].</param>
    /// <returns>true if correct, false otherwise.</returns>
    public bool GetNominalShearStressFor(string Standard, string strThreadCondition, out double DesignStress)
    {
      bool boolSuccess = false;

      // DesignStress stays 0.0 and false is returned when there is no match or an error occurs.
      DesignStress = 0.0;

      string sSQL = "SELECT [NominalShearStress] FROM [AISC_BoltsShearStress] WHERE [Standard] = ?" + " AND [ThreadCondition] = ?";
      using (OdbcConnection cnn = new OdbcConnection(connectionString))
      {
        OdbcCommand cmd = new OdbcCommand(sSQL, cnn);
        cmd.Parameters.AddWithValue("@Standard", Standard ?? "");
        cmd.Parameters.AddWithValue("@ThreadCondition", strThreadCondition ?? "");
        try
        {
          cnn.Open();
          OdbcDataReader dr = cmd.ExecuteReader();
          if (dr.Read())
          {
            // The column is read as a 32-bit integer and widened to double, so the stored stress
            // must be an integer type.
            DesignStress = dr.GetInt32(0);
            boolSuccess = true;
          }
          dr.Close();
        }
        catch (System.Exception e) { }
      }
      return boolSuccess;
    }

    /// <summary>
    /// Gets the ultimate nominal tensile strength value from the database table.
    /// </summary>
    /// <param name="sBoltType">The bolt type.</param>
    /// <param name="sBoltGrade">The bolt grade.</param>
    /// <param name="ignoreBoltType">if set to <c>true</c> [ignore bolt type].</param>
    /// <returns>The ultimate nominal tensile strength value</returns>
    public double getBoltNominalUltimateTensileStrength(string sBoltType, string sBoltGrade, bool ignoreBoltType)
    {
      double dValue = 0.0;

      // just the sBoltGrade is overloaded by the table, so we can ignore the type if needed
      string sSQL = "SELECT [NominalUltimateTensileStrength] FROM [EC3_BoltsUltimateStrength] WHERE [BoltClassStrength] = ?";

      // The Standard condition and its parameter are added under the same flag so that the ? count
      // matches the bound values.
      if (!ignoreBoltType)
        sSQL += " AND [Standard] = ?";

      using (OdbcConnection cnn = new OdbcConnection(connectionString))
      {
        OdbcCommand cmd = new OdbcCommand(sSQL, cnn);
        cmd.Parameters.AddWithValue("@BoltClassStrength", sBoltGrade ?? "");
        // This is added after BoltClassStrength to match the order of the ? markers in the SQL.
        if (!ignoreBoltType)
          cmd.Parameters.AddWithValue("@Standard", sBoltType ?? "");
        try
        {
          cnn.Open();
          OdbcDataReader dr = cmd.ExecuteReader();
          if (dr.Read())
            dValue = dr.GetDouble(0);

          dr.Close();
        }
        catch (System.Exception e) { }
      }
      return dValue;
    }

    /// <summary>
    /// Gets the bolt tensile stress area from the database table.
    /// </summary>
    /// <param name="sBoltType">The bolt type.</param>
    /// <param name="dBoltDiameter">The bolt diameter.</param>
    /// <param name="ignoreBoltType">if set to <c>true</c> [ignore bolt type].</param>
    /// <returns>The bolt tensile stress area value</returns>
    public double getBoltTensileStressArea(string sBoltType, double dBoltDiameter, bool ignoreBoltType)
    {
      double dValue = 0.0;

      string sSQL = "SELECT [BoltTensileStressArea] FROM [EC3_BoltsTensileStressArea] WHERE [BoltDiameter] = " + dBoltDiameter.ToString().Replace(",", ".");

      if (!ignoreBoltType)
        sSQL += " AND [Standard] = ?";

      using (OdbcConnection cnn = new OdbcConnection(connectionString))
      {
        OdbcCommand cmd = new OdbcCommand(sSQL, cnn);
        // This is the only parameter, since the diameter is embedded directly in the SQL text.
        if (!ignoreBoltType)
          cmd.Parameters.AddWithValue("@Standard", sBoltType ?? "");
        try
        {
          cnn.Open();
          OdbcDataReader dr = cmd.ExecuteReader();
          if (dr.Read())
            dValue = dr.GetDouble(0);

          dr.Close();
        }
        catch (System.Exception e) { }
      }
      return dValue;
    }

    /// <summary>
    /// Gets the design bearing strength value from the database table.
    /// </summary>
    /// <param name="sName">The class of the concrete.</param>
    /// <param name="dEc">EcModulus</param>
    /// <returns></returns>
    public double getDesignBearingStrength(string sName, out double dEc)
    {
      // These defaults are in Pa and are converted to MPa together with the database values below.
      double dValue = 20000000.0;
      dEc = 29859000000.0; // 2.9859e+10

      string sSQL = "SELECT [fck], [Ec] FROM [EC3_DesignBearingStrength] WHERE [ConcreteClass] = ?";
      using (OdbcConnection cnn = new OdbcConnection(connectionString))
      {
        OdbcCommand cmd = new OdbcCommand(sSQL, cnn);
        cmd.Parameters.AddWithValue("@ConcreteClass", sName ?? "");
        try
        {
          cnn.Open();
          OdbcDataReader dr = cmd.ExecuteReader();
          if (dr.Read())
          {
            dValue = dr.GetDouble(0);
            dEc = dr.GetDouble(1);
          }
          dr.Close();
        }
        catch (System.Exception e) { }
      }
      // unit in here is Pa -> must be N/mm (MPa) use 10^(-6)
      dEc = dEc * 1.0e-6;
      dValue *= 1.0e-6;
      return dValue;
    }

    /// <summary>
    /// Gets the safety factores debending on the type required.
    /// and database table.
    /// </summary>
    /// <param name="sName">The type of partial safety factore.</param>
    /// <returns>The value of the factor.</returns>
    public double getPartialSafetyFactors(string sName)
    {
      // This is the factor used whenever the requested name is absent from the table.
      double dValue = 1.25;

      // The whole table is loaded once and then served from the dictionary. A duplicate or null
      // name ends the load through the catch, and only the rows read up to that point are kept.
      if (partialSafetyFactors == null)
      {
        partialSafetyFactors = new Dictionary<string, double>();
        string _sName = "";
        double _dValue;
        string sSQL = "SELECT [SafteyFactor], [Value] FROM [EC3_PartialSafetyFactors]";
        using (OdbcConnection cnn = new OdbcConnection(connectionString))
        {
          OdbcCommand cmd = new OdbcCommand(sSQL, cnn);
          try
          {
            cnn.Open();
            OdbcDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
              _sName = dr.GetString(0);
              _dValue = dr.GetDouble(1);
              // Dictionary.Add throws on a repeated SafteyFactor name, which stops reading at that
              // row.
              partialSafetyFactors.Add(_sName, _dValue);
            }
            dr.Close();
          }
          catch (System.Exception e) { }
        }
      }
      // TryGetValue writes 0 into dValue on a miss, so the 1.25 default has to be assigned again
      // here.
      if (!partialSafetyFactors.TryGetValue(sName, out dValue))
      {
        dValue = 1.25;
      }
      return dValue;
    }

    /// <summary>
    /// Gets the imperfection factor Alpha value from the database table.
    /// </summary>
    /// <param name="sFactorName">The factor name.</param>
    /// <returns></returns>
    public double getImperfectionFactorAlpha(string sFactorName)
    {
      // This is the value used when the buckling curve is not found.
      double dValue = 0.49;

      string sSQL = "SELECT [ImperfectionFactorAlpha] FROM [EC3_ImperfectionFactorsBucklingCurves] WHERE [BucklingCurve] = ?";
      using (OdbcConnection cnn = new OdbcConnection(connectionString))
      {
        OdbcCommand cmd = new OdbcCommand(sSQL, cnn);
        cmd.Parameters.AddWithValue("@BucklingCurve", sFactorName ?? "");
        try
        {
          cnn.Open();
          OdbcDataReader dr = cmd.ExecuteReader();
          if (dr.Read())
            dValue = dr.GetDouble(0);

          dr.Close();
        }
        catch (System.Exception e) { }
      }
      return dValue;
    }

    /// <summary>
    /// Gets the oversized hole diameter value in dependence with the BoltDiameter
    /// from database table.
    /// </summary>
    /// <param name="dBoltDiameter">The bolt diameter.</param>
    /// <returns></returns>
    public double getOversizedHoleDiameter(double dBoltDiameter)
    {
      // This is the value used when the diameter has no row.
      double dValue = 12.0;

      string sSQL = "SELECT [OversizedHoleDiameter] FROM [EC3_OversizedHoles] WHERE [BoltDiameter] = " + dBoltDiameter.ToString().Replace(",", ".");
      using (OdbcConnection cnn = new OdbcConnection(connectionString))
      {
        OdbcCommand cmd = new OdbcCommand(sSQL, cnn);
        try
        {
          cnn.Open();
          OdbcDataReader dr = cmd.ExecuteReader();
          if (dr.Read())
            dValue = dr.GetDouble(0);

          dr.Close();
        }
        catch (System.Exception e) { }
      }
      return dValue;
    }

    /// <summary>
    /// Gets the Beta factor value for fillet welds from database table.
    /// </summary>
    /// <param name="sMaterial">The material name.</param>
    /// <returns></returns>
    public double getFilletWeldCorrelationFactorBeta(string sMaterial)
    {
      // The result is 0.0 when the material is unknown, so callers receive a zero factor rather
      // than an error.
      double dValue = 0.0;

      string sSQL = "SELECT [Beta] FROM [EC3_FilletWeldCorrelationFactorBeta] WHERE [Material] = ?";
      using (OdbcConnection cnn = new OdbcConnection(connectionString))
      {
        OdbcCommand cmd = new OdbcCommand(sSQL, cnn);
        cmd.Parameters.AddWithValue("@Material", sMaterial ?? "");
        try
        {
          cnn.Open();
          OdbcDataReader dr = cmd.ExecuteReader();
          if (dr.Read())
            dValue = dr.GetDouble(0);

          dr.Close();
        }
        catch (System.Exception e) { }
      }
      return dValue;
    }

    /// <summary>
    /// Gets the effectiv length Alpha factor value from the database table.
    /// </summary>
    /// <param name="dLambda1">The Coefficient of parameter [0,2-6]</param>
    /// <param name="dLambda2">A constant with respect to the initial twist and crookedness of the continuous member and the type of bearing [1,2]</param>
    /// <returns></returns>
    public double getAlpha(double dLambda1, double dLambda2)
    {
      double dValue = (double)8.00;
      double _alpha, k, a, b, c;

      string sSQL = "SELECT [Alpha],[K],[A],[B],[C] FROM [EC3_AlphaCoeffParamForEffLength]";
      // Starting at MaxValue means the first row read always becomes the current best. If the
      // table is empty or the query fails, the 8.00 default is returned.
      double dDiffTemp = System.Double.MaxValue;
      using (OdbcConnection cnn = new OdbcConnection(connectionString))
      {
        OdbcCommand cmd = new OdbcCommand(sSQL, cnn);
        try
        {
          cnn.Open();
          OdbcDataReader dr = cmd.ExecuteReader();
          while (dr.Read())
          {
            _alpha = dr.GetDouble(0);
            k = dr.GetDouble(1);
            a = dr.GetDouble(2);
            b = dr.GetDouble(3);
            c = dr.GetDouble(4);

            // Evaluates k + a·λ2 / (1 + (b·λ2)^c)^(1/c) for each row. For example, k=1, a=2, b=1,
            // c=1 and λ2=1 give 1 + 2/2 = 2. The row whose result lies closest to dLambda1
            // supplies Alpha. On a tie the earlier row is kept, because the test is strictly
            // less-than.
            double _temp = k+(a*dLambda2)/System.Math.Pow(1+System.Math.Pow(b*dLambda2,c),(1/c));
            if (System.Math.Abs(dLambda1 - _temp) < dDiffTemp)
            {
              dDiffTemp = System.Math.Abs(dLambda1 - _temp);
              dValue = _alpha;
            }
          }
          dr.Close();
        }
        catch (System.Exception e) { }
      }
      return dValue;
    }

    /// <summary>
    /// Gets the nominal yield strength value in dependence with the EC3_BoltsYieldStrength
    /// and database table.
    /// </summary>
    /// <param name="sBoltMaterial"></param>
    /// <param name="sBoltStandard"></param>
    /// <returns>240.0(fyk value in EN 1993-1-8)</returns>
    public double getBoltsYieldStrength(string sBoltMaterial, string sBoltStandard)
    {
      // This is the value used when the standard and class pair is not found.
      double dValue = 240.0;

      string sSQL = "SELECT [NominalYieldStrength] FROM [EC3_BoltsYieldStrength] WHERE [Standard] = ?" + " AND [BoltClassStrength] = ?";
      using (OdbcConnection cnn = new OdbcConnection(connectionString))
      {
        OdbcCommand cmd = new OdbcCommand(sSQL, cnn);
        cmd.Parameters.AddWithValue("@Standard", sBoltStandard ?? "");
        cmd.Parameters.AddWithValue("@BoltClassStrength", sBoltMaterial ?? "");
        try
        {
          cnn.Open();
          OdbcDataReader dr = cmd.ExecuteReader();
          if (dr.Read())
            dValue = dr.GetDouble(0);

          dr.Close();
        }
        catch (System.Exception e) { }
      }
      return dValue;
    }

    /// <summary>
    /// The cached dictionaries are released along with the base cache, so they are read again on
    /// next use.
    /// </summary>
    public override void ResetCache()
    {
      base.ResetCache();

      if (resources != null)
        resources = null;
      if (resourcesEC3 != null)
        resourcesEC3 = null;
      if (partialSafetyFactors != null)
        partialSafetyFactors = null;
    }

    public void getJointParametersDescription(string NSAModuleName, out List<string> sParameterDescription, out List<string> sParameterName, out List<int> nUnitType)
    {
      sParameterDescription = new List<string>();
      sParameterName = new List<string>();
      nUnitType = new List<int>();

      // The module name is compared against UCASE of the stored name, so the caller must pass it
      // in upper case to match.
      string sSQL = "SELECT [NSAModuleInternalName],[ParameterDescription],[ParameterName],[UnitType] FROM [NSAModuleDescription] WHERE [NSAModuleInternalName] = (SELECT [Key] FROM [NSAModule] WHERE (UCASE([NSAModuleInternalName]) = ?))";
      using (OdbcConnection cnn = new OdbcConnection(connectionString))
      {
        OdbcCommand cmd = new OdbcCommand(sSQL, cnn);
        cmd.Parameters.AddWithValue("@NSAModuleInternalName", NSAModuleName ?? "");
        try
        {
          cnn.Open();
          OdbcDataReader dr = cmd.ExecuteReader();
          while (dr.Read())
          {
            // Each field is caught on its own and replaced by a blank or 0. This keeps the three
            // lists the same length and aligned row by row.
            try{ sParameterDescription.Add(dr.GetString(1)); }catch (System.Exception e) { sParameterDescription.Add(""); }
            try{ sParameterName.Add(dr.GetString(2)); } catch (System.Exception e) { sParameterName.Add(""); }
            try{ nUnitType.Add(dr.GetInt32(3)); } catch (System.Exception e) { nUnitType.Add(0); }
          }
          dr.Close();
        }
        catch (System.Exception e) { }
      }
    }

    public string getWeldName(int promptID)
    {
      string sName = "";
      string sSQL = "SELECT [RunName] FROM [WeldThickness] WHERE [Key] = " + promptID;
      using (OdbcConnection cnn = new OdbcConnection(connectionString))
      {
        OdbcCommand cmd = new OdbcCommand(sSQL, cnn);
        try
        {
          cnn.Open();
          OdbcDataReader dr = cmd.ExecuteReader();
          // Every matching row is read, so the last row's RunName wins. A null RunName leaves the
          // earlier value in place.
          while (dr.Read())
          {
            try { sName = dr.GetString(0); } catch (System.Exception e) { }
          }
          dr.Close();
        }
        catch (System.Exception e) { }
      }
      return sName;
    }

    public string getBoltName(int promptID)
    {
      string sName = "";
      string sSQL = "SELECT [RunName] FROM [BoltConnectionStrings] WHERE [Key] = " + promptID;
      using (OdbcConnection cnn = new OdbcConnection(connectionString))
      {
        OdbcCommand cmd = new OdbcCommand(sSQL, cnn);
        try
        {
          cnn.Open();
          OdbcDataReader dr = cmd.ExecuteReader();
          // Every matching row is read, so the last row's RunName wins. A null RunName leaves the
          // earlier value in place.
          while (dr.Read())
          {
            try { sName = dr.GetString(0); } catch (System.Exception e) { }
          }
          dr.Close();
        }
        catch (System.Exception e) { }
      }
      return sName;
    }

  }
}
