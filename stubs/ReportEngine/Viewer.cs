// Stand-in for the reporting library DataDynamics.ActiveReports (commercial, not available): the viewer
// control, showing the pages of a report document as rows of fixed-width text, page after page.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DataDynamics.ActiveReports
{
    public class Viewer : UserControl
    {
        private readonly System.Windows.Forms.TextBox m_pages = new System.Windows.Forms.TextBox();
        private Document m_document = new Document();

        public Viewer()
        {
            m_pages.Name = "pages";
            m_pages.Multiline = true;
            m_pages.ReadOnly = true;
            m_pages.WordWrap = false;
            m_pages.ScrollBars = ScrollBars.Both;
            m_pages.Font = new Font(FontFamily.GenericMonospace, 9f);
            m_pages.BackColor = SystemColors.Window;
            m_pages.Dock = DockStyle.Fill;
            // no text selected when the viewer gets the focus
            m_pages.GotFocus += delegate { m_pages.Select(0, 0); };
            Controls.Add(m_pages);
        }

        /// <summary>
        /// The document shown; an empty document shows nothing.
        /// </summary>
        public Document Document
        {
            get { return m_document; }
            set
            {
                m_document = value;
                // pages one below the other, an empty row between two pages
                m_pages.Text = string.Join("\r\n\r\n", value.Pages.Select(p => string.Join("\r\n", p.Rows.Select(ActiveReport.RowText))));
            }
        }
    }
}
