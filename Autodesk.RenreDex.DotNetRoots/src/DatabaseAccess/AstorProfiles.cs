#region Imports
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Windows.Forms;

using Autodesk.RenreDex.DotNetRoots.Properties;
using DSCROOTSCOMLib;
#endregion Imports

namespace Autodesk.RenreDex.DotNetRoots.DatabaseAccess
{
	public sealed class AstorProfiles : DatabaseAccessBasis
	{
		/// <summary>
		/// Separator between the section class key and the section key inside a section internal
		/// name, e.g. "A" + separator + "B".
		/// </summary>
		private const string sectionNameSeparator = "#@§@#";
		private static readonly AstorProfiles instance;
		private System.Data.DataTable ProfileTypeClassDefinition;
		private System.Data.DataTable ProfileSubtypes;
		private System.Data.DataTable INFO;
		private System.Data.DataTable ProfileMasterTable;

		/// <summary>
		/// Static constructor instance
		/// </summary>
		static AstorProfiles()
		{
			// Single instance created once by the static constructor; all lookups share its cached
			// tables and sections dictionary.
			instance = new AstorProfiles();
		}

		/// <summary>
		/// Sections Table Dictionary. The dictionary key is the name of the table
		/// </summary>
		private Dictionary<string, DataTable> sectionsDictionary = new Dictionary<string, DataTable>(StringComparer.OrdinalIgnoreCase);

		private AstorProfiles()
		{
			connectionString = DataSources.getDBConnectionString(eDSN.kAstorProfiles);
		}

		/// <summary>
		/// Get singleton AstorProfiles instance
		/// </summary>
		public static AstorProfiles Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Gets the section table name for a specific profile master key
		/// </summary>
		/// <param name="_profileMasterKey"></param>
		/// <returns></returns>
		public string getSectionTableName(string _profileMasterKey)
		{
			string sectionTableName = string.Empty;
			// An unknown master key gives a null row, and the method then returns an empty table
			// name.
			DataRow profileMasterRow = getSectionClassRowByKey(_profileMasterKey);
			if (profileMasterRow != null)
			{
				if (!profileMasterRow.IsNull("TableName"))
				{
					sectionTableName = profileMasterRow["TableName"].ToString();
				}
			}
			return sectionTableName;
		}

		/// <summary>
		/// Gets the sectional Area for a specific section key,section master key
		/// </summary>
		/// <param name="_profileMasterKey"></param>
		/// <param name="_sectionKey"></param>
		/// <returns></returns>
		public double getSectionalArea(string _profileMasterKey, string _sectionKey)
		{
			string sectionTableName = getSectionTableName(_profileMasterKey);
			double area = 0.0;
			// An empty or unknown table name skips the query, so the result stays 0.0.
			if (TableExist(sectionTableName))
			{
				// The format string receives the table name as {0} and the section key as {1}; how
				// they are quoted depends on the setting text.
				string SQL = string.Format(Settings.Default._SQL_SELECT_SECTIONAL_AREA, sectionTableName, _sectionKey);

				using (OdbcConnection connection = new OdbcConnection(connectionString))
				{
					OdbcCommand command = new OdbcCommand(SQL, connection);
					try
					{
						connection.Open();
						OdbcDataReader reader = command.ExecuteReader();
						// Only the first matching row is used; no match leaves the area at 0.0.
						if (reader.Read())
						{
							area = reader.GetDouble(0);
						}
						reader.Close();
					}
					catch (Exception)
					{
					}
				}
			}

			return area;
		}

		/// <summary>
		/// Gets the Moment of Inertia with respect to y axis 
		/// </summary>
		/// <param name="sTypeName"></param>
		/// <param name="sBeamType"></param>
		/// <returns></returns>
		public double getMomentOfInertia(string sTypeName, string sBeamType)
		{
			double dInertia = 0;
			// The type name is used as the profile master key (TypeNameText) to find the section
			// table.
			string tableName = Instance.getSectionTableName(sTypeName);
			if (TableExist(tableName))
			{
				string strExecuteQuery = "SELECT [Iy = y - Moment of inertia] FROM [" + tableName + "] WHERE [SectionName] = ?";
				using (OdbcConnection connection = new OdbcConnection(connectionString))
				{
					OdbcCommand command = new OdbcCommand(strExecuteQuery, connection);
					// A null section name is sent as an empty string, which is expected to match
					// no row and leave the result 0.
					command.Parameters.AddWithValue("@SectionName", sBeamType ?? string.Empty);
					try
					{
						connection.Open();
						OdbcDataReader reader = command.ExecuteReader();
						// With several matching rows the last value read wins.
						while (reader.Read())
						{
							dInertia = reader.GetDouble(0);
						}
						reader.Close();
					}
					catch (Exception) { }
				}
			}
			return dInertia;
		}

		/// <summary>
		/// Gets the PlasticCrossSectModulus
		/// </summary>
		/// <param name="sTypeName"></param>
		/// <param name="sBeamType"></param>
		/// <param name="bIsBeamRotated"></param>
		/// <returns>double value of PlasticCrossSectModulus </returns>
		public double getPlasticCrossSectModulus(string sTypeName, string sBeamType, bool bIsBeamRotated)
		{
			double dcrosssect = 0;
			string tableName = Instance.getSectionTableName(sTypeName);
			if (TableExist(tableName))
			{
				string strExecuteQuery = "";
				// The y-axis column is used for an unrotated beam and the z-axis column for a
				// rotated one.
				if (!bIsBeamRotated)
				{
					strExecuteQuery = "SELECT [Wy-pl = y - plastic section modulus] FROM [" + tableName + "] WHERE [SectionName] = ?";
				}
				else
				{
					strExecuteQuery = "SELECT [Wz-pl = z - plastic section modulus] FROM [" + tableName + "] WHERE [SectionName] = ?";
				}

				using (OdbcConnection connection = new OdbcConnection(connectionString))
				{
					OdbcCommand command = new OdbcCommand(strExecuteQuery, connection);
					command.Parameters.AddWithValue("@SectionName", sBeamType ?? string.Empty);
					try
					{
						connection.Open();
						OdbcDataReader reader = command.ExecuteReader();
						// With several matching rows the last value read wins; no row or any
						// exception leaves 0.
						while (reader.Read())
						{
							dcrosssect = reader.GetDouble(0);
						}
						reader.Close();
					}
					catch (Exception) { }
				}
			}

			return dcrosssect;
		}

		/// <summary>
		/// Get ProfileTypeClassDefinition table
		/// </summary>
		/// <returns></returns>
		public System.Data.DataTable getProfileTypeClassDefinitionTable()
		{
			if (ProfileTypeClassDefinition == null)
			{
				// Goes through the overridden ReadTable, so language-dependent columns are already
				// folded into the run-name columns.
				ProfileTypeClassDefinition = base.ReadTable("ProfileTypeClassDefinition");
			}
			return ProfileTypeClassDefinition;
		}

		/// <summary>
		/// Get ProfileSubtype table
		/// </summary>
		/// <returns></returns>
		public System.Data.DataTable getProfileSubtypesTable()
		{
			if (ProfileSubtypes == null)
			{
				ProfileSubtypes = ReadTable("ProfileSubtypes");
			}
			return ProfileSubtypes;
		}
		/// <summary>
		/// Get ProfileMasterTable table
		/// </summary>
		/// <returns></returns>
		public DataTable getProfileMasterTable()
		{
			if (ProfileMasterTable == null)
			{
				ProfileMasterTable = ReadTable("ProfileMasterTable");
			}
			return ProfileMasterTable;
		}

		/// <summary>
		/// Reset all tables
		/// </summary>
		public override void ResetCache()
		{
			base.ResetCache();
			ProfileTypeClassDefinition = null;
			ProfileSubtypes = null;
			ProfileMasterTable = null;
			// Cached section tables are dropped too, so the next getSectionsTable call reads them
			// again.
			sectionsDictionary.Clear();
		}

		/// <summary>
		/// Read a table from the database
		/// If contains language dependent text column, these will be filled in the default AS text language
		/// </summary>
		/// <param name="tableName">Table name</param>
		/// <returns>Table</returns>
		public override DataTable ReadTable(string tableName)
		{
			// The table name may be swapped for a per-language table; the language column lookup
			// and the query below then use that name.
			isLanguageDependentTable(ref tableName);
			string[] runNameColumnsNames;
			string[] currentInstalledColumnsNames;
			string[] allLanguageColumnsNames;
			// Three lists: run-name columns (the first entry in INFO), columns for the installed
			// language, and columns of every language.
			getLanguageDependentColumns(tableName, out runNameColumnsNames, out currentInstalledColumnsNames, out allLanguageColumnsNames);

			// read the schema for the table
			DataTable schema = ReadTableSchema(tableName);
			// remove the unnecessary columns (columns for different languages and not for the current installed language)
			for (int i = 0; i < allLanguageColumnsNames.Length; i++)
			{
				bool removeColumn = true;
				foreach (string installedLanguageColumnName in currentInstalledColumnsNames)
				{
					if (0 == System.String.Compare(installedLanguageColumnName, allLanguageColumnsNames[i], true))
					{
						removeColumn = false;
						break;
					}
				}
				if (schema.Columns.Contains(allLanguageColumnsNames[i]) && removeColumn)
				{
					schema.Columns.Remove(allLanguageColumnsNames[i]);
				}
			}
			// create SQL query for the table
			string sqlSelect = "SELECT ";
			// Each column name is bracketed, so names holding spaces or symbols still work in the
			// query.
			foreach (DataColumn column in schema.Columns)
			{
				sqlSelect += "[";
				sqlSelect += column.ColumnName;
				sqlSelect += "],";

			}
			// Drops the trailing comma. If the schema had no columns, this removes the last
			// character of "SELECT " instead.
			sqlSelect = sqlSelect.Remove(sqlSelect.Length - 1);

			sqlSelect = sqlSelect + " FROM [" + tableName + "]";

			DataTable table = ReadTable(tableName, sqlSelect);
			// Language dependent columns
			for (int i = 0; i < Math.Min(currentInstalledColumnsNames.Length, runNameColumnsNames.Length); i++)
			{
				if (table.Columns.Contains(runNameColumnsNames[i]) && table.Columns.Contains(currentInstalledColumnsNames[i]))
				{
					foreach (DataRow row in table.Rows)
					{
						// A null translation keeps the value already in the run-name column.
						if (!row.IsNull(currentInstalledColumnsNames[i]))
						{
							row[runNameColumnsNames[i]] = row[currentInstalledColumnsNames[i]];
						}
					}
					// The translated column is removed once it has been copied, so callers see
					// only the run-name column.
					table.Columns.Remove(currentInstalledColumnsNames[i]);
				}
			}
			// Accepting the copied values leaves the rows Unchanged, so the table does not look
			// edited.
			table.AcceptChanges();
			return table;
		}

		private int getLanguageIndexInInfo()
		{
			// Maps the installed language ID to a position in the ';'-separated INFO "Long" lists.
			// Position 0 holds the run-name columns, so no language maps to 0.
			int languageIndex = 0;
			switch (AstRegistry.InstalledLanguageID)
			{
				case 9: // English
					languageIndex = 10;
					break;
				case 1029: // Czech
					languageIndex = 5;
					break;
				case 1036: // French
					languageIndex = 1;
					break;
				case 1043: // Dutch
					languageIndex = 2;
					break;
				case 1031: // German
					languageIndex = 3;
					break;
				case 1045: // Polish
					languageIndex = 7;
					break;
				case 1049: // Russian
					languageIndex = 6;
					break;
				case 1033: // English - US
					languageIndex = 9;
					break;
				case 1034: // Spanish
					languageIndex = 11;
					break;
				case 1040: // Italian
					languageIndex = 12;
					break;
				case 1038: // Hungarian
					languageIndex = 21;
					break;
				case 1041: // Japanese
					languageIndex = 14;
					break;
				case 1046: // Brazilian Portuguese
					languageIndex = 25;
					break;
				case 1048: // Romanian
					languageIndex = 19;
					break;
				case 2052: // Chinese - PRC
					languageIndex = 13;
					break;
				case 3082: // Spanish(International Sort)
					languageIndex = 20;
					break;
				case 3084: // French(Canada)
					languageIndex = 8;
					break;
				case 2057: // English(UK)
					languageIndex = 4;
					break;
				// Any other language ID gets the same index as English (UK).
				default:
					languageIndex = 4;
					break;
			}
			return languageIndex;
		}

		public System.Data.DataTable InfoTable
		{
			get
			{
				if (INFO == null)
				{
					// INFO is read with the base ReadTable; reading it through the override would
					// call isLanguageDependentTable, which needs InfoTable again.
					INFO = base.ReadTable("INFO");
				}
				return INFO;
			}
		}

		private bool isLanguageDependentTable(ref string tableName)
		{
			bool res = false;

			//Get Info Row for the language dependent info for the current table
			string tableLanDependentInfoExpression = "[Short]='" + tableName + "' AND [Status]='LanguageDependentTables'";
			DataRow[] tableLanDependentInfoRow = InfoTable.Select(tableLanDependentInfoExpression);
			if (tableLanDependentInfoRow.Length > 0 && !tableLanDependentInfoRow[0].IsNull("Long"))
			{
				//Now get the table informations
				string tableLanDependentInfo = (string)tableLanDependentInfoRow[0]["Long"];

				// Empty entries are removed before indexing, so an empty slot in the list moves
				// every later language down by one position.
				string[] tableLangDependentDescriptionList = tableLanDependentInfo.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
				int languageColumnIndex = getLanguageIndexInInfo();
				// If the list is too short for the installed language, the name stays the same and
				// false is returned.
				if (tableLangDependentDescriptionList.Length > languageColumnIndex)
				{
					string currentLanguageTableName = tableLangDependentDescriptionList[languageColumnIndex];
					// if this table has description column for the current installed language, return it
					if (TableExist(currentLanguageTableName))
					{
						tableName = currentLanguageTableName;
						res = true;
					}
				}
			}

			return res;
		}

		private void getLanguageDependentColumns(string tableName, out string[] runNameColumnsNames, out string[] currentInstalledColumnsNames, out string[] allLanguageColumnsNames)
		{
			// Empty arrays by default, so when the table has no INFO entry the callers' loops do
			// nothing.
			runNameColumnsNames = new string[0];
			currentInstalledColumnsNames = new string[0];
			allLanguageColumnsNames = new string[0];
			string tableLanDependentInfoExpression = "[Short]='" + tableName + "' AND [Status]='LanguageDependent'";
			DataRow[] tableLanDependentInfoRow = InfoTable.Select(tableLanDependentInfoExpression);
			if (tableLanDependentInfoRow.Length > 0 && !tableLanDependentInfoRow[0].IsNull("Long"))
			{
				//Now get the table informations
				string tableLanDependentInfo = (string)tableLanDependentInfoRow[0]["Long"];

				string[] tableLangDependentDescriptionList = tableLanDependentInfo.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
				int languageColumnIndex = getLanguageIndexInInfo();
				if (tableLangDependentDescriptionList.Length > languageColumnIndex)
				{
					runNameColumnsNames = tableLangDependentDescriptionList[0].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
					currentInstalledColumnsNames = tableLangDependentDescriptionList[languageColumnIndex].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
					for (int i = 0; i < runNameColumnsNames.Length; i++)
					{
						// A "/UNIQUE" marker is removed from run-name column names so they match
						// real column names.
						runNameColumnsNames[i] = runNameColumnsNames[i].Replace("/UNIQUE", "");
					}

					// The loop starts at 1, which skips the run-name entry and collects the
					// columns of all languages, the installed one included.
					for (int i = 1; i < tableLangDependentDescriptionList.Length; i++)
					{
						string[] temp = tableLangDependentDescriptionList[i].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
						int lenght = allLanguageColumnsNames.Length;
						Array.Resize(ref allLanguageColumnsNames, lenght + temp.Length);
						temp.CopyTo(allLanguageColumnsNames, lenght);
					}
				}
			}
		}

		/// <summary>
		/// Splits a section name into 3 strings.
		/// </summary>
		/// <param name="sectionInternalName"></param>
		/// <param name="sectionClassKey">The Section Class Key (The name from the section name master table)</param>
		/// <param name="sectionNameKey">The Section key (The section name from the section table taken from the section name master table)</param>
		/// <returns>True if the section could be splitted. False if the name is a dummy section name (zzzzzz...) </returns>
		private bool splitSectionName(string sectionInternalName, out string sectionClassKey, out string sectionNameKey)
		{
			bool res = false;
			sectionClassKey = sectionNameKey = string.Empty;
			// Empty pieces are removed, so a name with a leading or trailing separator can still
			// split into two parts.
			string[] sectionKeys = sectionInternalName.Split(new string[] { sectionNameSeparator }, StringSplitOptions.RemoveEmptyEntries);
			// Names that do not split into exactly two parts, such as the dummy "zzzz…" names,
			// return false with both keys empty.
			if (2 == sectionKeys.Length)
			{
				sectionClassKey = sectionKeys[0];
				sectionNameKey = sectionKeys[1];
				res = true;
			}
			return res;
		}

		/// <summary>
		/// Gets a DataRow from the ProfileMasterTable that matches the ProfileMasterKey
		/// </summary>
		/// <param name="profileMasterKey">ProfileMasterKey from the SectionsName </param>
		public DataRow getSectionClassRowByKey(string profileMasterKey)
		{
			DataRow foundRow = null;
			DataTable profileMasterTable = getProfileMasterTable();
			if (profileMasterTable != null)
			{
				// The key is concatenated into a DataTable filter; a quote in the key breaks the
				// expression.
				DataRow[] foundRows = profileMasterTable.Select("TypeNameText = '" + profileMasterKey + "'");
				if (foundRows.Length > 0)
				{
					// Only the first match is used when several rows share the key.
					foundRow = foundRows[0];
				}
			}
			return foundRow;
		}

		/// <summary>
		/// Gets a DataRow from the ProfileMasterTable that matches the ProfileMasterRunName
		/// </summary>
		/// <param name="profileMasterRunName">ProfileMasterRunName from the SectionsName </param>
		public DataRow getSectionClassRowByRunName(string profileMasterRunName)
		{
			DataRow foundRow = null;
			DataTable profileMasterTable = getProfileMasterTable();
			if (profileMasterTable != null)
			{
				DataRow[] foundRows = profileMasterTable.Select("RunName = '" + profileMasterRunName + "'");
				if (foundRows.Length > 0)
				{
					foundRow = foundRows[0];
				}
			}
			return foundRow;
		}

		/// <summary>
		/// Gets the complete sections table if it is read from DB, and caches it, in a dictionary instance (the section table name is the key).
		/// If section table does not exists, returns null
		/// </summary>
		/// <param name="tableName">The section table name</param>
		/// <returns>Section table</returns>
		public DataTable getSectionsTable(string tableName)
		{
			DataTable resTable = null;
			// A cached table is returned even if it was cached by a different casing of the name.
			if (sectionsDictionary.ContainsKey(tableName))
			{
				sectionsDictionary.TryGetValue(tableName, out resTable);
			}
			else if (TableExist(tableName))
			{
				resTable = ReadTable(tableName);
				sectionsDictionary.Add(tableName, resTable);
			}
			return resTable;
		}

		/// <summary>
		/// Gets a DataRow from the Sections table that matches the SectionNameKey
		/// </summary>
		/// <param name="sectionsTableName">Sections table name</param>
		/// <param name="sectionNameKey">Section key</param>
		public DataRow getSectionRowByKey(string sectionsTableName, string sectionNameKey)
		{
			DataRow foundRow = null;
			DataTable sectionsTable = getSectionsTable(sectionsTableName);
			if (sectionsTable != null)
			{
				DataRow[] foundRows = sectionsTable.Select("SectionName = '" + sectionNameKey + "'");
				if (foundRows.Length > 0)
				{
					foundRow = foundRows[0];
				}
			}
			return foundRow;
		}

		/// <summary>
		/// Gets a DataRow from the Sections table that matches the section RunName
		/// </summary>
		/// <param name="sectionsTableName">Sections table name</param>
		/// <param name="sectionNameRunName">Profile master run name</param>
		public DataRow getSectionRowByRunName(string sectionsTableName, string sectionNameRunName)
		{
			DataRow foundRow = null;
			DataTable sectionsTable = getSectionsTable(sectionsTableName);
			if (sectionsTable != null)
			{
				// The run-name lookup filters on the StandardName column, while the key lookup
				// filters on SectionName.
				DataRow[] foundRows = sectionsTable.Select("StandardName = '" + sectionNameRunName + "'");
				if (foundRows.Length > 0)
				{
					foundRow = foundRows[0];
				}
			}
			return foundRow;
		}

		/// <summary>
		/// Returns a row from ProfileSubTypes table 
		/// </summary>
		/// <param name="sectionSubtypeKey"></param>
		/// <returns></returns>
		public DataRow getSectionSubTypeRowByKey(string sectionSubtypeKey)
		{
			DataRow foundRow = null;
			DataTable profileSubTypesTable = getProfileSubtypesTable();
			if (profileSubTypesTable != null)
			{
				DataRow[] foundRows = profileSubTypesTable.Select("[SubtypeName]='" + sectionSubtypeKey + "'");
				if (foundRows.Length > 0)
				{
					foundRow = foundRows[0];
				}
			}
			return foundRow;
		}

		/// <summary>
		/// Returns a row from ProfileSubTypes table 
		/// </summary>
		/// <param name="sectionSubtypeRunName"></param>
		/// <returns></returns>
		public DataRow getSectionSubTypeRowByRunName(string sectionSubtypeRunName)
		{
			DataRow foundRow = null;
			DataTable profileSubTypesTable = getProfileSubtypesTable();
			if (profileSubTypesTable != null)
			{
				// The run-name lookup matches the Description column, which ReadTable may already
				// have replaced with the installed-language text.
				DataRow[] foundRows = profileSubTypesTable.Select("[Description]='" + sectionSubtypeRunName + "'");
				if (foundRows.Length > 0)
				{
					foundRow = foundRows[0];
				}
			}
			return foundRow;
		}

		/// <summary>
		/// Return the class name, subtype name and the standard name for a section internal name
		/// </summary>
		/// <param name="sectionInternalName"></param>
		/// <param name="sectionSubTypeName"></param>
		/// <param name="sectionClassName"></param>
		/// <param name="sectionName"></param>
		/// <returns></returns>
		public bool getSectionName(string sectionInternalName, out string sectionSubTypeName, out string sectionClassName, out string sectionName)
		{
			sectionSubTypeName = sectionClassName = sectionName = string.Empty;

			string sectionClassKey = string.Empty;
			string sectionKey = string.Empty;
			string subTypeKey = string.Empty;
			string sectionsTableName = string.Empty;
			if (splitSectionName(sectionInternalName, out sectionClassKey, out sectionKey))
			{
				DataRow sectionClassRow = getSectionClassRowByKey(sectionClassKey);
				if (sectionClassRow != null)
				{
					if (!sectionClassRow.IsNull("RunName"))
					{
						sectionClassName = sectionClassRow["RunName"].ToString();
					}
					if (!sectionClassRow.IsNull("SubTypeName"))
					{
						subTypeKey = sectionClassRow["SubTypeName"].ToString();
					}
					if (!sectionClassRow.IsNull("TableName"))
					{
						sectionsTableName = sectionClassRow["TableName"].ToString();
					}
				}

				// With an unknown class row the table name stays empty, so the row lookup returns
				// null and sectionName stays empty.
				DataRow sectionRow = getSectionRowByKey(sectionsTableName, sectionKey);
				if (sectionRow != null)
				{
					if (!sectionRow.IsNull("StandardName"))
					{
						sectionName = sectionRow["StandardName"].ToString();
					}
				}

				DataRow sectionSubTypeRow = getSectionSubTypeRowByKey(subTypeKey);
				if (sectionSubTypeRow != null)
				{
					if (!sectionSubTypeRow.IsNull("SubtypeName"))
					{
						// The null check is done on SubtypeName, but the value read is
						// Description.
						sectionSubTypeName = sectionSubTypeRow["Description"].ToString();
					}
				}
			}
			// True only when the subtype, class and section names are all non-empty.
			return !string.IsNullOrEmpty(sectionSubTypeName) && !string.IsNullOrEmpty(sectionClassName) && !string.IsNullOrEmpty(sectionName);
		}

		/// <summary>
		/// Returns the Section Internal Name from the section class run name and section run name.
		/// </summary>
		/// <param name="sectionClassRunName"></param>
		/// <param name="sectionRunName"></param>
		/// <returns></returns>
		public string getSectionInternalName(string sectionClassRunName, string sectionRunName)
		{
			string sectionInternalName = string.Empty;
			DataRow sectionClassRow = getSectionClassRowByRunName(sectionClassRunName);
			if (sectionClassRow != null)
			{
				if (!sectionClassRow.IsNull("TableName") && !sectionClassRow.IsNull("TypeNameText"))
				{
					string sectionsTableName = sectionClassRow["TableName"].ToString();
					DataRow sectionRow = getSectionRowByRunName(sectionsTableName, sectionRunName);
					if (sectionRow != null)
					{
						if (!sectionRow.IsNull("SectionName"))
						{
							// Builds the reverse of splitSectionName: TypeNameText + separator +
							// SectionName.
							sectionInternalName = sectionClassRow["TypeNameText"].ToString() + sectionNameSeparator + sectionRow["SectionName"].ToString();
						}
					}
				}
			}
			return sectionInternalName;
		}

		/// <summary>
		/// Get complete tables for a single column
		/// (PropertyStringList column & display column & selected column)
		/// </summary>
		/// <param name="name"></param>
		/// <returns>Table</returns>
		public DataTable getTableForPS(string name)
		{
			try
			{
				DataTable dt = ReadTable(name);
				return dt;
			}
			catch (System.Exception)
			{
				// Any read error is turned into null, so callers must check for null.
				return null;
			}
		}

		public DataTable getSectionTableForPSList(out string displayColumnName, out string selectedColumnName)
		{
			displayColumnName = "RunName";
			selectedColumnName = "TypeNameText";
			try
			{
				string cmdSQL = "SELECT [TableName], [TypeNameText], [RunName]";
				// An empty condition reads the whole ProfileMasterTable.
				DataTable dt = ReadTableForPS("ProfileMasterTable", cmdSQL, "");
				return dt;
			}
			catch (System.Exception)
			{
				return null;
			}
		}

		public DataTable getFilteredSectionTableForPSList(DataTable filter, int index)
		{
			try
			{
				DataTable dt = new DataTable();
				DataColumn c = new DataColumn();
				c.DataType = System.Type.GetType("System.String");
				c.ColumnName = "TableName";
				dt.Columns.Add(c);
				c = new DataColumn();
				c.DataType = System.Type.GetType("System.String");
				c.ColumnName = "TypeNameText";
				dt.Columns.Add(c);
				c = new DataColumn();
				c.DataType = System.Type.GetType("System.String");
				c.ColumnName = "RunName";
				dt.Columns.Add(c);

				// Runs one query per filter row; keys with no match are skipped, and the row order
				// of the filter is kept.
				foreach (DataRow row in filter.Rows)
				{
					string keyValue = row[index].ToString();
					string selectCmdText = "SELECT [TableName], [TypeNameText], [RunName]";
					string conditionCmdText = " WHERE [TypeNameText]='" + keyValue + "'";
					DataTable dt1 = ReadTableForPS("ProfileMasterTable", selectCmdText, conditionCmdText);
					if (dt1.Rows.Count > 0)
					{
						// ItemArray order follows the query column order TableName, TypeNameText,
						// RunName, which matches the columns of dt.
						dt.Rows.Add(dt1.Rows[0].ItemArray);
					}
				}

				return dt;
			}
			catch (System.Exception)
			{
				return null;
			}

		}

		public DataTable getSectionTableForPS(string subTypeName, out string displayColumnName, out string selectedColumnName)
		{
			displayColumnName = "RunName";
			selectedColumnName = "TypeNameText";
			try
			{
				string cmdSQL = "SELECT [TypeNameText],[TableName], [SubTypeName], [RunName]";
				string conditionCmdText = " WHERE [SubTypeName] = '" + subTypeName + "'";
				DataTable dt = ReadTableForPS("ProfileMasterTable", cmdSQL, conditionCmdText);
				return dt;
			}
			catch (System.Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Get data for PS columns 2 and 3 based on first column.
		/// </summary>
		/// <param name="name"></param>
		/// <returns>Table</returns>
		public DataTable getSectionsForPS(string name, out string displayColumnName, out string selectedColumnName)
		{
			displayColumnName = "StandardName";
			selectedColumnName = "SectionName";
			try
			{
				//step1: get tablename
				string cmdSQL = "SELECT [TableName]FROM [ProfileMasterTable] WHERE [TypeNameText] = '" + name + "'";
				// No language redirect is done here; the plain ProfileMasterTable is read to find
				// the section table.
				DataTable dt = ReadTable("ProfileMasterTable", cmdSQL);
				if (dt.Rows.Count > 0)
				{
					DataRow row = dt.Rows[0];
					string tableName = row["TableName"].ToString();
					cmdSQL = "SELECT [SectionName], [StandardName]";
					// Dummy sections, whose names start with "zzzz", are left out of the list.
					string conditionCmdText = " WHERE [SectionName] Not Like 'zzzz%'";
					dt = ReadTableForPS(tableName, cmdSQL, conditionCmdText);
					return dt;
				}
				else
				{
					return null;
				}
			}
			catch (System.Exception)
			{
				return null;
			}

		}

		/// <summary>
		/// Filters to a single column the result from getSectionsForPS.
		/// Filter have two columns that we just need some of them.
		/// For instance, we need SectionName based on StandardName. We
		/// parse the original DataTable and fill in out DataTable the row we need it.
		/// </summary>
		/// <param name="filter"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		public DataTable getSelectionForPSList(DataTable filter, int index, string runNameColumn, string masterKeyValue, int masterTableID, string keyColumnName)
		{
			try
			{
				DataTable dt = new DataTable();
				DataColumn c = new DataColumn();
				c.DataType = System.Type.GetType("System.String");
				c.ColumnName = runNameColumn;
				dt.Columns.Add(c);
				c = new DataColumn();
				c.DataType = System.Type.GetType("System.String");
				c.ColumnName = keyColumnName;
				dt.Columns.Add(c);

				// masterTableID selects which of three lookups runs: subtypes, profile classes, or
				// the sections of masterKeyValue's table.
				if (masterTableID == (int)eBasicTables.kProfileSubtypes)
				{
					foreach (DataRow row in filter.Rows)
					{
						string keyValue = row[index].ToString();
						string selectCmdText = "SELECT [Description], [SubtypeName]";
						string conditionCmdText = " WHERE [SubtypeName]='" + keyValue + "'";
						DataTable dt1 = ReadTableForPS("ProfileSubtypes", selectCmdText, conditionCmdText);
						if (dt1.Rows.Count > 0)
						{
							// The copied row has two values, Description then SubtypeName, in the
							// order of the two columns of dt.
							dt.Rows.Add(dt1.Rows[0].ItemArray);
						}
					}
				}
				else if (masterTableID == (int)eBasicTables.kProfileMasterTable)
				{//eProfileClass
					foreach (DataRow row in filter.Rows)
					{
						string keyValue = row[index].ToString();
						string selectCmdText = "SELECT [RunName],[TypeNameText]";
						string conditionCmdText = " WHERE [TypeNameText]='" + keyValue + "'";
						DataTable dt1 = ReadTableForPS("ProfileMasterTable", selectCmdText, conditionCmdText);
						if (dt1.Rows.Count > 0)
						{
							dt.Rows.Add(dt1.Rows[0].ItemArray);
						}
					}
				}
				else
				{
					string cmdSQL = "SELECT * FROM [ProfileMasterTable] WHERE [TypeNameText]='" + masterKeyValue + "'";
					// This branch reads tables without the language redirect, so the StandardName
					// values come untranslated.
					DataTable dt2 = ReadTable("ProfileMasterTable", cmdSQL);
					if (dt2.Rows.Count > 0)
					{
						DataRow row = dt2.Rows[0];
						string tableName = row["TableName"].ToString();
						foreach (DataRow filterRow in filter.Rows)
						{
							string keyValue = filterRow[index].ToString();
							// The table name comes from the master row, and each key is
							// concatenated into the SQL text.
							cmdSQL = "SELECT [StandardName],[SectionName] FROM [" + tableName + "] WHERE [SectionName]='" + keyValue + "'";
							dt2 = ReadTable(tableName, cmdSQL);
							if (dt2.Rows.Count > 0)
							{
								dt.Rows.Add(dt2.Rows[0].ItemArray);
							}
						}
					}
				}
				return dt;
			}
			catch (System.Exception)
			{
				return null;
			}

		}

		/// <summary>
		/// Applies the current language to dependent table and creates sql statement specific for PS usage.
		/// Used by all above methods.
		/// </summary>
		/// <param name="tableName"></param>
		/// <param name="selectCmdText"></param>
		/// <param name="conditionCmdText"></param>
		/// <returns></returns>
		private DataTable ReadTableForPS(string tableName, string selectCmdText, string conditionCmdText)
		{
			isLanguageDependentTable(ref tableName);
			string[] runNameColumnsNames;
			string[] currentInstalledColumnsNames;
			string[] allLanguageColumnsNames;
			getLanguageDependentColumns(tableName, out runNameColumnsNames, out currentInstalledColumnsNames, out allLanguageColumnsNames);

			string sqlSelect = selectCmdText;
			// Only the installed language's columns are appended to the SELECT list, and each is
			// added at most once.
			for (int i = 0; i < allLanguageColumnsNames.Length; i++)
			{
				foreach (string installedLanguageColumnName in currentInstalledColumnsNames)
				{
					if (0 == System.String.Compare(installedLanguageColumnName, allLanguageColumnsNames[i], true))
					{
						sqlSelect += ",[";
						sqlSelect += installedLanguageColumnName;
						sqlSelect += "]";
						break;
					}
				}
			}

			// conditionCmdText is appended after the FROM clause, so it must begin with a space,
			// as in " WHERE ...".
			sqlSelect = sqlSelect + " FROM [" + tableName + "]";
			sqlSelect += conditionCmdText;

			DataTable table = ReadTable(tableName, sqlSelect);
			// Language dependent columns
			for (int i = 0; i < Math.Min(currentInstalledColumnsNames.Length, runNameColumnsNames.Length); i++)
			{
				if (table.Columns.Contains(runNameColumnsNames[i]) && table.Columns.Contains(currentInstalledColumnsNames[i]))
				{
					foreach (DataRow row in table.Rows)
					{
						if (!row.IsNull(currentInstalledColumnsNames[i]))
						{
							row[runNameColumnsNames[i]] = row[currentInstalledColumnsNames[i]];
						}
					}
					table.Columns.Remove(currentInstalledColumnsNames[i]);
				}
			}
			table.AcceptChanges();
			return table;
		}

	}
}
