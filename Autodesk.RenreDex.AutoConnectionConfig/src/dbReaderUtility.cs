/*
 * Reads automatic-connection configuration through ODBC and caches it in static fields: rule run
 * names, joint names for the rules found in Rules2nd, each rule's comment table, and the developer
 * key range for the configured owner. The dictionaries and the developer state are filled on first
 * access and kept until reopenDatabase clears or reloads them, so every caller shares one copy.
 * Most query failures are swallowed, which leaves an empty dictionary or an unset value rather
 * than an exception. The class also checks a database for the required tables, creates a settings
 * table per rule and tests whether rows have dependent rows.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using Autodesk.RenreDex.DotNetRoots.Units;
using Autodesk.RenreDex.DotNetRoots.DatabaseAccess;
using ACCES = Autodesk.RenreDex.DotNetRoots.DatabaseAccess;
using Autodesk.RenreDex.DotNetRoots;
using System.Runtime.InteropServices;

namespace Autodesk.RenreDex.AutoConnectionConfig
{
	internal static class dbReaderUtility
	{
		/// <summary>
		/// Read from the settings on every access and cast to int; nothing is cached here.
		/// </summary>
		public static int ODBCNewValueStart
		{
			get
			{
                return (int)AstorSettings.Instance.GetDefaultInt("ODBC_NewKeyValueStart");
			}
		}

		///<summary>
		/// Owener of the database, the developper/company that own the database.
		///</summary>
		public static string ODBCOwnerKey
		{
			get
			{
                return AstorSettings.Instance.GetDefaultString("ODBC_OwnerKey");
			}
		}
	
		/// <summary>
		/// m_nIsDeveloper is -2 until first read, then 1 or 0. The first read runs
		/// setDeveloperRange, which also fills RangeStart and RangeEnd, so read this before the
		/// range properties.
		/// </summary>
		public static bool isDeveloper
		{
			get
			{	
				if (m_nIsDeveloper == -2)
				{	// = not setted up
					m_nIsDeveloper = setDeveloperRange() ? 1 : 0;
				}
				return m_nIsDeveloper == 1;
			}
		}

		/// <summary>
		/// Stays -2 until isDeveloper has been read and a DevelopersIDs row was found for the owner
		/// key.
		/// </summary>
		public static int RangeStart
		{
			get
			{
				return m_nRangeStart;
			}
		}

		public static int RangeEnd
		{
			get	
			{
				return m_nRangeEnd;
			}
		}

        /// <summary>
        /// Built on first access. A failed query still leaves an empty dictionary, not null, so it
        /// is not retried until reopenDatabase runs.
        /// </summary>
        public static Dictionary<string, string> Rules
		{
			get	
			{
				if (m_dicRules == null)
				{
					getRuleNameDictionary();
				}
				return m_dicRules;
			}
		}

        public static Dictionary<string, string> HRLRules
        {
            get
            {
                if (m_dicHRLRules == null)
                {
                    getHRLRuleNameDictionary();
                }
                return m_dicHRLRules;
            }
        }


        public static Dictionary<string, string> RulesTableName
        {
            get
            {
                if (m_dicRulesTableName == null)
                {
                    InitRulesTableNameDictionary();
                }
                return m_dicRulesTableName;
            }
        }

		/// <summary>
		/// The settings cache is reset first so the owner key is read fresh. The developer flag and
		/// range go back to -2 and are reloaded lazily on the next isDeveloper read, while the
		/// three dictionaries are rebuilt here at once.
		/// </summary>
		public static void reopenDatabase()
		{
            AstorSettings.Instance.ResetCache();
			m_nIsDeveloper = -2;
			m_nRangeStart = -2;
			m_nRangeEnd = -2;
            InitRulesTableNameDictionary();
            getHRLRuleNameDictionary();
            getRuleNameDictionary();
		}


		
		// Create a dictionary of rule names
		static void getRuleNameDictionary()
		{
            string _commandSQL = "SELECT AutoConnectionRules.RuleInternalName, HRLDefinition.RuleRunName FROM HRLDefinition INNER JOIN AutoConnectionRules ON HRLDefinition.InternalName = AutoConnectionRules.RuleInternalName";

            // The dictionary is replaced before the query runs, so a failed open or query leaves
            // it empty. Add throws on a repeated key, and the catch then ends the read with only
            // the earlier rows loaded.
            m_dicRules = new Dictionary<string, string>();
            using (OdbcConnection con = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.Std)))
            {
                OdbcCommand command = new OdbcCommand(_commandSQL, con);
                try
                {
                    con.Open();
                    OdbcDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        m_dicRules.Add(reader.GetString(0), reader.GetString(1));
                    }
                    reader.Close();
                }
                catch (Exception)
                {
                }
                
            }
		}

        // Create a dictionary of rule names from the infile HR joints
        static void getHRLRuleNameDictionary()
        {
            // Maps each rule internal name that appears as a JointID in Rules2nd to that row's
            // JointName.
            string _commandSQLHR = "SELECT AutoConnectionRules.RuleInternalName, Rules2nd.JointName FROM Rules2nd INNER JOIN AutoConnectionRules ON Rules2nd.JointID = AutoConnectionRules.RuleInternalName";

            m_dicHRLRules = new Dictionary<string, string>();

            using (OdbcConnection conHR = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.Std)))
            {
                OdbcCommand commandHR = new OdbcCommand(_commandSQLHR, conHR);
                try
                {
                    conHR.Open();
                    OdbcDataReader reader = commandHR.ExecuteReader();
                    while (reader.Read())
                    {
                        // The first row for a key wins, and later rows with the same key are
                        // skipped instead of throwing.
                        if (!m_dicHRLRules.ContainsKey(reader.GetString(0)))
                        {
                            // This name is compared in lower case, so any casing of it is left
                            // out.
                            if (reader.GetString(0).ToLower() != "bracingtoplate")
                            {
                                m_dicHRLRules.Add(reader.GetString(0), reader.GetString(1));
                            }
                        }
                       

                    }
                    reader.Close();
                }
                catch (Exception)
                {

                }
            }

            // ShearPlate is removed after loading, with a case-sensitive key match, so it never
            // resolves through the HR table.
            if (m_dicHRLRules.ContainsKey("ShearPlate"))
            {
                m_dicHRLRules.Remove("ShearPlate");
            }
        }

        /// <summary>
        /// The input name is returned unchanged when neither dictionary has it. Both caches are
        /// loaded here if needed. The HR lookup runs second, so when a name is in both, the
        /// Rules2nd joint name overrides the HRLDefinition run name.
        /// </summary>
        public static string getJointRunName(string _ruleInternalName)
        {
            string _runName = _ruleInternalName;
            if (m_dicRules == null)
            {
                getRuleNameDictionary();
            }
            if (m_dicHRLRules == null)
            {
                getHRLRuleNameDictionary();
            }
            if (m_dicRules.ContainsKey(_ruleInternalName))
			{	
				m_dicRules.TryGetValue(_ruleInternalName, out _runName);				
			}
            if (m_dicHRLRules.ContainsKey(_ruleInternalName))
            {
                m_dicHRLRules.TryGetValue(_ruleInternalName, out _runName);
            }
            return _runName;
		}


		/// <summary>
		/// Unlike the other readers, a failed open throws to the caller. Each required name is
		/// compared without regard to case against the table names of the SQLite catalog.
		/// </summary>
		public static bool isValidDatabase(string _connectionString, out string[] _missingTables)
		{
            string _missingTable = "";
            
            using (OdbcConnection con = new OdbcConnection(_connectionString))
            {
                con.Open();

                // The first two columns are constant empty strings so that the table name sits in
                // column 2, the place read below.
                DataTable _tables = new DataTable(); new OdbcDataAdapter("SELECT '' AS TABLE_CAT, '' AS TABLE_SCHEM, name AS TABLE_NAME FROM sqlite_master WHERE type = 'table'", con).Fill(_tables);
                foreach (string _name in m_tablesName)
                {
                    bool _found = false;
                    foreach (DataRow _row in _tables.Rows)
                    {
                        string _tableName = (string)_row.ItemArray[2];
                        if (_tableName.Equals(_name, StringComparison.InvariantCultureIgnoreCase))
                        {
                            _found = true;
                            break;
                        }
                    }
                    if (!_found)
                    {
                        // Missing names are joined with '#' and split at the end. Example: missing
                        // A and B gives "A#B", then {"A","B"}.
                        if (_missingTable.Length == 0)
                        {
                            _missingTable = _name;
                        }
                        else
                        {
                            _missingTable = _missingTable + "#" + _name;
                        }
                    }
                }

                if (_missingTable.Length == 0)
                {
                    // On success the out array is null, not empty.
                    _missingTables = null;
                    return true;
                }
                else
                {
                    _missingTables = _missingTable.Split('#');
                    return false;
                }
            }
		}

		
		///<summary>
		/// return true - if the table exist, otherwise false
		///</summary>
        public static bool tableExist(string _tableName, string _dsn)
        {
            // Unlike isValidDatabase, the name comparison here is case-sensitive. Any
            // SystemException while listing tables leaves _tables null and the result false.
            bool _retval = false;

			// Use a schema table to get a list of tables for the destination database
            DataTable _tables = null;
            try
            {
                OdbcConnection con = new OdbcConnection(_dsn);
                con.Open();
                _tables = new DataTable(); new OdbcDataAdapter("SELECT '' AS TABLE_CAT, '' AS TABLE_SCHEM, name AS TABLE_NAME FROM sqlite_master WHERE type = 'table'", con).Fill(_tables);
                con.Close();
            }
            catch (System.SystemException)
            {
            }

			if (_tables != null)
			{
				foreach (DataRow row in _tables.Rows)
				{
					string _name = (string) row.ItemArray[2];
					if (_tableName == _name)
					{
						_retval = true;
						break;
					}
	
				}
			}
            return _retval;
		}

		
		/// <summary>
		/// Creates one table named AutoConnectionParamSetItems_&lt;rule internal name&gt; for each
		/// loaded rule that has no such table yet. Example: rule Base gives
		/// AutoConnectionParamSetItems_Base.
		/// </summary>
		public static void createJointTables(string _connectionString)
		{
			// Reading Rules loads m_dicRules when needed. The getter never returns null, so the
			// loop then runs over whatever rows were loaded.
			if (Rules != null)
			{
				foreach (KeyValuePair<string, string> pair in m_dicRules)
				{
                    string _jointName = m_RuleSettingsTableName + "_" + pair.Key;

                    // Each call opens its own connection to list tables, so this runs once per
                    // rule.
                    if (!tableExist(_jointName, _connectionString))
                    {
						// Constructing string command:
                        
                        string _command = "CREATE TABLE " + _jointName + "([Key] INT NOT NULL,[ConfigKey] INT,[FilerVersion] INT,[NameOnFiler] VARCHAR(64),[ParamType] INT,[Value] VARCHAR(64),[Override] INT,PRIMARY KEY([Key]))";

                        using (OdbcConnection con = new OdbcConnection(_connectionString))
                        {
                            OdbcCommand command = new OdbcCommand(_command, con);
                            // A failed CREATE is ignored and the loop goes on with the next rule.
                            try
                            {
                                con.Open();
                                command.ExecuteNonQuery();
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
				}
			}
		}

        /// <summary>
        /// Selects the keys of rows whose colNameEquals column equals colValueEquals and whose
        /// colNameDifferent column differs from colValueDifferent. Returns true when any of those
        /// keys matches the first column of a row in table that is not marked Deleted. Example: the
        /// query returns keys 7 and 9, and table holds key 9 unchanged, so the result is true. If
        /// key 9's row is marked Deleted, the result is false.
        /// </summary>
        public static bool hasDependencies(DataTable table, string colNameEquals, int colValueEquals, string colNameDifferent, int colValueDifferent, DSCROOTSCOMLib.eDSN dsn)
        {
            bool dependentRows = false;

            //first N.B. it supposed that the row which should be deleted is joinned to itself
            //for example Inputset_1 has to be deleted then it might occure that there are some ikel in InputObjects
            //which belongs to Inputset_1(not to others) and those rows should be deleted too.
            string commandSQL = "SELECT [Key] FROM [" + table.TableName + "] WHERE [" + colNameEquals + "] = " + colValueEquals.ToString() + " AND [" + colNameDifferent + "] <> " + colValueDifferent.ToString();

            using (OdbcConnection connection = new OdbcConnection(DataSources.getDBConnectionString(dsn)))
            {
                OdbcCommand command = new OdbcCommand(commandSQL, connection);
                try
                {
                    connection.Open();
                    OdbcDataReader reader = command.ExecuteReader();
                    if (reader.HasRows)
                    {
                        dependentRows = false;
                        // Reading stops as soon as one match is found.
                        while (reader.Read() && !dependentRows)
                        {
                            foreach (System.Data.DataRow tmpNode in table.Rows)//for each row in table
                            {
                                // The cast requires the first column of table to hold an int.
                                if ((tmpNode.RowState != DataRowState.Deleted) && ((int)tmpNode[0] == reader.GetInt32(0)))//haven't been deleted in the same loop, and it's key is the same as the key in the given list
                                {
                                    dependentRows = true;
                                    break;
                                }
                            }
                        }
                    }
                    reader.Close();
                }
                catch (Exception)
                {
                    // A query failure is reported as having dependencies, so nothing is deleted
                    // on an unknown result.
                    dependentRows = true;
                }
            }

            return dependentRows;
        }

		/// <summary>
		/// Only the first matching row is used. With no row, or on any failure, the range stays -2
		/// and the method returns false.
		/// </summary>
		private static bool setDeveloperRange()
		{
            bool _isOK = false;

            // A missing owner key is looked up as an empty string.
            string _sCompany = ODBCOwnerKey ?? "";
            string _sCommandSQL = "SELECT RangeStart,RangeEnd FROM DevelopersIDs WHERE CompanyText = ?";

            using (OdbcConnection con = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.Entities)))
            {
                OdbcCommand command = new OdbcCommand(_sCommandSQL, con);
                // ODBC binds '?' markers by position, so the parameter name is not used to match.
                command.Parameters.AddWithValue("@CompanyText", _sCompany);
                try
                {
                    con.Open();
                    OdbcDataReader reader = command.ExecuteReader();
                    if (reader.Read())
                    {
                        m_nRangeStart = reader.GetInt32(0);
                        m_nRangeEnd = reader.GetInt32(1);								

                        _isOK = true;
                    }
                    reader.Close();
                }
                catch (Exception)
                {

                }
            }
			return _isOK;
		}

        /// <summary>
        /// Maps each rule internal name to its comment table. A null table name is stored as "-",
        /// which getRuleCommentList treats as no table. Rows with a null internal name are skipped.
        /// A repeated name ends the load through the catch.
        /// </summary>
        static void InitRulesTableNameDictionary()
        {
            string _commandSQL = "SELECT RuleInternalName, TableName FROM AutoConnectionRules";

            m_dicRulesTableName = new Dictionary<string, string>();
            using (OdbcConnection con = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.Std)))
            {
                OdbcCommand command = new OdbcCommand(_commandSQL, con);
                try
                {
                    con.Open();
                    OdbcDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        string _name = "-";
                        string _tableName = "-";
                        if (!reader.IsDBNull(1))
                            _tableName = reader.GetString(1);
                        if (!reader.IsDBNull(0))
                        {
                            _name = reader.GetString(0);
                            m_dicRulesTableName.Add(_name, _tableName);
                        }
                    }
                    reader.Close();
                }
                catch (Exception)
                {
                }
                
            }
        }

        /// <summary>
        /// _commentList is always a new dictionary, and it stays empty when the rule is unknown,
        /// has no table, or its query fails.
        /// </summary>
        public static void getRuleCommentList(string _ruleInternalName, out Dictionary<int, string> _commentList)
        {
            _commentList = new Dictionary<int, string>();
            if (RulesTableName.ContainsKey(_ruleInternalName))
            {
                string _tableName;
                RulesTableName.TryGetValue(_ruleInternalName, out _tableName);
                if (string.IsNullOrEmpty(_tableName) || _tableName == "-")
                {
                    return;
                }

                // The table name comes from AutoConnectionRules and is inserted into the SQL as it
                // stands.
                string _commandSQL = "SELECT * FROM " + _tableName;

                using (OdbcConnection con = new OdbcConnection(DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.Std)))
                {
                    OdbcCommand command = new OdbcCommand(_commandSQL, con);
                    try
                    {
                        con.Open();
                        OdbcDataReader reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            // Column 0 must be an int key and column 1 a string. A repeated key
                            // throws, and the catch keeps the rows read before it.
                            _commentList.Add(reader.GetInt32(0), reader.GetString(1));
                        }
                        reader.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Values: -2 not yet computed, 1 developer range found, 0 none.
        /// </summary>
        private static int m_nIsDeveloper = -2;
        /// <summary>
        /// The tables isValidDatabase requires, each matched without regard to case.
        /// </summary>
        private static string[] m_tablesName = {"AutoConnectionCategories"
			,"AutoConnectionCategoriesItems"
			,"AutoConnectionCategoriesItemsDesc" 
			,"AutoConnectionConfig" 
			,"AutoConnectionGeomConditions"
			,"AutoConnectionInputObjectCondItems"
			,"AutoConnectionInputObjectCondSet"
			,"AutoConnectionInputObjects"
			,"AutoConnectionInputSet"
			,"AutoConnectionModelRoles"
			,"AutoConnectionModelRolesItems"
			,"AutoConnectionObjectsOrderForJoints"
			,"AutoConnectionProfiles"
			,"AutoConnectionRuleSettingsGeneral"
			,"AutoConnectionRuleSettingsProfiles"
            ,"AutoConnectionRuleSettingsCategories"
            , "AutoConnectionRuleSettingsConfigurations"
            };

        /// <summary>
        /// Prefix of the per-rule tables created by createJointTables.
        /// </summary>
        private static string m_RuleSettingsTableName = "AutoConnectionParamSetItems";

		///<summary>
		/// Range start set in database for developper's rules
		///</summary>
		static int m_nRangeStart = -2;	// not setted up

		///<summary>
		/// Range end set in database for developper's rules
		///</summary>
		static int m_nRangeEnd = -2;		// not setted up
		

		///<summary>
		/// Dictionary of rule names
		///</summary>
		private static Dictionary<string,string> m_dicRules;

        //dictionary of rule names, and joint names, for HR joints
        private static Dictionary<string, string> m_dicHRLRules;

        /// <summary>
        /// Rule internal name to comment table name, with "-" meaning none. Filled by
        /// InitRulesTableNameDictionary.
        /// </summary>
        private static Dictionary<string, string> m_dicRulesTableName;
	}
}
