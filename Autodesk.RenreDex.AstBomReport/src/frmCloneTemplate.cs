/*
 * Dialog that asks for the name of a cloned template and where to store it: user, project or
 * advance location. The caller passes a starting name and whether the advance location is allowed.
 * On Load the advance and project choices are enabled from that flag and from project database
 * availability. OK closes with DialogResult.OK only when the name is free at the chosen location,
 * after which the caller reads getTemplateName and getDestinationDSN.
 */
using System;
using System.Windows.Forms;
using Autodesk.RenreDex.DotNetRoots.DatabaseAccess;


namespace Autodesk.RenreDex.AstBomReport
{
    public class frmCloneTemplate : Form
    {
        String m_strTemplateName;
        bool m_bAdvance;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label lblSource;
        private System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.RadioButton radioUser;
        private System.Windows.Forms.RadioButton radioProject;
        private System.Windows.Forms.RadioButton radioAdvance;

        public String getTemplateName()
        {
            return m_strTemplateName;
        }

        public frmCloneTemplate(String strTemplateName,bool bAdvance)
        {
            InitializeComponent();
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            m_strTemplateName = strTemplateName;
            this.txtValue.Text = m_strTemplateName;
            m_bAdvance = bAdvance;
            LocalizeGui();
        }

        private void LocalizeGui() 
        {
            // Texts come from string ids 27000 to 27006. Running this after InitializeComponent
            // makes these texts replace the ones applied from resources.
            this.Text = AstCrtlDb.Instance.readGUI_PRP(27000);
            this.lblSource.Text = AstCrtlDb.Instance.readGUI_PRP(27001);
            this.radioAdvance.Text = AstCrtlDb.Instance.readGUI_PRP(27002);
            this.radioUser.Text = AstCrtlDb.Instance.readGUI_PRP(27003);
            this.radioProject.Text = AstCrtlDb.Instance.readGUI_PRP(27004);
            this.btnOk.Text = AstCrtlDb.Instance.readGUI_PRP(27005);
            this.btnCancel.Text = AstCrtlDb.Instance.readGUI_PRP(27006);
        }

        /// <summary>
        /// kAdvance is returned only when neither User nor Project is checked. If both were
        /// checked, Project would win because it is tested last.
        /// </summary>
        public eReportLocation getDestinationDSN()
        {
            eReportLocation ret = eReportLocation.kAdvance;

            if (radioUser.Checked == true)
            {
                ret = eReportLocation.kUser;
            }

            if (radioProject.Checked == true)
            {
                ret = eReportLocation.kProject;
            }

            return ret;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.m_strTemplateName = txtValue.Text;

            // The check uses the trimmed name, and -1 means no template has it at that location.
            int nIndex = BomDbAccess.templateNameExists(getDestinationDSN(), m_strTemplateName.Trim());

            if (nIndex != -1)
            {
                MessageBox.Show("Template name already in use. Please select another name", "Warning");
                // Returning here leaves the dialog open, so the user can enter another name.
                return;
            }

            // The name is trimmed only after the check passes, so getTemplateName returns the
            // trimmed form.
            m_strTemplateName = m_strTemplateName.Trim();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void frmCloneTemplate_Load(object sender, EventArgs e)
        {
            if (m_bAdvance)
            {
               radioAdvance.Enabled = true;
            }
            else
            {
                radioAdvance.Enabled = false;
            }




            if (BomDbAccess.IsProjectDbAvailable)
            {
                radioProject.Enabled = true;
            }
            else
            {
               radioProject.Enabled = false;
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// radioUser starts checked, so User is the default destination. btnCancel is the
        /// CancelButton with DialogResult.Cancel, so Esc closes the dialog with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCloneTemplate));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblSource = new System.Windows.Forms.Label();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.radioUser = new System.Windows.Forms.RadioButton();
            this.radioProject = new System.Windows.Forms.RadioButton();
            this.radioAdvance = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblSource
            // 
            resources.ApplyResources(this.lblSource, "lblSource");
            this.lblSource.Name = "lblSource";
            // 
            // txtValue
            // 
            resources.ApplyResources(this.txtValue, "txtValue");
            this.txtValue.Name = "txtValue";
            // 
            // radioUser
            // 
            resources.ApplyResources(this.radioUser, "radioUser");
            this.radioUser.Checked = true;
            this.radioUser.Name = "radioUser";
            this.radioUser.TabStop = true;
            this.radioUser.UseVisualStyleBackColor = true;
            // 
            // radioProject
            // 
            resources.ApplyResources(this.radioProject, "radioProject");
            this.radioProject.Name = "radioProject";
            this.radioProject.UseVisualStyleBackColor = true;
            // 
            // radioAdvance
            // 
            resources.ApplyResources(this.radioAdvance, "radioAdvance");
            this.radioAdvance.Name = "radioAdvance";
            this.radioAdvance.UseVisualStyleBackColor = true;
            // 
            // frmCloneTemplate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.radioAdvance);
            this.Controls.Add(this.radioProject);
            this.Controls.Add(this.radioUser);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmCloneTemplate";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmCloneTemplate_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
