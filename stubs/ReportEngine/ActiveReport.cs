// Stand-in for the reporting library DataDynamics.ActiveReports (commercial, not available): a report
// made from the plain layout a template carries (<Layout RecordsetPattern=".." PageRows=".."> with
// <Section Type=".." [DataField=".."]> holding <TextBox>, <Label> and <Line> controls), bound to the XML
// data source and cut into pages of text rows. The exports write those pages.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.XPath;

namespace DataDynamics.ActiveReports
{
    public enum SectionType { ReportHeader, PageHeader, GroupHeader, Detail, GroupFooter, PageFooter, ReportFooter }

    public class Section
    {
        public SectionType Type;
        /// <summary>Group key of a GroupHeader: a new group starts where its value changes.</summary>
        public string DataField = "";
        public List<ARControl> Controls = new List<ARControl>();
    }

    /// <summary>
    /// A piece of a printed row: text (or a line) at character column Left over Width columns.
    /// </summary>
    public class Cell
    {
        public int Left;
        public int Width;
        public bool AlignRight;
        public bool IsLine;
        public string Text = "";
        internal TextBox PageField;
    }

    public class Page
    {
        public List<List<Cell>> Rows = new List<List<Cell>>();
    }

    public partial class ActiveReport
    {
        public string RecordsetPattern = "//item";
        public int PageRows = 60;
        public List<Section> Sections = new List<Section>();
        public List<Page> Pages = new List<Page>();

        /// <summary>
        /// Reads the layout element of a template.
        /// </summary>
        public ActiveReport(XmlNode layout)
        {
            // The library builds a report from a parameterless constructor plus LoadLayout. Here
            // the layout element comes in as an argument, and only Section children are read.
            // Within a section, TextBox, Label and Line controls are kept and any other child node
            // is skipped.
            XmlElement root = (XmlElement)layout;
            if (root.HasAttribute("RecordsetPattern"))
                RecordsetPattern = root.GetAttribute("RecordsetPattern");
            if (root.HasAttribute("PageRows"))
                PageRows = int.Parse(root.GetAttribute("PageRows"), CultureInfo.InvariantCulture);
            foreach (XmlElement s in root.SelectNodes("Section"))
            {
                Section section = new Section();
                section.Type = (SectionType)Enum.Parse(typeof(SectionType), s.GetAttribute("Type"));
                section.DataField = s.GetAttribute("DataField");
                foreach (XmlNode c in s.ChildNodes)
                {
                    ARControl control = c.Name == "TextBox" ? new TextBox() : c.Name == "Label" ? new Label() : c.Name == "Line" ? (ARControl)new Line() : null;
                    if (control == null)
                        continue;
                    control.Read((XmlElement)c);
                    section.Controls.Add(control);
                }
                Sections.Add(section);
            }
        }

        /// <summary>
        /// Binds the data source file and makes the pages.
        /// </summary>
        public void Run(string dataSourceFile)
        {
            // The library's Run takes no file and gets its data through the DataSource property.
            // This stub loads the XML file itself and treats each node selected by
            // RecordsetPattern as one record.
            XmlDocument doc = new XmlDocument();
            doc.Load(dataSourceFile);
            List<XmlNode> records = new List<XmlNode>();
            foreach (XmlNode n in doc.SelectNodes(RecordsetPattern))
                records.Add(n);

            List<Section> groups = Sections.FindAll(s => s.Type == SectionType.GroupHeader);
            List<Section> groupFooters = Sections.FindAll(s => s.Type == SectionType.GroupFooter);
            // body rows with the record each is bound to
            List<KeyValuePair<List<Cell>, XmlNode>> body = new List<KeyValuePair<List<Cell>, XmlNode>>();
            XmlNode first = records.Count > 0 ? records[0] : doc.DocumentElement;
            addRows(body, SectionType.ReportHeader, first);
            int reportHeaderRows = body.Count;
            string[] keys = null;
            XmlNode previous = null;
            foreach (XmlNode record in records)
            {
                string[] newKeys = groups.ConvertAll(g => value(record, g.DataField)).ToArray();
                int changed = keys == null ? 0 : firstDifference(keys, newKeys);
                if (changed >= 0)
                {
                    if (previous != null)
                        for (int i = groupFooters.Count - 1; i >= changed; i--)
                            addRows(body, groupFooters[i], previous);
                    for (int i = changed; i < groups.Count; i++)
                        addRows(body, groups[i], record);
                }
                addRows(body, SectionType.Detail, record);
                keys = newKeys;
                previous = record;
            }
            if (previous != null)
                for (int i = groupFooters.Count - 1; i >= 0; i--)
                    addRows(body, groupFooters[i], previous);
            addRows(body, SectionType.ReportFooter, previous ?? first);

            List<KeyValuePair<List<Cell>, XmlNode>> frame = new List<KeyValuePair<List<Cell>, XmlNode>>();
            addRows(frame, SectionType.PageHeader, first);
            addRows(frame, SectionType.PageFooter, first);
            // Pages are cut by counting text rows, not by measured height as in the library. With
            // PageRows 60 and one row each of page header and footer, every page holds 58 body
            // rows. One page is made even when there is no body row.
            int perPage = Math.Max(1, PageRows - frame.Count);
            Pages.Clear();
            for (int start = 0; start == 0 || start < body.Count; start += perPage)
            {
                Page page = new Page();
                XmlNode pageRecord = start < body.Count ? body[start].Value : first;
                List<KeyValuePair<List<Cell>, XmlNode>> rows = body.GetRange(start, Math.Min(perPage, body.Count - start));
                // the report header comes before the page header on the first page
                int headerAt = start == 0 ? Math.Min(reportHeaderRows, rows.Count) : 0;
                addRows(rows, SectionType.PageHeader, pageRecord, headerAt);
                addRows(rows, SectionType.PageFooter, pageRecord);
                page.Rows.AddRange(rows.Select(r => r.Key));
                Pages.Add(page);
            }
            for (int p = 0; p < Pages.Count; p++)
                foreach (List<Cell> row in Pages[p].Rows)
                    foreach (Cell cell in row)
                        if (cell.PageField != null)
                            cell.Text = format(cell.PageField, (cell.PageField.SummaryRunning == SummaryRunning.All ? p + 1 : Pages.Count).ToString(CultureInfo.InvariantCulture));
        }

        private static int firstDifference(string[] a, string[] b)
        {
            for (int i = 0; i < a.Length; i++)
                if (a[i] != b[i])
                    return i;
            return -1;
        }

        private void addRows(List<KeyValuePair<List<Cell>, XmlNode>> rows, SectionType type, XmlNode record, int at = -1)
        {
            foreach (Section s in Sections)
                if (s.Type == type)
                    foreach (List<Cell> row in bind(s, record))
                        rows.Insert(at < 0 ? rows.Count : at++, new KeyValuePair<List<Cell>, XmlNode>(row, record));
        }

        private void addRows(List<KeyValuePair<List<Cell>, XmlNode>> rows, Section section, XmlNode record)
        {
            foreach (List<Cell> row in bind(section, record))
                rows.Add(new KeyValuePair<List<Cell>, XmlNode>(row, record));
        }

        /// <summary>
        /// The section's rows (one per Top value up to the largest) with the values of the record.
        /// </summary>
        private static List<List<Cell>> bind(Section section, XmlNode record)
        {
            List<List<Cell>> rows = new List<List<Cell>>();
            foreach (ARControl c in section.Controls)
            {
                while (rows.Count <= c.Top)
                    rows.Add(new List<Cell>());
                Cell cell = new Cell { Left = c.Left, Width = c.Width, AlignRight = c.AlignRight, IsLine = c is Line };
                TextBox tb = c as TextBox;
                if (tb != null && tb.SummaryType == SummaryType.PageCount)
                    cell.PageField = tb;
                else if (c is Label)
                    cell.Text = ((Label)c).Text;
                else if (tb != null)
                    cell.Text = format(c, string.IsNullOrEmpty(c.DataField) ? tb.Text : value(record, c.DataField));
                rows[c.Top].Add(cell);
            }
            return rows;
        }

        private static string value(XmlNode record, string dataField)
        {
            try
            {
                XmlNode node = record == null ? null : record.SelectSingleNode(dataField);
                return node == null ? "" : node.InnerText;
            }
            catch (XPathException)
            {
                return "";
            }
        }

        private static string format(ARControl c, string text)
        {
            double d;
            if (!string.IsNullOrEmpty(c.OutputFormat) && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                return d.ToString(c.OutputFormat, CultureInfo.InvariantCulture);
            return text;
        }
    }
}
