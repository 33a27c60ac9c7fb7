// Stand-in for the reporting library DataDynamics.ActiveReports (commercial, not available): the
// document of a run report (its pages of rows), which the viewer shows and which is saved to and loaded
// from a report document file (.rdf; here an XML file of the pages, rows and cells).
using System.Collections.Generic;
using System.Xml;

namespace DataDynamics.ActiveReports
{
    public class Document
    {
        public List<Page> Pages = new List<Page>();

        public void Save(string file)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = (XmlElement)doc.AppendChild(doc.CreateElement("Document"));
            foreach (Page page in Pages)
            {
                XmlElement p = (XmlElement)root.AppendChild(doc.CreateElement("Page"));
                foreach (List<Cell> row in page.Rows)
                {
                    XmlElement r = (XmlElement)p.AppendChild(doc.CreateElement("Row"));
                    foreach (Cell cell in row)
                    {
                        XmlElement c = (XmlElement)r.AppendChild(doc.CreateElement("Cell"));
                        c.SetAttribute("Left", cell.Left.ToString());
                        c.SetAttribute("Width", cell.Width.ToString());
                        if (cell.AlignRight)
                            c.SetAttribute("Alignment", "Right");
                        if (cell.IsLine)
                            c.SetAttribute("Line", "1");
                        c.InnerText = cell.Text;
                    }
                }
            }
            doc.Save(file);
        }

        public void Load(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            Pages.Clear();
            foreach (XmlElement p in doc.SelectNodes("/Document/Page"))
            {
                Page page = new Page();
                foreach (XmlElement r in p.SelectNodes("Row"))
                {
                    List<Cell> row = new List<Cell>();
                    foreach (XmlElement c in r.SelectNodes("Cell"))
                        row.Add(new Cell { Left = int.Parse(c.GetAttribute("Left")), Width = int.Parse(c.GetAttribute("Width")), AlignRight = c.GetAttribute("Alignment") == "Right", IsLine = c.HasAttribute("Line"), Text = c.InnerText });
                    page.Rows.Add(row);
                }
                Pages.Add(page);
            }
        }
    }

    public partial class ActiveReport
    {
        /// <summary>
        /// The document of the run report (its pages).
        /// </summary>
        public Document Document
        {
            get { return new Document { Pages = Pages }; }
        }
    }
}
