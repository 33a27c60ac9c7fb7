/*
 * Reads grating catalogue data over ODBC from the eDSN.kAstorGratings source through one shared
 * instance. Whole tables are cached by name, while the ForPS methods and getSelectionForPSList
 * build SELECT text with escaped bracket names and quoted literals and keep the first matching row
 * per filter value. The Get...List methods serve a cascade of dependent choices: series, bearing
 * bar spacing, cross bar spacing, bearing bar thickness, bearing bar width and cross bar, each
 * restricting BarGrating to the values already chosen. Exceptions are caught inside each method
 * and show up as null, an empty result or a partial dictionary.
 */
using DSCROOTSCOMLib;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Globalization;
using System.Text;

namespace Autodesk.RenreDex.DotNetRoots.DatabaseAccess
{
    public sealed class AstorGratings : DatabaseAccessBasis
    {
        /// <summary>
        /// An explicit static constructor, even empty, keeps C# from marking the type
        /// beforefieldinit, so instance is created only on first use of the class.
        /// </summary>
        static AstorGratings()
        {
        }

        private static readonly AstorGratings instance = new AstorGratings();

        /// <summary>
        /// Keyed by table name with the default case-sensitive comparer, so names differing only in
        /// case are cached separately; filled only by getGratingsTable and emptied by ResetCache.
        /// </summary>
        private Dictionary<String, DataTable> dictGratings = new Dictionary<String, DataTable>();

        private AstorGratings()
        {
            connectionString = DataSources.getDBConnectionString(eDSN.kAstorGratings);
        }

        public static AstorGratings Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside '...' in SQL, e.g. A'B becomes A''B;
        /// null becomes an empty string.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Doubles closing brackets so a name can sit inside [...], e.g. Tab]le becomes Tab]]le.
        /// </summary>
        private static string EscapeIdentifier(string value)
        {
            return value == null ? string.Empty : value.Replace("]", "]]");
        }

        public override void ResetCache()
        {
            base.ResetCache();
            // Calls the base ResetCache, then empties the dictionary so getGratingsTable must
            // check and read each table again.
            dictGratings.Clear();
        }

        public DataTable getGratingsTable(string tableName)
        {
            DataTable dt = null;
            if (dictGratings.ContainsKey(tableName))
            {
                dictGratings.TryGetValue(tableName, out dt);
            }
            else if (TableExist(tableName))
            {
                // Reached only when TableExist reports the table; otherwise dt stays null and
                // nothing is cached, so the existence check repeats on later calls for that name.
                dt = ReadTable(tableName);
                dictGratings.Add(tableName, dt);
            }
            return dt;
        }

        public DataTable getGratingTableForPS(string tableName, out string selectedColumnName)
        {
            // Set before the try so the out value is assigned even when the read fails and null is
            // returned.
            selectedColumnName = "ClassName";
            try
            {
                string sqlCommand = "SELECT * FROM [" + EscapeIdentifier(tableName) + "]";
                DataTable dtResult = ReadTable(tableName, sqlCommand);

                return dtResult;
            }
            catch (Exception)
            {
            }
            return null;
        }

        public DataTable getFilteredGratingTableForPS(string tableName, DataTable filter, Int32 index)
        {
            try
            {
                DataTable dtResult = new DataTable();
                string sqlCommand = "SELECT * FROM [" + EscapeIdentifier(tableName) + "]";
                DataTable dtTable = ReadTable(tableName, sqlCommand);
                // The full read serves only to get the column layout: Clone copies the schema
                // without rows, so rows taken later from the same table fit by position.
                dtResult = dtTable.Clone();
                // Result rows follow filter order; a value with no match adds nothing, and a
                // repeated value adds the same row twice.
                foreach (DataRow filterRow in filter.Rows)
                {
                    // Column index of each filter row holds the ClassName to look up; a bad index
                    // or a null filter throws, and the catch then discards the rows gathered so
                    // far and returns null.
                    string className = filterRow[index].ToString();
                    sqlCommand = "SELECT * FROM [" + EscapeIdentifier(tableName) + "] WHERE [ClassName]='" + EscapeLiteral(className) + "'";
                    dtTable = ReadTable(tableName, sqlCommand);
                    if (dtTable.Rows.Count > 0)
                    {
                        dtResult.Rows.Add(dtTable.Rows[0].ItemArray);
                    }
                }

                return dtResult;
            }
            catch (Exception)
            {
            }
            return null;
        }

        public DataTable getGratingsForPS(String className, String tableName, out string displayColumnName, out string selectedColumnName)
        {
            // Both out names are set before the try, so callers get them even when the result is
            // null.
            displayColumnName = "RunName";
            selectedColumnName = "Name";
            try
            {
                // First step: find the row for className in tableName, whose TableName column
                // names the table holding the actual list.
                string sqlCommand = "SELECT * FROM [" + EscapeIdentifier(tableName) + "] WHERE [ClassName]='" + EscapeLiteral(className) + "'";
                DataTable dtResult = ReadTable(tableName, sqlCommand);
                if (dtResult.Rows.Count > 0)
                {
                    DataRow resultRow = dtResult.Rows[0];
                    string listTable = resultRow["TableName"].ToString();
                    // Second step: read Name and RunName from that list table; when no row matched
                    // className, control falls through to return null.
                    sqlCommand = string.Format("SELECT [Name],[RunName] FROM {0}", listTable);
                    dtResult = ReadTable(listTable, sqlCommand);
                    return dtResult;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Builds a two-column string table, run-name column first and key column second, with one
        /// row per matching filter value. A nonzero masterTableID looks values up by Name in the
        /// list table named by the masterKeyValue row of tableName; zero looks them up directly in
        /// tableName by keyColumnName.
        /// </summary>
        public DataTable getSelectionForPSList(DataTable filter, Int32 index, String tableName, String keyColumnName, String keyColumnType, String runNameColumn, String masterKeyValue, Int32 masterTableID)
        {
            try
            {
                DataTable dtResult = new DataTable();

                // Column order matters: rows are added from ItemArray by position, and both
                // branches select the run name before the key.
                DataColumn column = new DataColumn();
                column.DataType = Type.GetType("System.String");
                column.ColumnName = runNameColumn;
                dtResult.Columns.Add(column);

                column = new DataColumn();
                column.DataType = Type.GetType("System.String");
                column.ColumnName = keyColumnName;
                dtResult.Columns.Add(column);

                if (masterTableID != 0)
                {
                    string sqlCommand = "SELECT * FROM [" + EscapeIdentifier(tableName) + "] WHERE [ClassName]='" + EscapeLiteral(masterKeyValue) + "'";
                    DataTable dtTable = ReadTable(tableName, sqlCommand);
                    // With no row for masterKeyValue, the result keeps its two columns but has no
                    // rows.
                    if (dtTable.Rows.Count > 0)
                    {
                        DataRow resultRow = dtTable.Rows[0];
                        string listTable = resultRow["TableName"].ToString();
                        foreach (DataRow filterRow in filter.Rows)
                        {
                            string sName = filterRow[index].ToString();
                            // This branch queries the fixed columns RunName and Name, while the
                            // result columns keep the caller's names.
                            sqlCommand = "SELECT [RunName], [Name] FROM [" + EscapeIdentifier(listTable) + "] WHERE [Name]='" + EscapeLiteral(sName) + "'";
                            dtTable = ReadTable(listTable, sqlCommand);
                            if (dtTable.Rows.Count > 0)
                            {
                                dtResult.Rows.Add(dtTable.Rows[0].ItemArray);
                            }
                        }
                    }
                }
                else
                {
                    foreach (DataRow filterRow in filter.Rows)
                    {
                        string sName = filterRow[index].ToString();
                        String sqlCommand;
                        // The test is exact and case-sensitive: only the lowercase text string
                        // gives a quoted comparison, and anything else, such as String, takes the
                        // numeric path.
                        if (keyColumnType == "string")
                        {
                            sqlCommand = "SELECT [" + EscapeIdentifier(runNameColumn) + "], [" + EscapeIdentifier(keyColumnName) + "] FROM [" + EscapeIdentifier(tableName) + "] WHERE [" + EscapeIdentifier(keyColumnName) + "]='" + EscapeLiteral(sName) + "'";
                        }
                        else
                        {
                            decimal numericKey;
                            // Parsed with the invariant culture and NumberStyles.Float, so 12.5
                            // and 1e3 are accepted but 1,5 is not; values that fail are skipped
                            // and the loop goes on.
                            if (!decimal.TryParse(sName, NumberStyles.Float, CultureInfo.InvariantCulture, out numericKey))
                            {
                                continue;
                            }
                            // The number is written unquoted in invariant form, so 12.5 stays 12.5
                            // whatever the machine's decimal separator.
                            sqlCommand = "SELECT [" + EscapeIdentifier(runNameColumn) + "], [" + EscapeIdentifier(keyColumnName) + "] FROM [" + EscapeIdentifier(tableName) + "] WHERE [" + EscapeIdentifier(keyColumnName) + "]=" + numericKey.ToString(CultureInfo.InvariantCulture) + "";
                        }
                        DataTable dtTable = ReadTable(tableName, sqlCommand);
                        if (dtTable.Rows.Count > 0)
                        {
                            dtResult.Rows.Add(dtTable.Rows[0].ItemArray);
                        }
                    }
                }

                return dtResult;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Maps each StandardName in BarGratingSeries to its RunName, the first step of the
        /// cascade. A duplicate StandardName or a null column makes Add or GetString throw, and the
        /// catch then returns the entries read so far, or an empty dictionary if the connection
        /// failed.
        /// </summary>
        public Dictionary<String, String> getSeries()
        {
            Dictionary<String, String> _series = new Dictionary<String, String>();
            try
            {
                string _Query1 = "SELECT BarGratingSeries.StandardName, BarGratingSeries.RunName FROM BarGratingSeries";
                using (OdbcConnection _Connection = new OdbcConnection(connectionString))
                {
                    OdbcCommand _DbCommand1 = new OdbcCommand(_Query1, _Connection);

                    _Connection.Open();

                    OdbcDataReader _Reader1 = _DbCommand1.ExecuteReader();
                    while (_Reader1.Read())
                    {
                        _series.Add(_Reader1.GetString(0), _Reader1.GetString(1));
                    }
                    _Reader1.Close();
                }
            }
            catch (Exception)
            {
            }
            return _series;
        }

        public Dictionary<String, String> getBearingBarSpacingList(string series)
        {
            Dictionary<String, String> _distances = new Dictionary<String, String>();
            try
            {
                // The join keeps only spacings used by gratings of the chosen series, and GROUP BY
                // collapses repeats when several gratings share a spacing.
                string _Query1 = "SELECT BearingBarSpacing.StandardName, BearingBarSpacing.RunName, BearingBarSpacing.Distance, BearingBarSpacing.OwnerText FROM BearingBarSpacing INNER JOIN BarGrating ON BearingBarSpacing.StandardName = BarGrating.BearingBarSpacing WHERE (BarGrating.SeriesName=?) GROUP BY BearingBarSpacing.StandardName, BearingBarSpacing.RunName, BearingBarSpacing.Distance, BearingBarSpacing.OwnerText ORDER BY BearingBarSpacing.RunName";
                using (OdbcConnection _Connection = new OdbcConnection(connectionString))
                {
                    OdbcCommand _DbCommand1 = new OdbcCommand(_Query1, _Connection);
                    // ODBC binds ? markers by position, not by name, so the order of AddWithValue
                    // calls must follow the order of ? in the text; a null series is sent as an
                    // empty string.
                    _DbCommand1.Parameters.AddWithValue("@series", series ?? string.Empty);

                    _Connection.Open();

                    OdbcDataReader _Reader1 = _DbCommand1.ExecuteReader();
                    while (_Reader1.Read())
                    {
                        // StandardName is read as an integer and stored as text, e.g. 30 becomes
                        // the key 30, with RunName as the value.
                        _distances.Add(_Reader1.GetInt32(0).ToString(), _Reader1.GetString(1));
                    }
                    _Reader1.Close();
                }
            }
            catch (Exception)
            {
            }
            return _distances;
        }

        public Dictionary<String, String> getCrossBarSpacingList(string series, Int32 nBearingBarSpacing)
        {
            Dictionary<String, String> _distances = new Dictionary<String, String>();
            try
            {
                // The integer spacing is spliced into the text while series stays a parameter;
                // with spacing 30 the filter reads BarGrating.SeriesName=? AND
                // BarGrating.BearingBarSpacing=30.
                string _Query1 = "SELECT CrossBarSpacing.StandardName, CrossBarSpacing.RunName, CrossBarSpacing.Distance, CrossBarSpacing.OwnerText FROM CrossBarSpacing INNER JOIN BarGrating ON CrossBarSpacing.StandardName=BarGrating.CrossBarSpacing WHERE (BarGrating.SeriesName=? AND BarGrating.BearingBarSpacing=" + nBearingBarSpacing + ") GROUP BY CrossBarSpacing.StandardName, CrossBarSpacing.RunName, CrossBarSpacing.Distance, CrossBarSpacing.OwnerText ORDER BY CrossBarSpacing.RunName";
                using (OdbcConnection _Connection = new OdbcConnection(connectionString))
                {
                    OdbcCommand _DbCommand1 = new OdbcCommand(_Query1, _Connection);
                    _DbCommand1.Parameters.AddWithValue("@series", series ?? string.Empty);

                    _Connection.Open();

                    OdbcDataReader _Reader1 = _DbCommand1.ExecuteReader();
                    while (_Reader1.Read())
                    {
                        _distances.Add(_Reader1.GetInt32(0).ToString(), _Reader1.GetString(1));
                    }
                    _Reader1.Close();
                }
            }
            catch (Exception)
            {
            }
            return _distances;
        }

        public Dictionary<String, String> getBearingBarThicknessList(string series, Int32 nBearingBarSpacing, Int32 nCrossBarSpacing)
        {
            Dictionary<String, String> _thicknesses = new Dictionary<String, String>();
            try
            {
                // Adds the chosen cross bar spacing to the filter; both spacings are inlined
                // integers and only series is a parameter.
                string _Query1 = "SELECT BearingBarThickness.StandardName, BearingBarThickness.GratingThickness, BearingBarThickness.BarThickness, BearingBarThickness.RunName, BearingBarThickness.OwnerText FROM BearingBarThickness INNER JOIN BarGrating ON BearingBarThickness.StandardName=BarGrating.BearingBarThicknessName WHERE (BarGrating.SeriesName=? AND BarGrating.BearingBarSpacing=" + nBearingBarSpacing + " AND BarGrating.CrossBarSpacing=" + nCrossBarSpacing + ") GROUP BY BearingBarThickness.StandardName, BearingBarThickness.GratingThickness, BearingBarThickness.BarThickness, BearingBarThickness.RunName, BearingBarThickness.OwnerText ORDER BY BearingBarThickness.RunName";
                using (OdbcConnection _Connection = new OdbcConnection(connectionString))
                {
                    OdbcCommand _DbCommand1 = new OdbcCommand(_Query1, _Connection);
                    _DbCommand1.Parameters.AddWithValue("@series", series ?? string.Empty);

                    _Connection.Open();

                    OdbcDataReader _Reader1 = _DbCommand1.ExecuteReader();
                    while (_Reader1.Read())
                    {
                        // Here StandardName is read as a string, not an integer, and the value is
                        // column 3, RunName, because GratingThickness and BarThickness come before
                        // it in the select list.
                        _thicknesses.Add(_Reader1.GetString(0), _Reader1.GetString(3));
                    }
                    _Reader1.Close();
                }
            }
            catch (Exception)
            {
            }
            return _thicknesses;
        }

        public Dictionary<String, String> getBearingBarWidthList(string series, Int32 nBearingBarSpacing, Int32 nCrossBarSpacing, string strThickness)
        {
            Dictionary<String, String> _widthes = new Dictionary<String, String>();
            try
            {
                // Two ? markers: the first takes series and the second the thickness name,
                // matching the order of the AddWithValue calls below.
                string _Query1 = "SELECT BearingBarWidth.StandardName, BearingBarWidth.RunName, BearingBarWidth.BarQuantity, BearingBarWidth.OwnerText FROM BearingBarWidth INNER JOIN BarGrating ON BearingBarWidth.StandardName=BarGrating.BearingBarWidthName WHERE (BarGrating.SeriesName=? AND BarGrating.BearingBarSpacing=" + nBearingBarSpacing + " AND BarGrating.CrossBarSpacing=" + nCrossBarSpacing + " AND BarGrating.BearingBarThicknessName=?) GROUP BY BearingBarWidth.StandardName, BearingBarWidth.RunName, BearingBarWidth.BarQuantity, BearingBarWidth.OwnerText ORDER BY BearingBarWidth.RunName";
                using (OdbcConnection _Connection = new OdbcConnection(connectionString))
                {
                    OdbcCommand _DbCommand1 = new OdbcCommand(_Query1, _Connection);
                    _DbCommand1.Parameters.AddWithValue("@series", series ?? string.Empty);
                    _DbCommand1.Parameters.AddWithValue("@thickness", strThickness ?? string.Empty);

                    _Connection.Open();

                    OdbcDataReader _Reader1 = _DbCommand1.ExecuteReader();
                    while (_Reader1.Read())
                    {
                        _widthes.Add(_Reader1.GetInt32(0).ToString(), _Reader1.GetString(1));
                    }
                    _Reader1.Close();
                }
            }
            catch (Exception)
            {
            }
            return _widthes;
        }

        public Dictionary<String, String> getCrossBarList(string series, Int32 nBearingBarSpacing, Int32 nCrossBarSpacing, string strThickness, string strWidth)
        {
            Dictionary<String, String> _crossedList = new Dictionary<String, String>();
            try
            {
                // Three ? markers bound in order: series, thickness, width; the two spacings are
                // inlined integers.
                string _Query1 = "SELECT CrossBar.StandardName, CrossBar.RunName, CrossBar.BarThickness, CrossBar.OwnerText FROM CrossBar INNER JOIN BarGrating ON CrossBar.StandardName=BarGrating.CrossBarName WHERE (BarGrating.SeriesName=? AND BarGrating.BearingBarSpacing=" + nBearingBarSpacing + " AND BarGrating.CrossBarSpacing=" + nCrossBarSpacing + " AND BarGrating.BearingBarThicknessName=? AND BarGrating.BearingBarWidthName=?) GROUP BY CrossBar.StandardName, CrossBar.RunName, CrossBar.BarThickness, CrossBar.OwnerText ORDER BY CrossBar.RunName";
                using (OdbcConnection _Connection = new OdbcConnection(connectionString))
                {
                    OdbcCommand _DbCommand1 = new OdbcCommand(_Query1, _Connection);
                    _DbCommand1.Parameters.AddWithValue("@series", series ?? string.Empty);
                    _DbCommand1.Parameters.AddWithValue("@thickness", strThickness ?? string.Empty);
                    _DbCommand1.Parameters.AddWithValue("@width", strWidth ?? string.Empty);

                    _Connection.Open();

                    OdbcDataReader _Reader1 = _DbCommand1.ExecuteReader();
                    while (_Reader1.Read())
                    {
                        // Keys are string StandardName values mapped to RunName, narrowed by all
                        // five earlier choices.
                        _crossedList.Add(_Reader1.GetString(0), _Reader1.GetString(1));
                    }
                    _Reader1.Close();
                }
            }
            catch (Exception)
            {
            }
            return _crossedList;
        }
    }
}
