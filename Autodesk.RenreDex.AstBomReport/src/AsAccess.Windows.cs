using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DataDynamics.ActiveReports;

namespace Autodesk.RenreDex.AstBomReport
{
    /// <summary>
    /// The windows of the BOM viewer: the report in the viewer, the template designer and the preview of
    /// a saved report document.
    /// </summary>
    public partial class AsAccess
    {
        // report format: show the BOM in the viewer
        const int SHOW_THE_BOM = 1001;

        // the template the designer works on (a copy once saved as one)
        private int m_designTemplateKey = -1;
        private eReportLocation m_designTemplateLocation;

        /// <summary>
        /// Opens the designer on the template. Returns 1 when the user asked for a preview: the report of
        /// the extract with the template as saved is shown (a report saved from it sets SavedFilePath), and
        /// the caller opens the designer again; returns 0 when the designer was closed.
        /// </summary>
        public int DesignBomAs(int templateKey, eReportLocation templateLocation, int extractKey, string modelFolder, string modelFile, ref int outputFormat)
        {
            SavedFilePath = "";
            if (m_designTemplateKey == -1)
            {
                m_designTemplateKey = templateKey;
                m_designTemplateLocation = templateLocation;
            }
            BomDbAccess.Init(Path.GetFullPath(Path.ChangeExtension(Path.Combine(modelFolder, modelFile), ".mdb")));

            using (frmTemplateDesigner designer = new frmTemplateDesigner(m_designTemplateKey, m_designTemplateLocation))
            {
                if (designer.ShowDialog() != DialogResult.OK)
                {
                    return 0;
                }
                m_designTemplateKey = designer.TemplateKey;
                m_designTemplateLocation = designer.TemplateLocation;
            }
            CreateBomAs(extractKey, m_designTemplateKey, m_designTemplateLocation, modelFolder, modelFile, ref outputFormat, "", 0, 0);
            return 1;
        }

        /// <summary>
        /// Shows a saved report document in the viewer; an empty or missing path shows an empty viewer.
        /// </summary>
        public void PreviewRdf(string fileName)
        {
            Document document = new Document();
            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {
                document.Load(fileName);
            }
            showViewer(document, fileName, null);
        }

        /// <summary>
        /// Shows the report in the viewer; SavedFilePath is the report document the user saved from it
        /// (the file dialog opens in the model folder).
        /// </summary>
        private void showReport(ActiveReport report, string modelFolder)
        {
            SavedFilePath = showViewer(report.Document, TemplateRunName, Path.GetFullPath(modelFolder));
        }

        /// <summary>
        /// The viewer window on the document, with a Save button when a folder to save in is given; returns
        /// the file last saved ("" when none). Silent runs and automatic tests show no window.
        /// </summary>
        private static string showViewer(Document document, string caption, string saveFolder)
        {
            string savedFile = "";
            if (BomUtils.RunSilent || BomUtils.AutomaticTests)
            {
                return savedFile;
            }
            using (Form form = new Form())
            {
                form.Text = caption;
                form.Size = new Size(800, 600);
                form.Controls.Add(new Viewer { Name = "viewer", Dock = DockStyle.Fill, Document = document });
                if (saveFolder != null)
                {
                    ToolStrip tools = new ToolStrip { Name = "tools" };
                    tools.Items.Add(new ToolStripButton("Save...", null, delegate
                    {
                        using (SaveFileDialog dialog = new SaveFileDialog { InitialDirectory = saveFolder, DefaultExt = ".rdf", Filter = "Report document (*.rdf)|*.rdf" })
                        {
                            if (dialog.ShowDialog(form) == DialogResult.OK)
                            {
                                document.Save(dialog.FileName);
                                savedFile = dialog.FileName;
                            }
                        }
                    }, "btnSave"));
                    form.Controls.Add(tools);
                }
                form.ShowDialog();
            }
            return savedFile;
        }
    }
}
