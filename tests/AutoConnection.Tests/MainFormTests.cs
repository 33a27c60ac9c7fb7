/*
 * Exercises the connection-configuration form in-process. Each test opens MainForm, either
 * directly or through AutoConnectionConfigStart.RunDialog, and drives its tree view and tool-strip
 * items. A modal dialog blocks the click that opens it, so each one is answered by a timer that is
 * armed before that click. Results are checked by reopening the form to see what OK stored, and by
 * querying the database files directly over ODBC with the SQLite3 driver. Parallel runs are
 * disabled for the assembly, so the polling timers see only the current test's windows.
 */
using System;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AstSTEELAUTOMATIONLib;
using Autodesk.RenreDex.AutoConnectionConfig;
using Autodesk.RenreDex.DotNetRoots.DatabaseAccess;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AutoConnection.Tests
{
    /// <summary>
    /// Drives the connection-configuration dialog on the data of data/make.sh (default database:
    /// profile "Standard" key 1 with category "Beam to column" key 1, rule "End plate"; owner key
    /// USER is no developer). Modal dialogs are answered from a timer.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own randomly named
        /// folder for drawings, project databases and exports.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "acc-" + Guid.NewGuid().ToString("N"));

        public MainFormTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            // The project database path is static, so clearing it keeps a project database chosen
            // in one test from reaching the next.
            DataSources.ProjectDatabasePath = null;
            // The recursive delete also removes the project.mdb and export.mdb files that tests
            // create in the folder.
            Directory.Delete(m_dir, true);
        }

        private static string unique(string prefix)
        {
            // The user database persists between runs, so names get six hex digits of a new GUID
            // to avoid clashing with earlier leftovers, e.g. "P 3fa2c1".
            return prefix + " " + Guid.NewGuid().ToString("N").Substring(0, 6);
        }

        private static MainForm open(string dwg = "")
        {
            MainForm form = new MainForm();
            form.DwgFullPathName = dwg;
            // Show is not modal, so control returns to the test; DoEvents pumps the queued
            // messages once before the caller inspects controls.
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static T find<T>(Control parent, string name) where T : Control
        {
            // This searches every nested control and takes the first match, throwing
            // IndexOutOfRangeException when none has the name.
            return (T)parent.Controls.Find(name, true)[0];
        }

        private static ToolStripItem item(Form form, string name)
        {
            // Tool-strip items are not controls, so Controls.Find cannot reach them; they are
            // looked up by name among the items of "toolStrip1".
            return find<ToolStrip>(form, "toolStrip1").Items[name];
        }

        private static TreeNode node(TreeNodeCollection nodes, string text)
        {
            // This returns null when no direct child has the text, which tests use with
            // Assert.Null to show a profile is gone.
            return nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == text);
        }

        /// <summary>
        /// Runs answer on the first visible form of type T (and type name, when given) that opens
        /// next (checked every 50 ms), then closes it if the answer left it open.
        /// </summary>
        private static void whenOpen<T>(Action<T> answer, string typeName = null) where T : Form
        {
            // This is the Forms timer, so Tick runs on the UI thread and keeps firing inside a
            // modal dialog's message loop. That is what lets it answer a dialog while the test's
            // click is still blocked.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (typeName == null || f.GetType().Name == typeName));
                if (dialog == null) return;
                // Stopping before the answer runs means the timer acts on one dialog only. Until
                // such a form shows, it keeps ticking.
                timer.Stop();
                try { answer(dialog); }
                finally { if (dialog.Visible) dialog.Close(); }
            };
            timer.Start();
        }

        /// <summary>
        /// Answers the next name dialog with the name and OK.
        /// </summary>
        private static void answerName(string name)
        {
            // Both the new-item prompt and the rename prompt are RenameProfile forms, so this
            // serves both; it must be armed before the click that opens the dialog.
            whenOpen<RenameProfile>(d => { find<TextBox>(d, "txtName").Text = name; find<Button>(d, "btnOK").PerformClick(); });
        }

        /// <summary>
        /// Accepts the next file dialog (Mono's file dialog is a form whose accept button is Open/Save).
        /// </summary>
        private static void acceptFileDialog()
        {
            // Matching on the runtime type name finds the dialog without referencing its class.
            // Clicking AcceptButton confirms the file name the dialog starts with, which the
            // export test sets through the ExportPath or ImportPath setting.
            whenOpen<Form>(d => ((Button)d.AcceptButton).PerformClick(), "DialogForm");
        }

        private static PropertyInfo appSettingProperty(string name, out object settings)
        {
            // AppSettings is reached by reflection through its name in MainForm's assembly;
            // Default is a static property, so it is read with a null target.
            Type type = typeof(MainForm).Assembly.GetType("Autodesk.RenreDex.AutoConnectionConfig.AppSettings");
            settings = type.GetProperty("Default").GetValue(null);
            return type.GetProperty(name);
        }

        private static void setAppSetting(string name, object value)
        {
            appSettingProperty(name, out object settings).SetValue(settings, value);
        }

        private static object appSetting(string name)
        {
            return appSettingProperty(name, out object settings).GetValue(settings);
        }

        private static int count(string file, string sql, params object[] values)
        {
            // Opening the file through the SQLite3 ODBC driver checks what reached disk,
            // independent of the form's own state.
            using (OdbcConnection con = new OdbcConnection("Driver=SQLite3;Database=" + file))
            {
                con.Open();
                OdbcCommand command = new OdbcCommand(sql, con);
                foreach (object value in values)
                    command.Parameters.AddWithValue("?", value);
                // ExecuteScalar yields the first column of the first row, and Convert accepts
                // whatever integer type the driver returns.
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        [Fact]
        public void TreeShowsTheThreeDatabasesByDatabaseAndByObject()
        {
            // The form is modal under RunDialog, so only the timer callback can see it; values are
            // captured there and asserted after RunDialog returns.
            string[] branches = null, byDatabase = null, byObject = null;
            AutoConnectionConfigStart start = new AutoConnectionConfigStart();
            start.DwgFullPathName = Path.Combine(m_dir, "a.dwg");
            start.KernelEvent = new AstDotNetExchangeUtilities();
            whenOpen<MainForm>(form =>
            {
                TreeView tree = find<TreeView>(form, "treeView1");
                branches = tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                TreeNode category = node(node(tree.Nodes[0].Nodes, "Default").Nodes, "Standard").Nodes[0];
                // In the by-database view the category node has no children, hence the expected
                // "0".
                byDatabase = new[] { category.Text, category.Nodes.Count.ToString() };
                ((ToolStripButton)find<ToolStrip>(form, "toolStrip2").Items[1]).PerformClick();
                category = node(node(tree.Nodes[0].Nodes, "Default").Nodes, "Standard").Nodes[0];
                byObject = category.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                ((ToolStripButton)find<ToolStrip>(form, "toolStrip2").Items[0]).PerformClick();
                find<Button>(form, "btnCancel").PerformClick();
            });
            // RunDialog(0) blocks until the callback's Cancel closes the form.
            start.RunDialog(0);

            Assert.Equal(new[] { "Default", "User", "Project" }, branches);
            Assert.Equal(new[] { "Beam to column", "0" }, byDatabase);
            Assert.Equal(new[] { "End plate" }, byObject);
        }

        [Fact]
        public void NewRenameAndDeleteInTheUserDatabaseAreWrittenOnOk()
        {
            string first = unique("P"), second = unique("Q"), renamed = unique("R"), category = unique("C");
            bool usedNameRefused = false;
            // The private handler is called directly with a null sender. The selected node decides
            // what New creates: the User branch gives a profile, and a profile gives a category.
            MethodInfo onNew = typeof(MainForm).GetMethod("newStripButton_Click", BindingFlags.NonPublic | BindingFlags.Instance);
            using (MainForm form = open())
            {
                TreeView tree = find<TreeView>(form, "treeView1");
                // Under the root, Nodes[1] is the User branch, since the first test shows the
                // order Default, User, Project.
                TreeNode user = tree.Nodes[0].Nodes[1];
                tree.SelectedNode = user;
                answerName(first);
                // Each answerName is armed before its Invoke, because the handler shows the name
                // dialog modally and returns only after it closes.
                onNew.Invoke(form, new object[] { null, EventArgs.Empty });
                answerName(second);
                onNew.Invoke(form, new object[] { null, EventArgs.Empty });

                tree.SelectedNode = node(user.Nodes, first);
                answerName(category);
                onNew.Invoke(form, new object[] { null, EventArgs.Empty });

                // The selection is still first here, so Properties renames first. Typing second, a
                // name already in use, must leave OK disabled; then renamed is accepted. As a
                // result, after reopening, first is absent and renamed holds the category.
                whenOpen<RenameProfile>(d =>
                {
                    find<TextBox>(d, "txtName").Text = second;
                    usedNameRefused = !find<Button>(d, "btnOK").Enabled;
                    find<TextBox>(d, "txtName").Text = renamed;
                    find<Button>(d, "btnOK").PerformClick();
                });
                item(form, "propertiesStripButton").PerformClick();
                // OK stores the pending changes; the next open() shows them only if they were
                // written.
                find<Button>(form, "btnOK").PerformClick();
            }
            Assert.True(usedNameRefused);

            using (MainForm form = open())
            {
                TreeView tree = find<TreeView>(form, "treeView1");
                TreeNodeCollection profiles = tree.Nodes[0].Nodes[1].Nodes;
                Assert.Null(node(profiles, first));
                Assert.Equal(new[] { category }, node(profiles, renamed).Nodes.Cast<TreeNode>().Select(n => n.Text));
                tree.SelectedNode = node(profiles, renamed);
                item(form, "deleteStripButton").PerformClick();
                find<Button>(form, "btnOK").PerformClick();
            }

            using (MainForm form = open())
            {
                TreeNodeCollection profiles = find<TreeView>(form, "treeView1").Nodes[0].Nodes[1].Nodes;
                Assert.Null(node(profiles, renamed));
                Assert.NotNull(node(profiles, second));
            }
            string userDb = Path.Combine(Autodesk.RenreDex.DotNetRoots.AstRegistry.RenreDexDataPath, "Kernel", "Data", "AstorCurrentAddIn.mdb");
            // Deleting the profile must also remove its category row, so the user database file
            // holds no category with that name.
            Assert.Equal(0, count(userDb, "SELECT COUNT(*) FROM AutoConnectionCategories WHERE RunName = ?", category));
        }

        [Fact]
        public void CopyProfileToANewProjectDatabaseAndDeleteItThere()
        {
            // The expected project database sits beside the drawing with the drawing's base name,
            // so project.dwg leads to project.mdb.
            string dwg = Path.Combine(m_dir, "project.dwg"), project = Path.Combine(m_dir, "project.mdb");
            string name = unique("Copied");
            using (MainForm form = open(dwg))
            {
                TreeView tree = find<TreeView>(form, "treeView1");
                tree.SelectedNode = node(tree.Nodes[0].Nodes[0].Nodes, "Standard");
                whenOpen<Copy>(d =>
                {
                    // Index 1 of the destination list picks the project database; that file does
                    // not exist yet, and the copy creates it, as asserted below.
                    find<ComboBox>(d, "cmbDestination").SelectedIndex = 1;
                    find<TextBox>(d, "txtName").Text = name;
                    find<Button>(d, "btnOK").PerformClick();
                });
                item(form, "copyStripButton").PerformClick();
                Assert.True(File.Exists(project));
                find<Button>(form, "btnOK").PerformClick();
            }

            using (MainForm form = open(dwg))
            {
                // Nodes[2] under the root is the Project branch.
                TreeNodeCollection profiles = find<TreeView>(form, "treeView1").Nodes[0].Nodes[2].Nodes;
                Assert.Equal(new[] { "Beam to column" }, node(profiles, name).Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
            // The configuration came along with what it names, under new keys.
            string everything = "SELECT (SELECT COUNT(*) FROM AutoConnectionConfig c JOIN AutoConnectionInputSet s ON s.[Key] = c.InputSet JOIN AutoConnectionInputObjectCondItems i ON i.[Key] = c.InputSetConds JOIN AutoConnectionGeomConditions g ON g.[Key] = i.Condition WHERE c.[Key] >= 1000000) * 10"
                + " + (SELECT COUNT(*) FROM AutoConnectionRuleSettingsConfigurations r JOIN AutoConnectionParamSetItems_EndPlate p ON p.ConfigKey = r.RuleParamKey WHERE p.Value = '10')";
            // The join chain counts configuration rows with keys of at least 1000000 whose input
            // set, condition items and geometry conditions all exist in the project file; that
            // count is multiplied by 10. End-plate parameter rows with value '10' are then added,
            // so 11 means exactly one of each.
            Assert.Equal(11, count(project, everything));

            // Deleting it there takes along what only it used.
            using (MainForm form = open(dwg))
            {
                TreeView tree = find<TreeView>(form, "treeView1");
                tree.SelectedNode = node(tree.Nodes[0].Nodes[2].Nodes, name);
                item(form, "deleteStripButton").PerformClick();
                find<Button>(form, "btnOK").PerformClick();
            }
            // After the delete, the same sum plus the input-object and joint-order rows must be 0,
            // so none of these tables keeps a row in the project database.
            Assert.Equal(0, count(project, everything + " + (SELECT COUNT(*) FROM AutoConnectionInputObjects) + (SELECT COUNT(*) FROM AutoConnectionObjectsOrderForJoints)"));
        }

        [Fact]
        public void ExportToAFileAndImportItBack()
        {
            string file = Path.Combine(m_dir, "export.mdb");
            using (MainForm form = open())
            {
                TreeView tree = find<TreeView>(form, "treeView1");
                tree.SelectedNode = node(tree.Nodes[0].Nodes[0].Nodes, "Standard");
                // The path is set before the click so the file dialog starts on this file; the
                // dialog answer is armed before the export click.
                setAppSetting("ExportPath", file);
                acceptFileDialog();
                item(form, "exportStripButton").PerformClick();
                // The exported file must hold the Standard profile joined with exactly one
                // category.
                Assert.Equal(1, count(file, "SELECT COUNT(*) FROM AutoConnectionProfiles p JOIN AutoConnectionCategories c ON c.Profile = p.[Key] WHERE p.RunName = 'Standard'"));

                tree.SelectedNode = tree.Nodes[0].Nodes[1];
                // The user database keeps Standard copies from earlier runs, so the test counts
                // them first and expects exactly one more after the import.
                int before = tree.Nodes[0].Nodes[1].Nodes.Cast<TreeNode>().Count(n => n.Text == "Standard");
                setAppSetting("ImportPath", file);
                acceptFileDialog();
                item(form, "importStripButton").PerformClick();
                TreeNode[] imported = tree.Nodes[0].Nodes[1].Nodes.Cast<TreeNode>().Where(n => n.Text == "Standard").ToArray();
                Assert.Equal(before + 1, imported.Length);
                // This assumes the imported profile is the last Standard node under User.
                Assert.Equal("Beam to column", imported.Last().Nodes[0].Text);

                // OK after the import saves the settings, down to the window state.
                setAppSetting("dlgIsMaximized", true);
                find<Button>(form, "btnOK").PerformClick();
                Assert.Equal(false, appSetting("dlgIsMaximized"));
            }
        }

        [Fact]
        public void UseHandsTheDatabaseAndKeyToTheHost()
        {
            AutoConnectionConfigStart start = new AutoConnectionConfigStart();
            start.KernelEvent = new AstDotNetExchangeUtilities();
            whenOpen<MainForm>(form =>
            {
                TreeView tree = find<TreeView>(form, "treeView1");
                TreeNode profile = node(tree.Nodes[0].Nodes[0].Nodes, "Standard");
                tree.SelectedNode = profile;
                find<Button>(form, "btnUse").PerformClick();
                tree.SelectedNode = profile.Nodes[0];
                find<Button>(form, "btnUse").PerformClick();
                find<Button>(form, "btnCancel").PerformClick();
            });
            start.RunDialog(0);

            // The recording exchange object lists the host calls in order: the profile first, then
            // its category, each with database 0 and key 1.
            Assert.Equal(new[] { "OnUseProfile 0 1", "OnUseCategory 0 1" }, start.KernelEvent.Calls);
        }

        [Fact]
        public void DefaultDatabaseIsReadOnlyForNonDevelopers()
        {
            using (MainForm form = open())
            {
                TreeView tree = find<TreeView>(form, "treeView1");
                tree.SelectedNode = node(tree.Nodes[0].Nodes[0].Nodes, "Standard");
                // With the Default database, properties, delete and import stay disabled, while
                // copy and export remain available.
                Assert.False(item(form, "propertiesStripButton").Enabled);
                Assert.False(item(form, "deleteStripButton").Enabled);
                Assert.False(item(form, "importStripButton").Enabled);
                Assert.True(item(form, "copyStripButton").Enabled);
                Assert.True(item(form, "exportStripButton").Enabled);

                // Selecting the User branch, which is writable, enables import.
                tree.SelectedNode = tree.Nodes[0].Nodes[1];
                Assert.True(item(form, "importStripButton").Enabled);
            }
        }
    }
}
