/*
 * Displays the rule settings stored for a profile, a category or a configuration as rows of a
 * four-column details list. The host can set the column widths through the four width properties
 * and refills the list with setData. setData selects rows from one of three rule-settings tables
 * of the given data set by key, and can keep only one rule. It turns stored keys into display
 * texts through the Category and dbReaderUtility helpers.
 */
using System.Data;
using System.Windows.Forms;

namespace Autodesk.RenreDex.AutoConnectionConfig
{
    /// <summary>
    /// Shows the rules' default settings of a profile, a category or one rule of a category.
    /// </summary>
    public class JointsDefaultSettings : UserControl
    {
        /// <summary>
        /// Created and docked in the constructor, so the width properties can be used as soon as
        /// the control exists.
        /// </summary>
        private ListView listView;

        public JointsDefaultSettings()
        {
            listView = new ListView();
            listView.Dock = DockStyle.Fill;
            listView.View = View.Details;
            listView.FullRowSelect = true;
            listView.Columns.Add("InputSet", 120);
            listView.Columns.Add("InputSetConds", 120);
            listView.Columns.Add("RuleInternalName", 120);
            listView.Columns.Add("RuleParamKey", 120);
            Controls.Add(listView);
        }

        /// <summary>
        /// The width properties index the columns by position: 0 InputSet, 1 InputSetConds, 2
        /// RuleInternalName, 3 RuleParamKey, in the order the constructor adds them.
        /// </summary>
        public int InputSetColumnWidth { get { return listView.Columns[0].Width; } set { listView.Columns[0].Width = value; } }
        public int InputCondsColumnWidth { get { return listView.Columns[1].Width; } set { listView.Columns[1].Width = value; } }
        public int RuleColumnWidth { get { return listView.Columns[2].Width; } set { listView.Columns[2].Width = value; } }
        public int DefaultSettingsColumnWidth { get { return listView.Columns[3].Width; } set { listView.Columns[3].Width = value; } }

        /// <param name="key">Profile key (kProfile) or category key (kCategory, kConfiguration).</param>
        /// <param name="ruleInternalName">The rule, at kConfiguration.</param>
        public void setData(ref dsAdvance data, int key, eTreeLevel level, string ruleInternalName = null)
        {
            // Starts empty, so for any level other than the three handled below the list is still
            // cleared and shows nothing.
            DataRow[] rows = new DataRow[0];
            // kCategory and kConfiguration both filter on the Category column with the same key.
            // For a configuration, the rule filter below then narrows the rows to one rule.
            if (level == eTreeLevel.kProfile)
                rows = data.AutoConnectionRuleSettingsProfiles.Select("[Profile] = " + key);
            else if (level == eTreeLevel.kCategory)
                rows = data.AutoConnectionRuleSettingsCategories.Select("[Category] = " + key);
            else if (level == eTreeLevel.kConfiguration)
                rows = data.AutoConnectionRuleSettingsConfigurations.Select("[Category] = " + key);

            // BeginUpdate and EndUpdate keep the list from repainting once per added item while it
            // is being refilled.
            listView.BeginUpdate();
            listView.Items.Clear();
            foreach (DataRow row in rows)
            {
                // A DBNull or missing rule name becomes "", so the comparison and the name lookup
                // below always get a string.
                string rule = row["RuleInternalName"] as string ?? "";
                // With no rule given, every selected row is shown.
                if (ruleInternalName != null && rule != ruleInternalName) continue;
                // Of the three tables, only the configurations table has InputSet and
                // InputSetConds columns. Profile and category rows therefore show empty texts in
                // the first two columns.
                bool withInput = row.Table.Columns.Contains("InputSet");
                listView.Items.Add(new ListViewItem(new string[] {
                    withInput ? Category.runName(data.AutoConnectionInputSet, row["InputSet"]) : "",
                    withInput ? Category.runName(data.AutoConnectionInputObjectCondSet, row["InputSetConds"]) : "",
                    dbReaderUtility.getJointRunName(rule),
                    Category.ruleComment(rule, row["RuleParamKey"]) }));
            }
            listView.EndUpdate();
        }
    }
}
