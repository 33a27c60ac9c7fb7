/*
 * Lists the auto-connection configurations of one category in a five-column detail list. setData
 * filters the configuration rows by category and turns each row's keys into run names through the
 * data set's lookup tables and dbReaderUtility. It also finds the matching rule-settings row to
 * show its parameter comment. The column-width properties read and set the list's columns by their
 * fixed position.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Autodesk.RenreDex.AutoConnectionConfig
{
    /// <summary>
    /// Shows the configurations of a category: input set, input conditions, rule, object order
    /// and the rule's default settings.
    /// </summary>
    public class Category : UserControl
    {
        private ListView listView;

        public Category()
        {
            listView = new ListView();
            listView.Dock = DockStyle.Fill;
            listView.View = View.Details;
            listView.FullRowSelect = true;
            listView.Columns.Add("InputSet", 120);
            listView.Columns.Add("InputSetConds", 120);
            listView.Columns.Add("RuleInternalName", 120);
            listView.Columns.Add("ObjectsOrderForJoints", 120);
            listView.Columns.Add("RuleParamKey", 120);
            Controls.Add(listView);
        }

        /// <summary>
        /// Indexes 0 to 4 follow the order in which the constructor adds the columns.
        /// </summary>
        public int InputSetColumnWidth { get { return listView.Columns[0].Width; } set { listView.Columns[0].Width = value; } }
        public int InputCondsColumnWidth { get { return listView.Columns[1].Width; } set { listView.Columns[1].Width = value; } }
        public int RuleColumnWidth { get { return listView.Columns[2].Width; } set { listView.Columns[2].Width = value; } }
        public int ObjectOrderColumnWidth { get { return listView.Columns[3].Width; } set { listView.Columns[3].Width = value; } }
        public int DefaultSettingsColumnWidth { get { return listView.Columns[4].Width; } set { listView.Columns[4].Width = value; } }

        public void setData(ref dsAdvance data, int categoryKey)
        {
            // BeginUpdate and EndUpdate keep the list from redrawing for each added item.
            listView.BeginUpdate();
            listView.Items.Clear();
            foreach (DataRow config in data.AutoConnectionConfig.Select("[Category] = " + categoryKey))
            {
                string rule = config["RuleInternalName"] as string ?? "";
                // The default settings are those of the same category, input set, conditions and rule.
                string defaults = "";
                // All rule-settings rows of the category are scanned again for each configuration.
                // A later match overwrites an earlier one, so the last matching row decides.
                foreach (DataRow settings in data.AutoConnectionRuleSettingsConfigurations.Select("[Category] = " + categoryKey))
                {
                    // Equals on the boxed values treats two DBNull as equal. A DBNull rule name in
                    // the settings row reads as null and never equals the rule, which is "" when
                    // the configuration has none.
                    if (settings["InputSet"].Equals(config["InputSet"]) && settings["InputSetConds"].Equals(config["InputSetConds"]) && rule == settings["RuleInternalName"] as string)
                        defaults = ruleComment(rule, settings["RuleParamKey"]);
                }
                listView.Items.Add(new ListViewItem(new string[] {
                    runName(data.AutoConnectionInputSet, config["InputSet"]),
                    runName(data.AutoConnectionInputObjectCondSet, config["InputSetConds"]),
                    dbReaderUtility.getJointRunName(rule),
                    runName(data.AutoConnectionObjectsOrderForJoints, config["ObjectsOrderForJoints"]),
                    defaults }));
            }
            listView.EndUpdate();
        }

        /// <summary>
        /// RunName of the row of the key, "" when there is none.
        /// </summary>
        internal static string runName(DataTable table, object key)
        {
            // Only an int key is looked up; DBNull or any other value gives "".
            DataRow row = key is int ? table.Rows.Find(key) : null;
            return row == null ? "" : row["RunName"] as string ?? "";
        }

        /// <summary>
        /// The rule's comment for a parameter key, else the key itself.
        /// </summary>
        internal static string ruleComment(string rule, object paramKey)
        {
            Dictionary<int, string> comments;
            dbReaderUtility.getRuleCommentList(rule, out comments);
            string comment;
            // A non-int key, or a key without a comment, falls back to ToString, which is "" for
            // DBNull.
            if (paramKey is int && comments.TryGetValue((int)paramKey, out comment)) return comment;
            return paramKey.ToString();
        }
    }
}
