using System;
using System.Collections.Generic;
using System.Data;

namespace Autodesk.RenreDex.AutoConnectionConfig
{
    /// <summary>
    /// Copies or deletes a profile or a category together with what hangs on it: the rows it owns
    /// (categories, configurations, items, rule settings with their parameter sets) and the shared
    /// rows they name (input sets, input objects, condition sets, geometric conditions, object
    /// orders, item descriptions, model roles).
    /// </summary>
    internal class DeepCopy
    {
        // Rows of Child whose Column holds the key of a Parent row belong to that row.
        private static readonly string[,] s_owned =
        {
            { "AutoConnectionProfiles", "AutoConnectionCategories", "Profile" },
            { "AutoConnectionProfiles", "AutoConnectionRuleSettingsProfiles", "Profile" },
            { "AutoConnectionCategories", "AutoConnectionCategoriesItems", "Key" },
            { "AutoConnectionCategories", "AutoConnectionConfig", "Category" },
            { "AutoConnectionCategories", "AutoConnectionRuleSettingsCategories", "Category" },
            { "AutoConnectionCategories", "AutoConnectionRuleSettingsConfigurations", "Category" },
            { "AutoConnectionInputObjectCondSet", "AutoConnectionInputObjectCondItems", "Key" },
            { "AutoConnectionModelRoles", "AutoConnectionModelRolesItems", "Key" },
        };

        // Table.Column holds the Key of Target rows that other rows may name too.
        private static readonly string[,] s_shared =
        {
            { "AutoConnectionConfig", "InputSet", "AutoConnectionInputSet" },
            { "AutoConnectionConfig", "InputSetConds", "AutoConnectionInputObjectCondSet" },
            { "AutoConnectionConfig", "ObjectsOrderForJoints", "AutoConnectionObjectsOrderForJoints" },
            { "AutoConnectionRuleSettingsConfigurations", "InputSet", "AutoConnectionInputSet" },
            { "AutoConnectionRuleSettingsConfigurations", "InputSetConds", "AutoConnectionInputObjectCondSet" },
            { "AutoConnectionInputSet", "Item1", "AutoConnectionInputObjects" },
            { "AutoConnectionInputSet", "Item2", "AutoConnectionInputObjects" },
            { "AutoConnectionInputSet", "Item3", "AutoConnectionInputObjects" },
            { "AutoConnectionInputSet", "Item4", "AutoConnectionInputObjects" },
            { "AutoConnectionInputSet", "Item5", "AutoConnectionInputObjects" },
            { "AutoConnectionInputSet", "Item6", "AutoConnectionInputObjects" },
            { "AutoConnectionInputSet", "Item7", "AutoConnectionInputObjects" },
            { "AutoConnectionInputObjectCondItems", "Condition", "AutoConnectionGeomConditions" },
            { "AutoConnectionCategoriesItems", "Description", "AutoConnectionCategoriesItemsDesc" },
            { "AutoConnectionCategoriesItemsDesc", "ModelRolesSet", "AutoConnectionModelRoles" },
        };

        private const string ParamSetPrefix = "AutoConnectionParamSetItems_";

        private dsAdvance m_source;
        // Loaded rows in load order (a row before the rows it owns), with whether it is owned.
        private List<KeyValuePair<DataRow, bool>> m_rows = new List<KeyValuePair<DataRow, bool>>();
        private HashSet<DataRow> m_loaded = new HashSet<DataRow>();
        private Dictionary<string, HashSet<int>> m_loadedKeys = new Dictionary<string, HashSet<int>>();
        // The profile of a loaded category, written along when the destination lacks it.
        private dsAdvance.AutoConnectionProfilesRow m_categoryProfile;

        private Dictionary<string, Dictionary<int, int>> m_keyMap;
        private Dictionary<string, int> m_nextKey;

        public DeepCopy(ref dsAdvance source)
        {
            m_source = source;
        }

        /// <summary>
        /// Loads the profile and what depends on it; returns 1, or 0 when the profile is not there.
        /// </summary>
        public int loadProfileDepends(int profileKey, ref dsAdvance source)
        {
            clear(source);
            DataRow profile = source.AutoConnectionProfiles.FindByKey(profileKey);
            if (profile == null) return 0;
            addRow(profile, true);
            return 1;
        }

        /// <summary>
        /// Loads the category and what depends on it; returns 1, or 0 when the category is not there.
        /// </summary>
        public int loadCategDepends(int categoryKey, ref dsAdvance source)
        {
            clear(source);
            dsAdvance.AutoConnectionCategoriesRow category = source.AutoConnectionCategories.FindByKey(categoryKey);
            if (category == null) return 0;
            m_categoryProfile = source.AutoConnectionProfiles.FindByKey(category.Profile);
            addRow(category, true);
            return 1;
        }

        /// <summary>
        /// Deletes what the loaded profile owns and the shared rows no other row names; the
        /// profile row itself is left to the caller.
        /// </summary>
        public void deleteProfileDependsNotUsedByOther(ref dsAdvance data)
        {
            deleteLoaded(data, false);
        }

        /// <summary>
        /// Deletes the loaded category, what it owns and the shared rows no other row names.
        /// </summary>
        public void deleteCategDependsNotUsedByOther(ref dsAdvance data)
        {
            deleteLoaded(data, true);
        }

        /// <summary>
        /// Writes a copy of the loaded profile named newName, with new keys; returns its key.
        /// </summary>
        public int writeProfileDepends(ref dsAdvance destination, string newName)
        {
            return write(destination, newName, -1);
        }

        /// <summary>
        /// Writes a copy of the loaded category named newName under the destination's profile of
        /// the same name (a copy of the source profile when there is none); returns its key.
        /// </summary>
        public int writeCategDepends(ref dsAdvance destination, string newName)
        {
            m_keyMap = new Dictionary<string, Dictionary<int, int>>();
            m_nextKey = new Dictionary<string, int>();
            int profileKey = -1;
            foreach (dsAdvance.AutoConnectionProfilesRow row in destination.AutoConnectionProfiles)
            {
                if (row.RowState != DataRowState.Deleted && row.RunName == m_categoryProfile.RunName) { profileKey = row.Key; break; }
            }
            if (profileKey == -1)
            {
                profileKey = newKey(destination, "AutoConnectionProfiles");
                destination.AutoConnectionProfiles.AddAutoConnectionProfilesRow(profileKey, m_categoryProfile.RunName, dbReaderUtility.ODBCOwnerKey);
            }
            return write(destination, newName, profileKey);
        }

        private void clear(dsAdvance source)
        {
            m_source = source;
            m_rows.Clear();
            m_loaded.Clear();
            m_loadedKeys.Clear();
            m_categoryProfile = null;
        }

        private static bool alive(DataRow row)
        {
            return row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached;
        }

        private void addRow(DataRow row, bool owned)
        {
            if (!m_loaded.Add(row)) return;
            m_rows.Add(new KeyValuePair<DataRow, bool>(row, owned));
            string table = row.Table.TableName;
            if (!m_loadedKeys.ContainsKey(table)) m_loadedKeys[table] = new HashSet<int>();
            m_loadedKeys[table].Add((int)row["Key"]);

            for (int i = 0; i < s_owned.GetLength(0); i++)
            {
                if (s_owned[i, 0] != table) continue;
                foreach (DataRow child in m_source.Tables[s_owned[i, 1]].Rows)
                {
                    // What a shared row owns goes with it.
                    if (alive(child) && child[s_owned[i, 2]].Equals(row["Key"])) addRow(child, owned);
                }
            }
            for (int i = 0; i < s_shared.GetLength(0); i++)
            {
                if (s_shared[i, 0] != table || row[s_shared[i, 1]] is DBNull) continue;
                foreach (DataRow target in m_source.Tables[s_shared[i, 2]].Rows)
                {
                    if (alive(target) && target["Key"].Equals(row[s_shared[i, 1]])) addRow(target, false);
                }
            }
            DataTable parameters = paramSetTable(m_source, row);
            if (parameters != null)
            {
                foreach (DataRow item in parameters.Rows)
                {
                    if (alive(item) && item["ConfigKey"].Equals(row["RuleParamKey"])) addRow(item, true);
                }
            }
        }

        /// <summary>
        /// The parameter-set table of a rule-settings row, null for other rows.
        /// </summary>
        private static DataTable paramSetTable(dsAdvance data, DataRow row)
        {
            if (!row.Table.Columns.Contains("RuleParamKey") || row["RuleInternalName"] is DBNull) return null;
            return data.Tables[ParamSetPrefix + row["RuleInternalName"]];
        }

        private void deleteLoaded(dsAdvance data, bool withRoot)
        {
            for (int i = withRoot ? 0 : 1; i < m_rows.Count; i++)
            {
                if (m_rows[i].Value && alive(m_rows[i].Key)) m_rows[i].Key.Delete();
            }
            foreach (KeyValuePair<DataRow, bool> entry in m_rows)
            {
                DataRow row = entry.Key;
                if (entry.Value || !alive(row)) continue;
                bool shared = false, used = false;
                for (int i = 0; i < s_shared.GetLength(0); i++)
                {
                    if (s_shared[i, 2] != row.Table.TableName) continue;
                    shared = true;
                    used = used || dbReaderUtility.hasDependencies(data.Tables[s_shared[i, 0]], s_shared[i, 1], (int)row["Key"], "Key", int.MinValue, data.m_dsn);
                }
                if (!shared || used) continue;
                // Shared rows own rows too (condition items, model-role items).
                for (int i = 0; i < s_owned.GetLength(0); i++)
                {
                    if (s_owned[i, 0] != row.Table.TableName) continue;
                    foreach (DataRow child in data.Tables[s_owned[i, 1]].Select("[" + s_owned[i, 2] + "] = " + row["Key"]))
                        child.Delete();
                }
                foreach (DataRow same in row.Table.Select("[Key] = " + row["Key"]))
                    same.Delete();
            }
        }

        private int newKey(dsAdvance destination, string table)
        {
            int key;
            if (!m_nextKey.TryGetValue(table, out key))
                ((dsAdvance.AutoConnectionDataTable)destination.Tables[table]).getNextAvailableKey(out key);
            m_nextKey[table] = key + 1;
            return key;
        }

        /// <summary>
        /// The destination key of a loaded row's key, given on first use.
        /// </summary>
        private int mapKey(dsAdvance destination, string table, int key)
        {
            if (!m_keyMap.ContainsKey(table)) m_keyMap[table] = new Dictionary<int, int>();
            int mapped;
            if (!m_keyMap[table].TryGetValue(key, out mapped))
            {
                if (table.StartsWith(ParamSetPrefix))
                {
                    // A parameter set is the group of rows of one ConfigKey.
                    if (!m_nextKey.TryGetValue(table + ".ConfigKey", out mapped))
                    {
                        mapped = dbReaderUtility.ODBCNewValueStart;
                        foreach (DataRow row in destination.Tables[table].Select())
                            mapped = Math.Max(mapped, (int)row["ConfigKey"] + 1);
                    }
                    m_nextKey[table + ".ConfigKey"] = mapped + 1;
                }
                else mapped = newKey(destination, table);
                m_keyMap[table][key] = mapped;
            }
            return mapped;
        }

        private int write(dsAdvance destination, string newName, int categoryProfileKey)
        {
            if (categoryProfileKey == -1)
            {
                m_keyMap = new Dictionary<string, Dictionary<int, int>>();
                m_nextKey = new Dictionary<string, int>();
            }
            int rootKey = -1;
            foreach (KeyValuePair<DataRow, bool> entry in m_rows)
            {
                DataRow row = entry.Key;
                string table = row.Table.TableName;
                DataTable target = table.StartsWith(ParamSetPrefix)
                    ? destination.AutoConnectionParamSetItems(table.Substring(ParamSetPrefix.Length))
                    : destination.Tables[table];
                DataRow copy = target.NewRow();
                copy.ItemArray = row.ItemArray;

                string keyOwner = table;
                for (int i = 0; i < s_owned.GetLength(0); i++)
                {
                    if (s_owned[i, 1] != table) continue;
                    if (s_owned[i, 2] == "Key") keyOwner = s_owned[i, 0];
                    else if (m_loadedKeys.ContainsKey(s_owned[i, 0]) && m_loadedKeys[s_owned[i, 0]].Contains((int)row[s_owned[i, 2]]))
                        copy[s_owned[i, 2]] = mapKey(destination, s_owned[i, 0], (int)row[s_owned[i, 2]]);
                }
                if (table.StartsWith(ParamSetPrefix))
                {
                    copy["ConfigKey"] = mapKey(destination, table, (int)row["ConfigKey"]);
                    copy["Key"] = newKey(destination, table);
                }
                else copy["Key"] = mapKey(destination, keyOwner, (int)row["Key"]);

                for (int i = 0; i < s_shared.GetLength(0); i++)
                {
                    if (s_shared[i, 0] != table || row[s_shared[i, 1]] is DBNull) continue;
                    int key = (int)row[s_shared[i, 1]];
                    if (m_loadedKeys.ContainsKey(s_shared[i, 2]) && m_loadedKeys[s_shared[i, 2]].Contains(key))
                        copy[s_shared[i, 1]] = mapKey(destination, s_shared[i, 2], key);
                }
                DataTable parameters = paramSetTable(m_source, row);
                if (parameters != null && !(row["RuleParamKey"] is DBNull))
                    copy["RuleParamKey"] = mapKey(destination, parameters.TableName, (int)row["RuleParamKey"]);

                if (rootKey == -1)
                {
                    rootKey = (int)copy["Key"];
                    copy["RunName"] = newName;
                    if (categoryProfileKey == -1) copy["Owner"] = dbReaderUtility.ODBCOwnerKey;
                    else copy["Profile"] = categoryProfileKey;
                }
                target.Rows.Add(copy);
            }
            return rootKey;
        }
    }
}
