/*
 * Shows a small fixed dialog with a name box and OK and Cancel buttons. The constructor fills in
 * the current name of the key and runs the name check once. Every edit repeats the check, which
 * enables OK only for a non-blank trimmed name that no other key uses. After OK, the caller reads
 * ProfileName.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.RenreDex.DotNetRoots.DatabaseAccess;

namespace Autodesk.RenreDex.AutoConnectionConfig
{
    /// <summary>
    /// Asks for the name of a new or renamed profile or category; OK is offered only for a name
    /// that no other row of the table has.
    /// </summary>
    public class RenameProfile : Form
    {
        private Dictionary<int, string> m_usedNames;
        private int m_key;
        private TextBox txtName;
        private Button btnOK;
        private Button btnCancel;

        /// <param name="usedNames">Names of the table by key.</param>
        /// <param name="key">Key of the renamed row, -1 for a new one.</param>
        public RenameProfile(Dictionary<int, string> usedNames, int key)
        {
            m_usedNames = usedNames;
            m_key = key;
            InitializeComponent();
            string name;
            // When the key is not in the dictionary, for example -1 for a new row, the box stays
            // empty.
            if (usedNames.TryGetValue(key, out name)) txtName.Text = name;
            // Setting Text only raises TextChanged when the text actually changes. This explicit
            // call also sets OK correctly for an empty box, and it must come after
            // InitializeComponent has created btnOK.
            txtName_TextChanged(this, EventArgs.Empty);
        }

        public string ProfileName
        {
            get { return txtName.Text.Trim(); }
        }

        private void InitializeComponent()
        {
            txtName = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            txtName.Name = "txtName";
            txtName.SetBounds(12, 12, 296, 20);
            txtName.TextChanged += new EventHandler(txtName_TextChanged);
            btnOK.Name = "btnOK";
            btnOK.SetBounds(152, 44, 75, 23);
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Text = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.BUTTON_OK);
            btnCancel.Name = "btnCancel";
            btnCancel.SetBounds(233, 44, 75, 23);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Text = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.BUTTON_CANCEL);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(320, 79);
            Controls.AddRange(new Control[] { txtName, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.MENU_PROPERTIES);
            ResumeLayout(false);
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            bool used = false;
            foreach (KeyValuePair<int, string> pair in m_usedNames)
            {
                // The row's own key is skipped, so keeping the current name or only changing its
                // case is allowed. The check ignores case and uses the trimmed text, so " beam "
                // clashes with "Beam".
                if (pair.Key != m_key && string.Equals(pair.Value, ProfileName, StringComparison.OrdinalIgnoreCase)) used = true;
            }
            // A name of only spaces trims to length 0 and leaves OK disabled.
            btnOK.Enabled = ProfileName.Length > 0 && !used;
        }
    }
}
