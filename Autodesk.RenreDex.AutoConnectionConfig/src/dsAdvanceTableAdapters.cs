/*
 * Moves AutoConnection tables between an ODBC database and DataTables. Each subclass only fixes
 * the name of its table. Connection must be set before Fill or Update. Fill runs SELECT * on that
 * table into the given DataTable. Update derives INSERT, UPDATE and DELETE commands from the same
 * query and writes the pending row changes. The parameter-set adapter loops these two steps over
 * the per-rule tables, reaching each through its own table name.
 */
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;

namespace Autodesk.RenreDex.AutoConnectionConfig.dsAdvanceTableAdapters
{
    /// <summary>
    /// Reads and writes one AutoConnection table of the database its Connection opens.
    /// </summary>
    public class AutoConnectionTableAdapter : Component
    {
        /// <summary>
        /// Placed inside square brackets in the generated SQL, so a name containing spaces still
        /// works.
        /// </summary>
        private readonly string m_tableName;

        protected AutoConnectionTableAdapter(string tableName)
        {
            m_tableName = tableName;
        }

        public OdbcConnection Connection { get; set; }

        /// <summary>
        /// Defaults to false. Fill then merges into the existing rows, and because the dsAdvance
        /// tables have primary keys, a fetched row replaces the values of the row with the same
        /// key.
        /// </summary>
        public bool ClearBeforeFill { get; set; }

        public virtual int Fill(DataTable dataTable)
        {
            return fill(dataTable, m_tableName);
        }

        public virtual int Update(DataTable dataTable)
        {
            return update(dataTable, m_tableName);
        }

        protected int fill(DataTable dataTable, string tableName)
        {
            if (ClearBeforeFill) dataTable.Clear();
            // Returns the number of rows fetched. The adapter opens the connection itself if it is
            // closed and closes it again afterwards.
            return new OdbcDataAdapter("SELECT * FROM [" + tableName + "]", Connection).Fill(dataTable);
        }

        /// <summary>
        /// Writes the deleted, changed and added rows (by primary key) and accepts them.
        /// </summary>
        protected int update(DataTable dataTable, string tableName)
        {
            OdbcDataAdapter adapter = new OdbcDataAdapter("SELECT * FROM [" + tableName + "]", Connection);
            // The builder takes the column and key information from the SELECT. A database table
            // without a primary key or unique column gets no update or delete commands, and Update
            // throws when such changes are pending.
            OdbcCommandBuilder builder = new OdbcCommandBuilder(adapter);
            // Brackets quote the table and column names in the generated commands.
            builder.QuotePrefix = "[";
            builder.QuoteSuffix = "]";
            // OverwriteChanges puts only the key in the WHERE clause, so the last writer wins and
            // values changed elsewhere do not raise a conflict.
            builder.ConflictOption = ConflictOption.OverwriteChanges;
            // Returns the number of rows written. A command that affects no row, for example
            // deleting a row that is already gone, throws a DBConcurrencyException.
            return adapter.Update(dataTable);
        }
    }

    /// <summary>
    /// The name given to base must match both the database table and the dsAdvance table that is
    /// filled from it.
    /// </summary>
    public class AutoConnectionProfilesTableAdapter : AutoConnectionTableAdapter { public AutoConnectionProfilesTableAdapter() : base("AutoConnectionProfiles") { } }
    public class AutoConnectionCategoriesTableAdapter : AutoConnectionTableAdapter { public AutoConnectionCategoriesTableAdapter() : base("AutoConnectionCategories") { } }
    public class AutoConnectionCategoriesItemsTableAdapter : AutoConnectionTableAdapter { public AutoConnectionCategoriesItemsTableAdapter() : base("AutoConnectionCategoriesItems") { } }
    public class AutoConnectionCategoriesItemsDescTableAdapter : AutoConnectionTableAdapter { public AutoConnectionCategoriesItemsDescTableAdapter() : base("AutoConnectionCategoriesItemsDesc") { } }
    public class AutoConnectionConfigTableAdapter : AutoConnectionTableAdapter { public AutoConnectionConfigTableAdapter() : base("AutoConnectionConfig") { } }
    public class AutoConnectionGeomConditionsTableAdapter : AutoConnectionTableAdapter { public AutoConnectionGeomConditionsTableAdapter() : base("AutoConnectionGeomConditions") { } }
    public class AutoConnectionInputObjectCondItemsTableAdapter : AutoConnectionTableAdapter { public AutoConnectionInputObjectCondItemsTableAdapter() : base("AutoConnectionInputObjectCondItems") { } }
    public class AutoConnectionInputObjectCondSetTableAdapter : AutoConnectionTableAdapter { public AutoConnectionInputObjectCondSetTableAdapter() : base("AutoConnectionInputObjectCondSet") { } }
    public class AutoConnectionInputObjectsTableAdapter : AutoConnectionTableAdapter { public AutoConnectionInputObjectsTableAdapter() : base("AutoConnectionInputObjects") { } }
    public class AutoConnectionInputSetTableAdapter : AutoConnectionTableAdapter { public AutoConnectionInputSetTableAdapter() : base("AutoConnectionInputSet") { } }
    public class AutoConnectionModelRolesTableAdapter : AutoConnectionTableAdapter { public AutoConnectionModelRolesTableAdapter() : base("AutoConnectionModelRoles") { } }
    public class AutoConnectionModelRolesItemsTableAdapter : AutoConnectionTableAdapter { public AutoConnectionModelRolesItemsTableAdapter() : base("AutoConnectionModelRolesItems") { } }
    public class AutoConnectionObjectsOrderForJointsTableAdapter : AutoConnectionTableAdapter { public AutoConnectionObjectsOrderForJointsTableAdapter() : base("AutoConnectionObjectsOrderForJoints") { } }
    public class AutoConnectionRuleSettingsGeneralTableAdapter : AutoConnectionTableAdapter { public AutoConnectionRuleSettingsGeneralTableAdapter() : base("AutoConnectionRuleSettingsGeneral") { } }
    public class AutoConnectionRuleSettingsProfilesTableAdapter : AutoConnectionTableAdapter { public AutoConnectionRuleSettingsProfilesTableAdapter() : base("AutoConnectionRuleSettingsProfiles") { } }
    public class AutoConnectionRuleSettingsCategoriesTableAdapter : AutoConnectionTableAdapter { public AutoConnectionRuleSettingsCategoriesTableAdapter() : base("AutoConnectionRuleSettingsCategories") { } }
    public class AutoConnectionRuleSettingsConfigurationsTableAdapter : AutoConnectionTableAdapter { public AutoConnectionRuleSettingsConfigurationsTableAdapter() : base("AutoConnectionRuleSettingsConfigurations") { } }

    /// <summary>
    /// The parameter-set tables, one per rule of the rules database (AutoConnectionParamSetItems_&lt;rule&gt;).
    /// </summary>
    public class AutoConnectionParamSetItemsTableAdapter : AutoConnectionTableAdapter
    {
        /// <summary>
        /// The inherited Fill and Update would use this bare name. The two methods below pass each
        /// table's own suffixed name to fill and update instead.
        /// </summary>
        public AutoConnectionParamSetItemsTableAdapter() : base("AutoConnectionParamSetItems") { }

        public void fillParamSetItemsTableArray(dsAdvance dataSet)
        {
            // Fills one table for each rule key in dbReaderUtility.Rules, creating the table empty
            // through AutoConnectionParamSetItems if it does not yet exist.
            foreach (string rule in dbReaderUtility.Rules.Keys)
            {
                DataTable table = dataSet.AutoConnectionParamSetItems(rule);
                fill(table, table.TableName);
            }
        }

        public void updateParamSetItemsTableArray(dsAdvance dataSet)
        {
            // Tables are chosen by name prefix, so every parameter table in the data set is
            // written, including one added empty on first use. Each is written to the database
            // table of the same name.
            foreach (DataTable table in dataSet.Tables)
            {
                if (table.TableName.StartsWith("AutoConnectionParamSetItems_"))
                    update(table, table.TableName);
            }
        }
    }
}
