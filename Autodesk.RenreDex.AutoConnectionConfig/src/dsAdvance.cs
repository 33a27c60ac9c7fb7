/*
 * Holds the AutoConnection tables of one database in memory. The constructor builds every fixed
 * table from a list of column names, and each per-rule parameter table is added the first time it
 * is asked for. AutoConnectionDataTable turns each name into a typed column and sets the primary
 * key. getNextAvailableKey picks its key range from m_dsn and the developer flag, so m_dsn should
 * be set before keys are handed out or ReadOnly is read. The profile, category and config tables
 * create typed rows, giving their callers typed fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DSCROOTSCOMLib;

namespace Autodesk.RenreDex.AutoConnectionConfig
{
    /// <summary>
    /// The AutoConnection tables of one configuration database (default, user, project or an
    /// export file), plus one parameter-set table per rule (AutoConnectionParamSetItems_&lt;rule&gt;).
    /// </summary>
    public partial class dsAdvance : DataSet
    {
        /// <summary>
        /// The database the data set was read from.
        /// </summary>
        public eDSN m_dsn;

        public dsAdvance()
        {
            DataSetName = "dsAdvance";
            // The three typed tables name themselves in their own constructors. Those names must
            // match the ones the properties below look up.
            Tables.Add(new AutoConnectionProfilesDataTable());
            Tables.Add(new AutoConnectionCategoriesDataTable());
            Tables.Add(new AutoConnectionConfigDataTable());
            // A name ending in '$' becomes a string column without the '$', so "RunName$" gives a
            // string column RunName. Any other name becomes an int column. Tables with a SubKey
            // column get Key and SubKey as their primary key.
            Tables.Add(new AutoConnectionDataTable("AutoConnectionCategoriesItems", "Key", "SubKey", "RunName$", "Description"));
            Tables.Add(new AutoConnectionDataTable("AutoConnectionCategoriesItemsDesc", "Key", "SubKey", "RunName$", "ConnectionZone", "ModelRolesSet"));
            Tables.Add(new AutoConnectionDataTable("AutoConnectionGeomConditions", "Key", "RunName$", "CondType", "RelativePosition", "MainMemberConnection", "StartAngle", "EndAngle", "OwnerText$"));
            Tables.Add(new AutoConnectionDataTable("AutoConnectionInputObjectCondItems", "Key", "SubKey", "ObjectSubKey1", "ObjectSubKey2", "Condition"));
            Tables.Add(new AutoConnectionDataTable("AutoConnectionInputObjectCondSet", "Key", "RunName$", "OwnerText$", "Items"));
            Tables.Add(new AutoConnectionDataTable("AutoConnectionInputObjects", "Key", "RunName$", "ObjectType", "ObjectSpecific$"));
            Tables.Add(new AutoConnectionDataTable("AutoConnectionInputSet", "Key", "RunName$", "OwnerText$", "Items", "Item1", "Item2", "Item3", "Item4", "Item5", "Item6", "Item7"));
            Tables.Add(new AutoConnectionDataTable("AutoConnectionModelRoles", "Key", "RunName$", "Items"));
            Tables.Add(new AutoConnectionDataTable("AutoConnectionModelRolesItems", "Key", "SubKey", "ModelRole$"));
            Tables.Add(new AutoConnectionDataTable("AutoConnectionObjectsOrderForJoints", "Key", "RunName$", "ObjNr", "Obj1", "Obj2", "Obj3"));
            Tables.Add(new AutoConnectionDataTable("AutoConnectionRuleSettingsGeneral", "Key", "RuleInternalName$", "RuleParamKey", "OwnerText$"));
            Tables.Add(new AutoConnectionDataTable("AutoConnectionRuleSettingsProfiles", "Key", "Profile", "RuleInternalName$", "RuleParamKey", "OwnerText$"));
            Tables.Add(new AutoConnectionDataTable("AutoConnectionRuleSettingsCategories", "Key", "Category", "RuleInternalName$", "RuleParamKey", "OwnerText$"));
            // This is the only rule-settings table with InputSet and InputSetConds columns.
            // JointsDefaultSettings relies on that when it decides what to show in its first two
            // columns.
            Tables.Add(new AutoConnectionDataTable("AutoConnectionRuleSettingsConfigurations", "Key", "Category", "InputSet", "InputSetConds", "RuleInternalName$", "RuleParamKey", "OwnerText$"));
        }

        /// <summary>
        /// The default database can be changed only by a developer (an owner key listed in
        /// DevelopersIDs); the others always.
        /// </summary>
        public bool ReadOnly
        {
            // The user, project and export databases are never read-only here; only the default
            // database for a non-developer is.
            get { return m_dsn == eDSN.eConnDefault && !dbReaderUtility.isDeveloper; }
        }

        /// <summary>
        /// Each property looks its table up by name on every call and casts it. A name that differs
        /// from the one used in the constructor gives null.
        /// </summary>
        public AutoConnectionProfilesDataTable AutoConnectionProfiles { get { return (AutoConnectionProfilesDataTable)Tables["AutoConnectionProfiles"]; } }
        public AutoConnectionCategoriesDataTable AutoConnectionCategories { get { return (AutoConnectionCategoriesDataTable)Tables["AutoConnectionCategories"]; } }
        public AutoConnectionConfigDataTable AutoConnectionConfig { get { return (AutoConnectionConfigDataTable)Tables["AutoConnectionConfig"]; } }
        public AutoConnectionDataTable AutoConnectionCategoriesItems { get { return (AutoConnectionDataTable)Tables["AutoConnectionCategoriesItems"]; } }
        public AutoConnectionDataTable AutoConnectionCategoriesItemsDesc { get { return (AutoConnectionDataTable)Tables["AutoConnectionCategoriesItemsDesc"]; } }
        public AutoConnectionDataTable AutoConnectionGeomConditions { get { return (AutoConnectionDataTable)Tables["AutoConnectionGeomConditions"]; } }
        public AutoConnectionDataTable AutoConnectionInputObjectCondItems { get { return (AutoConnectionDataTable)Tables["AutoConnectionInputObjectCondItems"]; } }
        public AutoConnectionDataTable AutoConnectionInputObjectCondSet { get { return (AutoConnectionDataTable)Tables["AutoConnectionInputObjectCondSet"]; } }
        public AutoConnectionDataTable AutoConnectionInputObjects { get { return (AutoConnectionDataTable)Tables["AutoConnectionInputObjects"]; } }
        public AutoConnectionDataTable AutoConnectionInputSet { get { return (AutoConnectionDataTable)Tables["AutoConnectionInputSet"]; } }
        public AutoConnectionDataTable AutoConnectionModelRoles { get { return (AutoConnectionDataTable)Tables["AutoConnectionModelRoles"]; } }
        public AutoConnectionDataTable AutoConnectionModelRolesItems { get { return (AutoConnectionDataTable)Tables["AutoConnectionModelRolesItems"]; } }
        public AutoConnectionDataTable AutoConnectionObjectsOrderForJoints { get { return (AutoConnectionDataTable)Tables["AutoConnectionObjectsOrderForJoints"]; } }
        public AutoConnectionDataTable AutoConnectionRuleSettingsGeneral { get { return (AutoConnectionDataTable)Tables["AutoConnectionRuleSettingsGeneral"]; } }
        public AutoConnectionDataTable AutoConnectionRuleSettingsProfiles { get { return (AutoConnectionDataTable)Tables["AutoConnectionRuleSettingsProfiles"]; } }
        public AutoConnectionDataTable AutoConnectionRuleSettingsCategories { get { return (AutoConnectionDataTable)Tables["AutoConnectionRuleSettingsCategories"]; } }
        public AutoConnectionDataTable AutoConnectionRuleSettingsConfigurations { get { return (AutoConnectionDataTable)Tables["AutoConnectionRuleSettingsConfigurations"]; } }

        /// <summary>
        /// The parameter-set table of the rule (AutoConnectionParamSetItems_&lt;rule&gt;), added
        /// empty on first use.
        /// </summary>
        public AutoConnectionDataTable AutoConnectionParamSetItems(string ruleInternalName)
        {
            // For example, rule "R1" gives the table AutoConnectionParamSetItems_R1. Even a call
            // made only to read adds a new, empty table for a rule name not yet present.
            string name = "AutoConnectionParamSetItems_" + ruleInternalName;
            if (!Tables.Contains(name))
                Tables.Add(new AutoConnectionDataTable(name, "Key", "ConfigKey", "FilerVersion", "NameOnFiler$", "ParamType", "Value$", "Override"));
            return (AutoConnectionDataTable)Tables[name];
        }

        /// <summary>
        /// A table of the AutoConnection schema: INT columns, VARCHAR columns (names ending in '$'
        /// here), primary key Key, or Key and SubKey when the table has a SubKey.
        /// </summary>
        public class AutoConnectionDataTable : DataTable
        {
            /// <summary>
            /// Columns are created in parameter order, and that order is the one the Rows.Add calls
            /// in the typed tables must follow.
            /// </summary>
            public AutoConnectionDataTable(string tableName, params string[] columns) : base(tableName)
            {
                foreach (string column in columns)
                {
                    // TrimEnd removes every trailing '$', not just one.
                    if (column.EndsWith("$")) Columns.Add(column.TrimEnd('$'), typeof(string));
                    else Columns.Add(column, typeof(int));
                }
                // With a primary key set, Rows.Find works, and adding a row whose key already
                // exists throws a ConstraintException.
                PrimaryKey = Columns.Contains("SubKey") ? new[] { Columns["Key"], Columns["SubKey"] } : new[] { Columns["Key"] };
            }

            /// <summary>
            /// The next free Key: above the keys already in the developer's range (in the default
            /// database of a developer) or above the start value of new keys (elsewhere).
            /// </summary>
            public void getNextAvailableKey(out int newKey)
            {
                // A table that is not part of a dsAdvance always uses the ordinary range.
                dsAdvance owner = DataSet as dsAdvance;
                bool developerRange = owner != null && owner.m_dsn == eDSN.eConnDefault && dbReaderUtility.isDeveloper;
                int start = developerRange ? dbReaderUtility.RangeStart : dbReaderUtility.ODBCNewValueStart;
                int end = developerRange ? dbReaderUtility.RangeEnd : int.MaxValue;
                // The result is one more than the largest key found between start and end, or
                // start itself if there is none; gaps are never reused. For example, with start
                // 1000 and keys 5, 1003 and 1000 in any order, the key 5 is ignored and the result
                // is 1004.
                newKey = start;
                foreach (DataRow row in Rows)
                {
                    // Deleted rows keep their key until the deletion is written.
                    int key = (int)row["Key", row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Default];
                    if (key >= newKey && key <= end) newKey = key + 1;
                }
            }

            public DataRow FindByKey(int Key)
            {
                // For tables keyed on Key and SubKey, Find with one value throws an
                // ArgumentException. For a key with no row it returns null.
                return Rows.Find(Key);
            }
        }

        /// <summary>
        /// Overriding GetRowType and NewRowFromBuilder makes NewRow and Rows.Add create
        /// AutoConnectionProfilesRow objects. The casts in FindByKey and in the enumerator depend
        /// on that.
        /// </summary>
        public class AutoConnectionProfilesDataTable : AutoConnectionDataTable
        {
            public AutoConnectionProfilesDataTable() : base("AutoConnectionProfiles", "Key", "RunName$", "Owner$") { }

            protected override Type GetRowType() { return typeof(AutoConnectionProfilesRow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new AutoConnectionProfilesRow(builder); }

            /// <summary>
            /// The 'new' modifier only hides the base method. A call made through a reference of
            /// the base type returns the same row, typed as a plain DataRow.
            /// </summary>
            public new AutoConnectionProfilesRow FindByKey(int Key) { return (AutoConnectionProfilesRow)Rows.Find(Key); }

            public AutoConnectionProfilesRow AddAutoConnectionProfilesRow(int Key, string RunName, string Owner)
            {
                // Values are passed in column order: Key, RunName, Owner.
                return (AutoConnectionProfilesRow)Rows.Add(Key, RunName, Owner);
            }

            /// <summary>
            /// This lets foreach run over the table itself and get typed rows. Deleted rows are
            /// included too, and reading their fields throws.
            /// </summary>
            public IEnumerator<AutoConnectionProfilesRow> GetEnumerator()
            {
                foreach (AutoConnectionProfilesRow row in Rows) yield return row;
            }
        }

        public class AutoConnectionCategoriesDataTable : AutoConnectionDataTable
        {
            public AutoConnectionCategoriesDataTable() : base("AutoConnectionCategories", "Key", "RunName$", "Items", "Profile") { }

            protected override Type GetRowType() { return typeof(AutoConnectionCategoriesRow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new AutoConnectionCategoriesRow(builder); }

            public new AutoConnectionCategoriesRow FindByKey(int Key) { return (AutoConnectionCategoriesRow)Rows.Find(Key); }

            /// <summary>
            /// Values are passed in column order: Key, RunName, Items, Profile.
            /// </summary>
            public AutoConnectionCategoriesRow AddAutoConnectionCategoriesRow(int Key, string RunName, int Items, int Profile)
            {
                return (AutoConnectionCategoriesRow)Rows.Add(Key, RunName, Items, Profile);
            }

            public IEnumerator<AutoConnectionCategoriesRow> GetEnumerator()
            {
                foreach (AutoConnectionCategoriesRow row in Rows) yield return row;
            }
        }

        public class AutoConnectionConfigDataTable : AutoConnectionDataTable
        {
            /// <summary>
            /// Has no typed FindByKey, so lookups by key go through the base method and return a
            /// plain DataRow.
            /// </summary>
            public AutoConnectionConfigDataTable() : base("AutoConnectionConfig", "Key", "RunName$", "Category", "InputSet", "InputSetConds", "RuleInternalName$", "ObjectsOrderForJoints", "OwnerText$") { }

            protected override Type GetRowType() { return typeof(AutoConnectionConfigRow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new AutoConnectionConfigRow(builder); }
        }

        public class AutoConnectionProfilesRow : DataRow
        {
            internal AutoConnectionProfilesRow(DataRowBuilder rb) : base(rb) { }

            /// <summary>
            /// The int getters here and below cast directly, so reading a DBNull value throws an
            /// InvalidCastException. Key, being the primary key, cannot be null.
            /// </summary>
            public int Key { get { return (int)this["Key"]; } set { this["Key"] = value; } }

            /// <summary>
            /// Returns "" for a DBNull name, so callers always get a string.
            /// </summary>
            public string RunName { get { return this["RunName"] as string ?? ""; } set { this["RunName"] = value; } }
        }

        public class AutoConnectionCategoriesRow : DataRow
        {
            internal AutoConnectionCategoriesRow(DataRowBuilder rb) : base(rb) { }

            public int Key { get { return (int)this["Key"]; } set { this["Key"] = value; } }

            public string RunName { get { return this["RunName"] as string ?? ""; } set { this["RunName"] = value; } }

            public int Profile { get { return (int)this["Profile"]; } set { this["Profile"] = value; } }
        }

        public class AutoConnectionConfigRow : DataRow
        {
            internal AutoConnectionConfigRow(DataRowBuilder rb) : base(rb) { }

            /// <summary>
            /// Throws an InvalidCastException when Category is DBNull.
            /// </summary>
            public int Category { get { return (int)this["Category"]; } set { this["Category"] = value; } }

            public string RuleInternalName { get { return this["RuleInternalName"] as string ?? ""; } set { this["RuleInternalName"] = value; } }
        }
    }
}
