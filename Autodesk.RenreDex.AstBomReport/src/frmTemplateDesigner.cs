/*
 * Lets the user edit a report template stored as XML. The constructor loads the template and its
 * properties through BomDbAccess, then splits the root's child elements into three text tabs by
 * element name. Any edit marks the form as changed. Saving parses each tab back, replaces that
 * part's elements in the in-memory document and writes the whole document. Preview saves first
 * when there are edits, then closes with OK. Elements whose names match no tab stay in the
 * document and are saved as they are.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Autodesk.RenreDex.AstBomReport
{
    /// <summary>
    /// The template designer: the template's layout, units and sortings as editable XML. Save writes the
    /// template back, Save as writes a copy under the name and location chosen in frmCloneTemplate (the
    /// designer then works on the copy), Preview saves pending changes and closes with OK.
    /// </summary>
    public class frmTemplateDesigner : Form
    {
        /// <summary>
        /// The whole template; the tabs only show copies of its parts as text, and apply writes
        /// them back here before each save.
        /// </summary>
        private XmlDocument m_template = new XmlDocument();
        private string m_runName, m_examplePicture, m_helpText;
        private int m_reportTypeKey, m_availableInQDM;
        /// <summary>
        /// Set by any text edit and cleared by a successful save; Preview saves only when it is
        /// set.
        /// </summary>
        private bool m_changed;
        private System.Windows.Forms.TextBox txtLayout, txtUnits, txtSorting;

        public int TemplateKey { get; private set; }
        public eReportLocation TemplateLocation { get; private set; }

        public frmTemplateDesigner(int templateKey, eReportLocation templateLocation)
        {
            TemplateKey = templateKey;
            TemplateLocation = templateLocation;
            string xml;
            int category;
            BomDbAccess.loadTemplate(templateLocation, templateKey, out m_runName, out m_reportTypeKey, out xml, out category,
                                     out m_availableInQDM, out m_examplePicture, out m_helpText);
            m_template.LoadXml(xml);

            Text = m_runName;
            Size = new Size(800, 600);
            TabControl tabs = new TabControl { Name = "tabs", Dock = DockStyle.Fill };
            txtLayout = addPage(tabs, "Layout", isLayout);
            txtUnits = addPage(tabs, "Units", isUnit);
            txtSorting = addPage(tabs, "Sorting", isSorting);
            ToolStrip tools = new ToolStrip { Name = "tools" };
            tools.Items.Add(new ToolStripButton("Save", null, delegate { save(TemplateLocation, m_runName, TemplateKey); }, "btnSave"));
            tools.Items.Add(new ToolStripButton("Save as...", null, btnSaveAs_Click, "btnSaveAs"));
            tools.Items.Add(new ToolStripButton("Preview", null, btnPreview_Click, "btnPreview"));
            Controls.Add(tabs);
            Controls.Add(tools);
        }

        private static bool isLayout(string name) { return name == "Layout"; }
        private static bool isUnit(string name) { return name.StartsWith("Unit"); }
        private static bool isSorting(string name) { return name == "Sorting" || name == "MPSorting"; }

        /// <summary>
        /// A tab with the template's elements of one part, indented, one below the other.
        /// </summary>
        private System.Windows.Forms.TextBox addPage(TabControl tabs, string title, Predicate<string> part)
        {
            StringWriter text = new StringWriter();
            // Fragment conformance lets several top-level elements go to one writer without a
            // declaration, so the text can later be wrapped in one element and parsed.
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment, NewLineChars = "\r\n" };
            using (XmlWriter writer = XmlWriter.Create(text, settings))
            {
                foreach (XmlNode node in elements(part))
                {
                    node.WriteTo(writer);
                }
            }
            System.Windows.Forms.TextBox box = new System.Windows.Forms.TextBox { Name = "txt" + title, Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false,
                                                                                  Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9f), Text = text.ToString() };
            // Attached after Text is set in the initializer, so filling the box does not mark the
            // form as changed.
            box.TextChanged += delegate { m_changed = true; };
            TabPage page = new TabPage(title);
            page.Controls.Add(box);
            tabs.TabPages.Add(page);
            return box;
        }

        private List<XmlNode> elements(Predicate<string> part)
        {
            List<XmlNode> nodes = new List<XmlNode>();
            // Only direct element children of the root are taken, so comments and whitespace never
            // reach a tab. The list is a copy, which lets apply remove the nodes it returns.
            foreach (XmlNode node in m_template.DocumentElement.ChildNodes)
            {
                if (node is XmlElement && part(node.Name))
                {
                    nodes.Add(node);
                }
            }
            return nodes;
        }

        /// <summary>
        /// Replaces the template's elements of one part by those of the text.
        /// </summary>
        private void apply(System.Windows.Forms.TextBox box, Predicate<string> part)
        {
            XmlDocument edited = new XmlDocument();
            // Wrapping lets the text hold several top-level elements, and an empty text gives an
            // empty Part, which removes all of the part's elements. Malformed text throws
            // XmlException before anything is removed.
            edited.LoadXml("<Part>" + box.Text + "</Part>");
            foreach (XmlNode node in elements(part))
            {
                m_template.DocumentElement.RemoveChild(node);
            }
            foreach (XmlNode node in edited.DocumentElement.ChildNodes)
            {
                if (node is XmlElement)
                {
                    // ImportNode copies the node into m_template because nodes of another document
                    // cannot be appended; the new elements go to the end of the root.
                    m_template.DocumentElement.AppendChild(m_template.ImportNode(node, true));
                }
            }
        }

        /// <summary>
        /// Saves the edited template under the key (-1: a new template) in the location; false when the
        /// text is no XML or the template could not be saved.
        /// </summary>
        private bool save(eReportLocation location, string runName, int key)
        {
            try
            {
                // Parts are applied in this order, and a part already applied stays changed in
                // m_template when a later one throws.
                apply(txtLayout, isLayout);
                apply(txtUnits, isUnit);
                apply(txtSorting, isSorting);
            }
            catch (XmlException e)
            {
                MessageBox.Show(e.Message, Text);
                return false;
            }
            int savedKey = BomDbAccess.SaveTemplate(location, m_template.OuterXml, m_reportTypeKey, runName, key, m_availableInQDM, m_examplePicture, m_helpText);
            if (savedKey == -1)
            {
                return false;
            }
            // From here the designer works on the saved template; after Save as that is the new
            // copy, with its new key, location and name.
            TemplateKey = savedKey;
            TemplateLocation = location;
            m_runName = runName;
            Text = runName;
            m_changed = false;
            return true;
        }

        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            using (frmCloneTemplate clone = new frmCloneTemplate(m_runName, BomDbAccess.DSCMode))
            {
                if (clone.ShowDialog(this) == DialogResult.OK)
                {
                    // Key -1 makes SaveTemplate create a new template in the chosen destination.
                    save(clone.getDestinationDSN(), clone.getTemplateName(), -1);
                }
            }
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            // Unchanged text closes without saving. Otherwise the form closes only when the save
            // succeeds, so a parse or save failure keeps it open.
            if (!m_changed || save(TemplateLocation, m_runName, TemplateKey))
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
