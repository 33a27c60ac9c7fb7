/*
 * Reads reference data for materials, bolts, nuts, washers, anchors, help buttons, authors, unit
 * tables, countries and bolt diameters from one ODBC data source, through one shared instance.
 * Most lookups open a new connection, run a query with positional parameters and catch any
 * exception, so callers get the zero or default out values when no row matches or the database
 * call fails. Material values, bolt thickness sums, the authors list and each table behind the
 * Units properties are cached in instance fields after the first read. ResetCache drops all of
 * these caches, so the next call reads the database again. Bolt thickness lookups chain several
 * calls: the anchor check chooses between the bolt and anchor component lists, and each listed
 * component then gets its own height query.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using DSCROOTSCOMLib;

namespace Autodesk.RenreDex.DotNetRoots.DatabaseAccess
{
       public sealed partial class AstorBase : DatabaseAccessBasis
    {
        #region GetInstance
        /// <summary>
        /// Created once, when the type is first used. Because the constructor is private, Instance
        /// is the only way to reach it, so every cache field below is shared by all callers.
        /// </summary>
        static readonly AstorBase instance = new AstorBase();

        private AstorBase()
        {
            // connectionString is the inherited field that most queries here use; a few methods
            // ask DataSources for the same kAstorBase string directly instead.
            connectionString = DataSources.getDBConnectionString(eDSN.kAstorBase);
        }

        /// <summary>
        /// Singleton
        /// </summary>
        public static AstorBase Instance
        {
            get { return instance; }
        }

        #endregion

        #region getMaterialFactors
        /// <summary>
        /// Lazily filled table caches. Each stays null until its getter first reads it, and
        /// ResetCache sets it back to null.
        /// </summary>
        DataTable Authors;
        DataTable Units;
        DataTable UnitsOfDistance;
        DataTable UnitsOfWeight;
        DataTable UnitsOfArea;
        DataTable UnitsOfDensity;
        DataTable UnitsOfAngle;
        DataTable UnitsOfVolume;
        DataTable UnitsOfForce;
        DataTable UnitsOfMoment;
        DataTable UnitsOfWeightPerDistance;
        DataTable UnitsOfAreaPerDistance;
        DataTable UnitsOfStress;
        DataTable UnitsOfSectionModulus;
        DataTable UnitsOfMomentOfInertia;
        DataTable UnitsPrecision;

        /// <summary>
        /// Material rows by key. An entry is added only when the query returned a row, so a key
        /// with no row is queried again on every call.
        /// </summary>
        Dictionary<string, MaterialData> Material;
        /// <summary>
        /// Thickness results keyed by standard, material, assembly and diameter. Each value holds
        /// the three sums joined with '*', as built in getBoltThicknesses.
        /// </summary>
        Dictionary<string, string> BoltThicknesses;

        /// <summary>
        /// Returns the run name and the Fy, Fu and E values for a material key, from the Material
        /// cache when present and otherwise from one query of the Material table. The outputs start
        /// as an empty name and zeros and keep those values when no row matches or the query
        /// throws. A NULL column leaves that field at its default in the cached entry.
        /// </summary>
        public void readMaterialEfforts(string key, out string materialRunName, out double Fy, out double Fu, out double E)
        {
            if (Material == null) Material = new Dictionary<string, MaterialData>();
            materialRunName = "";
            Fy = 0;
            Fu = 0;
            E = 0;
            MaterialData materialData = new MaterialData();

            if (!Material.TryGetValue(key, out materialData))
            {
                // ODBC binds ? placeholders by position, not by name, so the order of the
                // AddWithValue calls is what matters; the "@Key" name is not matched against the
                // query text.
                string sQuery = "SELECT [RunName],[Fy],[Fu],[E] FROM [Material] WHERE [Key] = ?";

                using (OdbcConnection conn = new OdbcConnection(connectionString))
                {
                    OdbcCommand comm = new OdbcCommand(sQuery, conn);
                    comm.Parameters.AddWithValue("@Key", key);
                    try
                    {
                        conn.Open();

                        OdbcDataReader odr = comm.ExecuteReader();

                        if (odr.Read())
                        {
                            if (!odr.IsDBNull(0))
                            {
                                materialData.runName = odr.GetString(0);
                            }

                            if (!odr.IsDBNull(1))
                            {
                                materialData.Fy = odr.GetDouble(1);
                            }

                            if (!odr.IsDBNull(2))
                            {
                                materialData.Fu = odr.GetDouble(2);
                            }

                            if (!odr.IsDBNull(3))
                            {
                                materialData.E = odr.GetDouble(3);
                            }

                            // The entry is cached before the outputs are copied, so a second call
                            // with the same key takes the cache branch. Add is reached only after
                            // TryGetValue has missed, so the key is not yet present.
                            Material.Add(key, materialData);

                            materialRunName = materialData.runName;
                            Fy = materialData.Fy;
                            Fu = materialData.Fu;
                            E = materialData.E;

                        }
                        odr.Close();
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            else
            {
                materialRunName = materialData.runName;

                Fy = materialData.Fy;
                Fu = materialData.Fu;
                E = materialData.E;

            }
        }
        #endregion

        #region getHelp
        /// <summary>
        /// Looks up the help tag and help file for a button key. It returns false only when opening
        /// or reading throws. A key with no row still returns true, with tag 0 and the default file
        /// name.
        /// </summary>
        public bool getHelpData(string searchKey, out long helpTag, out string strHelpFile)
        {
            helpTag = 0;
            strHelpFile = "RenreDex.chm";
            string sQuery = "SELECT HelpTag, HelpFile FROM HelpButtons WHERE [Key] = ?";

            using (OdbcConnection conn = new OdbcConnection(connectionString))
            {
                OdbcCommand comm = new OdbcCommand(sQuery, conn);
                comm.Parameters.AddWithValue("@Key", searchKey);
                try
                {
                    conn.Open();

                    OdbcDataReader odr = comm.ExecuteReader();

                    if (odr.Read())
                    {
                        // HelpTag is read as a 32-bit integer and widened to long. If reading
                        // HelpFile then throws, for example on NULL, helpTag keeps the value just
                        // read while the method returns false.
                        helpTag = (long)odr.GetInt32(0);
                        strHelpFile = odr.GetString(1);
                    }
                    odr.Close();
                }
                catch (System.Exception)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region getDiametersProperties
        /// <summary>
        /// Looks for the next diameter greater than dDiameter within the same standard, set and
        /// material. When nothing is found or the query fails, dDiameter is returned unchanged and
        /// bFoundNewDiameter stays false.
        /// </summary>
        public double getNextAvailableBoltDiameter(string sStandard, string sSet, string sMaterial, double dDiameter, out bool bFoundNewDiameter)
        {
            bFoundNewDiameter = false;
            double dRD = dDiameter;
            // With Diameter > ? and ascending order, the first row is the smallest larger
            // diameter. Example: for 16 with stored 12, 16, 20 and 24, the result is 20 and
            // bFoundNewDiameter is true; for 24 no row exists, so 24 comes back with false.
            string sQuery = "SELECT [Diameter] FROM [SetOfBolts] WHERE [Standard] = ? AND [Set] = ? AND [Material] = ? AND [Diameter] > ? ORDER BY [Diameter]";

            using (OdbcConnection conn = new OdbcConnection(connectionString))
            {
                OdbcCommand comm = new OdbcCommand(sQuery, conn);
                comm.Parameters.AddWithValue("@Standard", sStandard);
                comm.Parameters.AddWithValue("@Set", sSet);
                comm.Parameters.AddWithValue("@Material", sMaterial);
                comm.Parameters.AddWithValue("@Diameter", dDiameter);
                try
                {
                    conn.Open();

                    OdbcDataReader odr = comm.ExecuteReader();

                    if (odr.Read())
                    {
                        dRD = odr.GetDouble(0);
                        bFoundNewDiameter = true;
                    }
                    odr.Close();
                }
                catch (System.Exception)
                {
                   
                }
            }
            return dRD;
        }

        /// <summary>
        /// Returns ScrewHeadOuterDiameter from SetBolts for an exact match on standard, material
        /// and diameter. It returns 0 when no row matches or the query fails.
        /// </summary>
        public double getBoltHeadWidth(string sStandard, string sMaterial, double dDiameter)
        {
            double dRD = 0;
            string sQuery = "SELECT [ScrewHeadOuterDiameter] FROM [SetBolts] WHERE [Standard] = ? AND [Material] = ? AND [Diameter] = ?";

            using (OdbcConnection conn = new OdbcConnection(connectionString))
            {
                OdbcCommand comm = new OdbcCommand(sQuery, conn);
                comm.Parameters.AddWithValue("@Standard", sStandard);
                comm.Parameters.AddWithValue("@Material", sMaterial);
                comm.Parameters.AddWithValue("@Diameter", dDiameter);
                try
                {
                    conn.Open();

                    OdbcDataReader odr = comm.ExecuteReader();

                    if (odr.Read())
                    {
                        dRD = odr.GetDouble(0);
                    }
                    odr.Close();
                }
                catch (System.Exception)
                {
                   
                }
            }
            return dRD;
        }

        /// <summary>
        /// Gets the bolt's component slots from getBoltParams, picks one component, and returns
        /// that component's OutsideDiameter from SetNutsBolts. It returns 0 when no row matches or
        /// the query fails.
        /// </summary>
        public double getNutHeadWidth(string sStandard, string sMaterial, double dDiameter)
        {
            double dRD = 0;
            int[] nPoz;
            double[] dDiam;
            string[] sDin;
            string[] sMat;
            getBoltParams(sStandard, sMaterial, dDiameter, out nPoz, out dDiam, out sDin, out sMat);
            // The values in slot 0 are the fallback when no slot passes the test in the loop.
            string sMaterrial = sMat[0];
            string sName = sDin[0];
            double dDiameterN = dDiam[0];
            // Starting at 100 means only positions below 100 can win. The loop keeps the slot with
            // the lowest non-zero position whose standard, material and diameter are all set.
            // Example: with positions {2, 0, 1, 3} and all fields set, slot 2 (position 1) is
            // used; slot 1 is skipped because position 0 marks it as empty.
            int nBoltPosition = 100;
            for (int i = 0; i < 4; i++)
            {
                if (nPoz[i] == 0) continue;
                if (nPoz[i] < nBoltPosition && sDin[i] != null && sMat[i] != null && dDiam[i] != 0)
                {
                    sName = sDin[i];
                    sMaterrial = sMat[i];
                    dDiameterN = dDiam[i];
                    nBoltPosition = nPoz[i];
                }
            }
            // The query keys are the chosen component's own standard, material and diameter, not
            // the bolt's.
            string sQuery = "SELECT [OutsideDiameter] FROM [SetNutsBolts] WHERE [Standard] = ? AND [Material] = ? AND [Diameter] = ?";

            using (OdbcConnection conn = new OdbcConnection(connectionString))
            {
                OdbcCommand comm = new OdbcCommand(sQuery, conn);
                comm.Parameters.AddWithValue("@Standard", sName);
                comm.Parameters.AddWithValue("@Material", sMaterrial);
                comm.Parameters.AddWithValue("@Diameter", dDiameterN);
                try
                {
                    conn.Open();

                    OdbcDataReader odr = comm.ExecuteReader();

                    if (odr.Read())
                    {
                        dRD = odr.GetDouble(0);
                    }
                    odr.Close();
                }
                catch (System.Exception)
                {
                   
                }
            }
            return dRD;
        }

        #region privates getBoltParams getAnchorParams
        /// <summary>
        /// Fills four component slots of a bolt set: standard name, diameter, material and
        /// position. The arrays always have length four and start as zeros and nulls; a missing row
        /// or a failure leaves them that way. The loop keeps only the last matching row. A NULL in
        /// any column makes its Get call throw, which ends reading and leaves the following slots
        /// as they were.
        /// </summary>
        private void getBoltParams(string sStandard, string sMaterial, double dDiameter, out int[] nPoz, out double[] dDiam, out string[] sDin, out string[] sMat)
        {
            nPoz = new int[4] { 0, 0, 0, 0 };
            dDiam = new double[4] { 0, 0, 0, 0 };
            sDin = new string[4];
            sMat = new string[4];

            string sQuery = "SELECT [DIN1],[Diameter1 (mm)],[Material1],[Position1], [DIN2],[Diameter2 (mm)],[Material2],[Position2],[DIN3],[Diameter3 (mm)],[Material3],[Position3],[DIN4],[Diameter4 (mm)],[Material4],[Position4] FROM [SetOfBolts] WHERE [Standard] = ? AND [Material] = ? AND [Diameter] = ?";
            using (OdbcConnection conn = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
            {
                OdbcCommand comm = new OdbcCommand(sQuery, conn);
                comm.Parameters.AddWithValue("@Standard", sStandard);
                comm.Parameters.AddWithValue("@Material", sMaterial);
                comm.Parameters.AddWithValue("@Diameter", dDiameter);
                try
                {
                    conn.Open();
                    OdbcDataReader odr = comm.ExecuteReader();
                    while (odr.Read())
                    {
                        sDin[0] = odr.GetString(0);
                        dDiam[0] = odr.GetDouble(1);
                        sMat[0] = odr.GetString(2);
                        nPoz[0] = odr.GetInt32(3);
                        sDin[1] = odr.GetString(4);
                        dDiam[1] = odr.GetDouble(5);
                        sMat[1] = odr.GetString(6);
                        nPoz[1] = odr.GetInt32(7);
                        sDin[2] = odr.GetString(8);
                        dDiam[2] = odr.GetDouble(9);
                        sMat[2] = odr.GetString(10);
                        nPoz[2] = odr.GetInt32(11);
                        sDin[3] = odr.GetString(12);
                        dDiam[3] = odr.GetDouble(13);
                        sMat[3] = odr.GetString(14);
                        nPoz[3] = odr.GetInt32(15);
                    }
                    odr.Close();
                }
                catch (System.Exception)
                {
                   
                }
            }
        }

        /// <summary>
        /// Works like getBoltParams for anchor sets, with six slots and an extra SetName filter.
        /// Each column is read in its own try, so a NULL or mistyped column leaves only that one
        /// field at its default.
        /// </summary>
        private void getAnchorParams(string sStandard, string sMaterial, string sAssembly, double dDiameter, out int[] nPoz, out double[] dDiam, out string[] sDin, out string[] sMat)
        {
            nPoz = new int[6] { 0, 0, 0, 0, 0, 0 };
            dDiam = new double[6] { 0, 0, 0, 0, 0, 0 };
            sDin = new string[6];
            sMat = new string[6];

            string sQuery = "SELECT [DIN1],[Diameter1],[Material1],[Position1],[DIN2],[Diameter2],[Material2],[Position2],[DIN3],[Diameter3],[Material3],[Position3],[DIN4],[Diameter4],[Material4],[Position4],[DIN5],[Diameter5],[Material5],[Position5],[DIN6],[Diameter6],[Material6],[Position6] FROM [AnchorsName] WHERE [Standard] = ? AND [MaterialKey] = ? AND [SetName] = ? AND [Diameter] = ?";
            using (OdbcConnection conn = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
            {
                OdbcCommand comm = new OdbcCommand(sQuery, conn);
                comm.Parameters.AddWithValue("@Standard", sStandard);
                comm.Parameters.AddWithValue("@MaterialKey", sMaterial);
                comm.Parameters.AddWithValue("@SetName", sAssembly);
                comm.Parameters.AddWithValue("@Diameter", dDiameter);
                try
                {
                    conn.Open();
                    OdbcDataReader odr = comm.ExecuteReader();
                    while (odr.Read())
                    {
                        int k = 0;
                        for (int i = 0; i < nPoz.Length; i++)
                        {
                            try
                            {
                                // k++ is evaluated as the argument before the Get call runs, so k
                                // still advances when the read throws and the next field reads its
                                // own column. Slot i reads columns 4i to 4i+3; for example, slot 1
                                // reads columns 4 to 7.
                                sDin[i] = odr.GetString(k++);
                            }
                            catch(System.Exception)
                            {
                            }
                            try
                            {
                                dDiam[i] = odr.GetDouble(k++);
                            }
                            catch (System.Exception)
                            {
                            }
                            try
                            {
                                sMat[i] = odr.GetString(k++);
                            }
                            catch (System.Exception)
                            {
                            }
                            try
                            {
                                nPoz[i] = odr.GetInt32(k++);
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                    }
                    odr.Close();
                }
                catch (System.Exception)
                {
                   
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns kAnchor when AnchorsName has at least one row for the standard, material key and
        /// diameter, and kBolt otherwise; a failed query also yields kBolt. Unlike getAnchorParams,
        /// this lookup does not filter by set name.
        /// </summary>
        public AnchorType getAnchorType(string sStandard, string sMaterial, double dDiameter)
        {
            AnchorType type = AnchorType.kBolt;
         
            string sQuery = "SELECT * FROM [AnchorsName] WHERE [Standard] = ? AND [MaterialKey] = ? AND [Diameter] = ?";

            using (OdbcConnection conn = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
            {
                OdbcCommand comm = new OdbcCommand(sQuery, conn);
                comm.Parameters.AddWithValue("@Standard", sStandard);
                comm.Parameters.AddWithValue("@MaterialKey", sMaterial);
                comm.Parameters.AddWithValue("@Diameter", dDiameter);
                try
                {
                    conn.Open();
                    OdbcDataReader odr = comm.ExecuteReader();
                    while (odr.Read())
                    {
                        type = AnchorType.kAnchor;
                    }
                    odr.Close();
                }
                catch (System.Exception)
                {
                   
                }
            }
            return type;
        }

        /// <summary>
        /// Sums the heights of the set's washers and nuts and reads the bolt head height, caching
        /// all three per key. Components come from the anchor list when getAnchorType finds an
        /// anchor row, and from the bolt list otherwise.
        /// </summary>
        public void getBoltThicknesses(string sStandard, string sMaterial, string sAssembly, double dDiameter, out double dWaserThicknes, out double dNutThickness, out double dBoltHeadThickness)
        {
            if (BoltThicknesses == null) BoltThicknesses = new Dictionary<string, string>();
            dWaserThicknes = 0;
            dNutThickness = 0;
            dBoltHeadThickness = 0;
            // The diameter is formatted in the current culture. For example, "ISO###8.8###A###16"
            // for 16.
            string key = sStandard + "###" + sMaterial + "###" + sAssembly + "###" + dDiameter;
            string value;
            int[] nPoz;
            double[] dDiam;
            string[] sDin;
            string[] sMat;
            if (!BoltThicknesses.TryGetValue(key, out value))
            {
                if (getAnchorType(sStandard, sMaterial, dDiameter) == AnchorType.kBolt)
                {
                    getBoltParams(sStandard, sMaterial, dDiameter, out nPoz, out dDiam, out sDin, out sMat);
                }
                else
                {
                    getAnchorParams(sStandard, sMaterial, sAssembly, dDiameter, out nPoz, out dDiam, out sDin, out sMat);
                }
                for (int i = 0; i < nPoz.Length; i++)
                {
                    // Position 0 marks an empty slot.
                    if (nPoz[i] == 0) continue;
                    // include all washers
                    if (sDin[i] != null && sMat[i] != null && dDiam[i] != 0)
                    {
                        // The component row's Type chooses the sum: 1 adds to the nut total and 2
                        // adds to the washer total, the codes getWasherNutType reports; other
                        // types are ignored. Example: washer 3 (type 2), nut 13 (type 1) and
                        // washer 3 (type 2) give washer 6 and nut 13.
                        string sQuery = "SELECT [Height],[Type] FROM [SetNutsBolts] WHERE [Standard] = ? AND [Material] = ? AND [Diameter] = ?";

                        using (OdbcConnection conn = new OdbcConnection(connectionString))
                        {
                            OdbcCommand comm = new OdbcCommand(sQuery, conn);
                            comm.Parameters.AddWithValue("@Standard", sDin[i]);
                            comm.Parameters.AddWithValue("@Material", sMat[i]);
                            comm.Parameters.AddWithValue("@Diameter", dDiam[i]);
                            try
                            {
                                conn.Open();
                                OdbcDataReader odr = comm.ExecuteReader();
                                if (odr.Read())
                                {
                                    double dWaserThick = odr.GetDouble(0);
                                    int nScrewType = odr.GetInt32(1);
                                    if (nScrewType == 1)
                                        dNutThickness = dNutThickness + dWaserThick;
                                    if (nScrewType == 2)
                                        dWaserThicknes = dWaserThicknes + dWaserThick;
                                }
                                odr.Close();
                            }
                            catch (System.Exception)
                            {
                               
                            }
                        }
                    }
                }
                // The head height is read with the set's own standard, material and diameter, and
                // stays 0 when no row exists.
                string sQuery2 = "SELECT [HeadHeight] FROM [SetBolts] WHERE [Standard] = ? AND [Material] = ? AND [Diameter] = ?";

                using (OdbcConnection conn = new OdbcConnection(connectionString))
                {
                    OdbcCommand comm = new OdbcCommand(sQuery2, conn);
                    comm.Parameters.AddWithValue("@Standard", sStandard);
                    comm.Parameters.AddWithValue("@Material", sMaterial);
                    comm.Parameters.AddWithValue("@Diameter", dDiameter);
                    try
                    {
                        conn.Open();
                        OdbcDataReader odr = comm.ExecuteReader();
                        if (odr.Read())
                        {
                            dBoltHeadThickness = odr.GetDouble(0);
                        }
                        odr.Close();
                    }
                    catch (System.Exception)
                    {
                       
                    }
                }
                // The sums are joined in the current culture. Example: 6, 13 and 10 give
                // "6*13*10". The entry is stored even when all three are 0, so a failed lookup is
                // not retried until ResetCache.
                value = dWaserThicknes + "*" + dNutThickness + "*" + dBoltHeadThickness;
                BoltThicknesses.Add(key, value);
            }
            else
            {
                // On a cache hit, the value is split back into three numbers. A value without
                // exactly three parts leaves all outputs at 0. TryParse uses the current culture,
                // the same one the concatenation used.
                string[] ss = value.Split('*');
                if (ss.Length == 3)
                {
                    double.TryParse(ss[0], out dWaserThicknes);
                    double.TryParse(ss[1], out dNutThickness);
                    double.TryParse(ss[2], out dBoltHeadThickness);
                }
            }
        }
        #endregion

        #region Authors
        /// <summary>
        /// The query text comes from the application settings; the result is read once and then
        /// returned from the cache.
        /// </summary>
        public DataTable getAuthorsTable()
        {
            if (Authors == null)
            {
                Authors = ReadTable("Authors", Properties.Settings.Default._SQL_SELECT_AUTHORS);
            }

            return Authors;
        }

        /// <summary>
        /// Fills the settings format string's {0} and {1} with the key and name after
        /// EscapeSqlLiteral and runs the insert. There is no try here, so connection and SQL errors
        /// reach the caller. The cached Authors table is not touched, so getAuthorsTable returns
        /// the earlier read until ResetCache.
        /// </summary>
        public void writeToAuthorsTable(string ownerKey, string ownerName)
        {
            using (OdbcConnection conn = new OdbcConnection(connectionString))
            {
                conn.Open();
                string SelectCommand = string.Format(Properties.Settings.Default._SQL_INSERT_INTO_AUTHORS, EscapeSqlLiteral(ownerKey), EscapeSqlLiteral(ownerName));
                OdbcCommand comm = new OdbcCommand(SelectCommand, conn);
                comm.ExecuteNonQuery();

                conn.Close();
            }
        }

        /// <summary>
        /// Works like writeToAuthorsTable, with only the key filled into the delete format string.
        /// It also leaves the Authors cache as it is.
        /// </summary>
        public void deleteFromAuthorsTable(string ownerKey)
        {
            using (OdbcConnection conn = new OdbcConnection(connectionString))
            {
                conn.Open();
                string SelectCommand = string.Format(Properties.Settings.Default._SQL_REMOVE_FROM_AUTHORS, EscapeSqlLiteral(ownerKey));
                OdbcCommand comm = new OdbcCommand(SelectCommand, conn);
                comm.ExecuteNonQuery();

                conn.Close();
            }
        }

        #endregion

        #region UnitsTable
        /// <summary>
        /// Each Units property reads its table through ReadTable on first access and then returns
        /// the same DataTable object. Any change a caller makes to the returned table is therefore
        /// seen by later callers until ResetCache.
        /// </summary>
        public DataTable UnitsTable
        {
            get
            {
                if (Units == null)
                {
                    Units = ReadTable("Units");
                }

                return Units;
            }
        }

        public DataTable UnitsOfDistanceTable
        {
            get
            {
                if (UnitsOfDistance == null)
                {
                    UnitsOfDistance = ReadTable("UnitsOfDistance");
                }

                return UnitsOfDistance;
            }
        }

        public DataTable UnitsOfWeightTable
        {
            get
            {
                if (UnitsOfWeight == null)
                {
                    UnitsOfWeight = ReadTable("UnitsOfWeight");
                }

                return UnitsOfWeight;
            }
        }

        public DataTable UnitsOfAreaTable
        {
            get
            {
                if (UnitsOfArea == null)
                {
                    UnitsOfArea = ReadTable("UnitsOfArea");
                }

                return UnitsOfArea;
            }
        }

        public DataTable UnitsPrecisionTable
        {
            get
            {
                if (UnitsPrecision == null)
                {
                    UnitsPrecision = ReadTable("UnitsPrecision");
                }

                return UnitsPrecision;
            }
        }

        public DataTable UnitsOfDensityTable
        {
            get
            {
                if (UnitsOfDensity == null)
                {
                    UnitsOfDensity = ReadTable("UnitsOfDensity");
                }

                return UnitsOfDensity;
            }
        }

        public DataTable UnitsOfAngleTable
        {
            get
            {
                if (UnitsOfAngle == null)
                {
                    UnitsOfAngle = ReadTable("UnitsOfAngle");
                }

                return UnitsOfAngle;
            }
        }

        public DataTable UnitsOfVolumeTable
        {
            get
            {
                if (UnitsOfVolume == null)
                {
                    UnitsOfVolume = ReadTable("UnitsOfVolume");
                }

                return UnitsOfVolume;
            }
        }

        public DataTable UnitsOfForceTable
        {
            get
            {
                if (UnitsOfForce == null)
                {
                    UnitsOfForce = ReadTable("UnitsOfForce");
                }

                return UnitsOfForce;
            }
        }

        public DataTable UnitsOfMomentTable
        {
            get
            {
                if (UnitsOfMoment == null)
                {
                    UnitsOfMoment = ReadTable("UnitsOfMoment");
                }

                return UnitsOfMoment;
            }
        }

        public DataTable UnitsOfWeightPerDistanceTable
        {
            get
            {
                if (UnitsOfWeightPerDistance == null)
                {
                    UnitsOfWeightPerDistance = ReadTable("UnitsOfWeightPerDistance");
                }

                return UnitsOfWeightPerDistance;
            }
        }

        public DataTable UnitsOfAreaPerDistanceTable
        {
            get
            {
                if (UnitsOfAreaPerDistance == null)
                {
                    UnitsOfAreaPerDistance = ReadTable("UnitsOfAreaPerDistance");
                }

                return UnitsOfAreaPerDistance;
            }
        }

        public DataTable UnitsOfStressTable
        {
            get
            {
                if (UnitsOfStress == null)
                {
                    UnitsOfStress = ReadTable("UnitsOfStress");
                }

                return UnitsOfStress;
            }
        }

        public DataTable UnitsOfSectionModulusTable
        {
            get
            {
                if (UnitsOfSectionModulus == null)
                {
                    UnitsOfSectionModulus = ReadTable("UnitsOfSectionModulus");
                }

                return UnitsOfSectionModulus;
            }
        }

        public DataTable UnitsOfMomentOfInertiaTable
        {
            get
            {
                if (UnitsOfMomentOfInertia == null)
                {
                    UnitsOfMomentOfInertia = ReadTable("UnitsOfMomentOfInertia");
                }

                return UnitsOfMomentOfInertia;
            }
        }
        #endregion

        /// <summary>
        /// Nulls every table field so the lazy getters read again, and clears the two dictionaries
        /// so lookups miss and query again. A new cache field added to this class needs a line
        /// here, or it keeps stale data after a reset.
        /// </summary>
        public override void ResetCache()
        {
            base.ResetCache();

            Authors = null;
            Units = null;
            UnitsOfDistance = null;
            UnitsOfWeight = null;
            UnitsOfArea = null;
            UnitsOfDensity = null;
            UnitsOfAngle = null;
            UnitsOfVolume = null;
            UnitsOfForce = null;
            UnitsOfMoment = null;
            UnitsOfWeightPerDistance = null;
            UnitsOfAreaPerDistance = null;
            UnitsOfStress = null;
            UnitsOfSectionModulus = null;
            UnitsOfMomentOfInertia = null;

            if (Material != null)
            {
                Material.Clear();
            }

            if (BoltThicknesses != null)
            {
                BoltThicknesses.Clear();
            }
        }

        /// <summary>
        /// Returns the key and run-name columns of the named table, leaving out rows whose run name
        /// matches 'None'. The names are placed between brackets in the query text, so they must be
        /// actual table and column names.
        /// </summary>
        public DataTable getSelectionFromTable(string tableName, string keyColumnName, string keyColumnType, string runNameColumn)
        {
            string SelectCommand = "SELECT [" + keyColumnName + "]" + ",[" + runNameColumn + "] FROM [" + tableName + "] WHERE [" + runNameColumn + "] Not Like 'None'";
            return ReadTable(tableName, SelectCommand);
        }

        /// <summary>
        /// Builds a Key (Int32) and Country (String) table by querying Country once for each filter
        /// row, keeping the first match in filter order. Values that are not integers are skipped.
        /// A null filter gives an empty table, and any exception gives null.
        /// </summary>
        public DataTable getFilteredCountryTableForPS(DataTable filter, string columnName, out string keyColName, out string CountryColName)
        {

            keyColName = "Key";
            CountryColName = "Country";
            try
            {
                DataTable dtTemp = new DataTable();

                DataColumn column = new DataColumn();
                column.DataType = System.Type.GetType("System.Int32");
                column.ColumnName = keyColName;
                dtTemp.Columns.Add(column);
                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = CountryColName;
                dtTemp.Columns.Add(column);

                if (filter != null)
                {
                    foreach (DataRow row in filter.Rows)
                    {
                        string value = row[columnName].ToString();

                        int keyValue;
                        if (!int.TryParse(value, out keyValue)) continue;

                        string selectCommand = "SELECT [Key],[Country] FROM [Country] WHERE [Key]=" + keyValue;

                        DataTable dt = ReadTable("Country", selectCommand);

                        if (dt.Rows.Count > 0)
                        {
                            // ItemArray is added by position, so the SELECT lists Key before
                            // Country to match dtTemp's columns. Example: filter values "3", "x"
                            // and "7" lead to two queries and at most two rows.
                            dtTemp.Rows.Add(dt.Rows[0].ItemArray);
                        }
                    }
                }
                return dtTemp;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Like getFilteredCountryTableForPS, but for any table. The output holds the run-name
        /// column first and then the key column, the same order as the SELECT. A keyColumnType of
        /// "string" gives a String key column, "double" gives Double, and anything else gives
        /// Int32. A null filter throws inside the try and returns null.
        /// </summary>
        public DataTable getSelectionForPSList(DataTable filter, int index, string tableName, string keyColumnName, string keyColumnType, string runNameColumn)
        {
            try
            {
                DataTable dtTemp = new DataTable();
                DataColumn column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = runNameColumn;
                dtTemp.Columns.Add(column);
                column = new DataColumn();
                if (keyColumnType == "string")
                {
                    column.DataType = System.Type.GetType("System.String");
                }
                else if (keyColumnType == "double")
                {
                    column.DataType = System.Type.GetType("System.Double");
                }
                else
                {
                    column.DataType = System.Type.GetType("System.Int32");
                }
                column.ColumnName = keyColumnName;
                dtTemp.Columns.Add(column);

                foreach (DataRow row in filter.Rows)
                {
                    string value = row[index].ToString();
                    // Quotes are doubled for the quoted literal in the string branch; for example,
                    // a'b becomes a''b.
                    value = value.Replace("'", "''");

                    string selectCommand;
                    if (keyColumnType == "string")
                    {
                        selectCommand = "SELECT [" + runNameColumn + "], [" + keyColumnName + "] FROM [" + tableName + "] WHERE [" + keyColumnName + "]=" + "'" + value + "'";
                    }
                    else
                    {
                        double numericValue;
                        // A non-string key is used only if it parses as a double, and the original
                        // text, not the parsed number, goes into the query.
                        if (!double.TryParse(value, out numericValue)) continue;

                        selectCommand = "SELECT [" + runNameColumn + "], [" + keyColumnName + "] FROM [" + tableName + "] WHERE [" + keyColumnName + "]=" + value;
                    }

                    DataTable dt = ReadTable(tableName, selectCommand);

                    if (dt.Rows.Count > 0)
                    {
                        dtTemp.Rows.Add(dt.Rows[0].ItemArray);
                    }
                }

                return dtTemp;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        #region Bolt Types

        #region Washer / Nuts Table Properties
        /// <summary>
        /// Get a DataTable with filtered standards from SetNutsBolts Table
        /// </summary>
        public DataTable getWashersOrNutTable(int type, out string keyColName, out string displayColName)
        {
            // DISTINCT lists each standard once for the given Type (1 for nuts, 2 for washers, as
            // getWasherNutType reports). Both out names name the same column, so it serves as both
            // key and display. Returns null on failure.
            keyColName = "Standard";
            displayColName = "Standard";

            try
            {
                string SelectCommand = "SELECT DISTINCT [Standard] FROM [SetNutsBolts] WHERE [Type] = " + type.ToString();
                return ReadTable("SetNutsBolts", SelectCommand);
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Fixed codes: 1 for nuts and 2 for washers. These match the Type values that
        /// getBoltThicknesses sums on and the keys that getWashersNutTypeTable selects.
        /// </summary>
        public void getWasherNutType(out int washerType, out int nutType)
        {
            nutType = 1;
            washerType = 2;
        }

        /// <summary>
        /// Returns the RunName of the ScrewTypes row with this key. It returns an empty string when
        /// no row exists, because Rows[0] throws and the catch returns the default, and also on any
        /// other failure.
        /// </summary>
        public string getWashersOrNutName(int type)
        {
            string sRD = "";
            try
            {
                // Select the value of filter Type.
                string selectCommand = "SELECT RunName FROM [ScrewTypes] WHERE [Key] = '" + type + "'";
                DataTable dt = ReadTable("ScrewTypes", selectCommand);
                DataRow dataRow = dt.Rows[0];

                sRD = dataRow["RunName"].ToString();
                return sRD;
            }
            catch (System.Exception)
            {
                return sRD;
            }
        }

        /// <summary>
        /// The reverse of getWashersOrNutName: returns the key for a run name, or -1 when no row
        /// matches or the read fails. Quotes in the name are doubled for the literal.
        /// </summary>
        public int getWashersOrNutKey(string name)
        {
            int sRD = -1;
            try
            {
                // Select the value of filter Type.
                string selectCommand = "SELECT [Key] FROM [ScrewTypes] WHERE [RunName] = '" + name.Replace("'", "''") + "'";
                DataTable dt = ReadTable("ScrewTypes", selectCommand);
                DataRow dataRow = dt.Rows[0];

                sRD = System.Convert.ToInt32(dataRow["Key"]);
                return sRD;
            }
            catch (System.Exception)
            {
                return sRD;
            }
        }

        /// <summary>
        /// Returns only the two ScrewTypes rows for nuts and washers, or null on failure.
        /// </summary>
        public DataTable getWashersNutTypeTable(out string keyColName, out string displayColName)
        {
            keyColName = "Key";
            displayColName = "RunName";
            try
            {
                // Select the value of filter Type.
                string selectCommand = "SELECT [Key], [RunName] FROM [ScrewTypes] WHERE [Key] = '1' OR [Key] ='2'";
                return ReadTable("ScrewTypes", selectCommand);
            }
            catch (System.Exception)
            {
                return null;
            }
        }
        #endregion

        #region Diameter Table
        /// <summary>
        /// Read BoltsDiameters Table from Database ASTORBASE
        /// </summary>
        public DataTable getDiameters(out string keyColName, out string displayColName)
        {
            // The Key column serves as both value and display text, and the diameters come back in
            // ascending order. Returns null on failure.
            keyColName = "Key";
            displayColName = "Key";
            try
            {
                string SelectCommand = "SELECT [Key] FROM [BoltsDiameters] ORDER BY [Key]";
                return ReadTable("BoltsDiameters", SelectCommand);
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Get BoltsDiameters Table
        /// </summary>
        public DataTable GetDiametersTable()
        {
            // Unlike most methods here, this one has no try, so errors reach the caller.
            // FillSchema runs before Fill so the table takes the source's column types and key
            // before rows arrive.
            DataTable dtTraining = new DataTable("BoltsDiameters");
            using (OdbcConnection conn = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
            {
                string sQuery = string.Format("SELECT * FROM {0}", "BoltsDiameters");
                OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
                dataAdapter.SelectCommand = new OdbcCommand(sQuery, conn);
                // The builder generates update commands for this adapter; the bracket prefix and
                // suffix quote the names it writes into them.
                OdbcCommandBuilder commandBuilder = new OdbcCommandBuilder(dataAdapter);
                commandBuilder.QuotePrefix = "[";
                commandBuilder.QuoteSuffix = "]";
                conn.Open();
                dataAdapter.FillSchema(dtTraining, SchemaType.Source);
                dataAdapter.Fill(dtTraining);
                dataAdapter.Dispose();
                conn.Close();
            }
            return dtTraining;
        }

        /// <summary>
        /// Create a new row for BoltsDiameters Table
        /// </summary>
        public void CreateDiametersRow(DataRow newRow, double key, string display)
        {
            // Sets three columns on a row the caller supplies, so the row must come from a table
            // that has Key, RunName and Description, such as the one GetDiametersTable returns.
            // The row is not added to any table here, and Description gets a single space.
            newRow["Key"] = key;
            newRow["RunName"] = display;
            newRow["Description"] = " ";
        }
        #endregion
      #endregion


    }
}
