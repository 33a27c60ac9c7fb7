/*
 * Dialog that asks for the destination database and the name of a copy. check runs on every change
 * of either field. It enables OK only for a non-empty trimmed name that is not among the
 * destination's used names.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.RenreDex.DotNetRoots.DatabaseAccess;
using DSCROOTSCOMLib;

namespace Autodesk.RenreDex.AutoConnectionConfig
{
    /// <summary>
    /// Asks where a profile or category is copied to (user or project database) and under which
    /// name; OK is offered only for a name the destination does not have yet.
    /// </summary>
    public class Copy : Form
    {
        private Dictionary<int, string> m_usedNamesUser;
        private Dictionary<int, string> m_usedNamesProject;
        private ComboBox cmbDestination;
        private TextBox txtName;
        private Button btnOK;
        private Button btnCancel;

        public Copy(Dictionary<int, string> usedNamesUser, Dictionary<int, string> usedNamesProject, string name)
        {
            m_usedNamesUser = usedNamesUser;
            m_usedNamesProject = usedNamesProject;
            InitializeComponent();
            // Setting the name and then the index both run check, so OK starts in step with the
            // given name.
            txtName.Text = name;
            cmbDestination.SelectedIndex = 0;
        }

        /// <summary>
        /// eConnUser or eConnProject.
        /// </summary>
        public eDSN Destination
        {
            // Any index other than 1, including -1, gives eConnUser.
            get { return cmbDestination.SelectedIndex == 1 ? eDSN.eConnProject : eDSN.eConnUser; }
        }

        public string copyName
        {
            get { return txtName.Text.Trim(); }
        }

        /// <summary>
        /// Leaves the user database as the only destination (the drawing has no project database).
        /// </summary>
        public void disableProjectCombo()
        {
            // Index 0 is selected before index 1 is removed, so the selection never points at the
            // removed entry.
            cmbDestination.SelectedIndex = 0;
            cmbDestination.Items.RemoveAt(1);
        }

        private void InitializeComponent()
        {
            cmbDestination = new ComboBox();
            txtName = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            cmbDestination.Name = "cmbDestination";
            cmbDestination.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDestination.SetBounds(12, 12, 296, 21);
            cmbDestination.Items.Add(AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.TREE_VIEW_USER));
            cmbDestination.Items.Add(AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.TREE_VIEW_PROJECT));
            cmbDestination.SelectedIndexChanged += new EventHandler(check);
            txtName.Name = "txtName";
            txtName.SetBounds(12, 42, 296, 20);
            txtName.TextChanged += new EventHandler(check);
            btnOK.Name = "btnOK";
            btnOK.SetBounds(152, 74, 75, 23);
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Text = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.BUTTON_OK);
            btnCancel.Name = "btnCancel";
            btnCancel.SetBounds(233, 74, 75, 23);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Text = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.BUTTON_CANCEL);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(320, 109);
            Controls.AddRange(new Control[] { cmbDestination, txtName, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        private void check(object sender, EventArgs e)
        {
            Dictionary<int, string> usedNames = Destination == eDSN.eConnProject ? m_usedNamesProject : m_usedNamesUser;
            bool used = false;
            foreach (string name in usedNames.Values)
            {
                // Names match without regard to case: with "Frame" used, "frame" disables OK.
                if (string.Equals(name, copyName, StringComparison.OrdinalIgnoreCase)) used = true;
            }
            btnOK.Enabled = copyName.Length > 0 && !used;
        }
    }
}
