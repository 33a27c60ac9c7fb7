// Stand-in for the reporting library DataDynamics.ActiveReports (commercial, not available): writes the
// pages of a run report as text, HTML, an Excel workbook (through the MiniExcel package) and WMF pages
// (the metafile records written here: libgdiplus records empty metafiles).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using MiniExcelLibs;

namespace DataDynamics.ActiveReports
{
    public partial class ActiveReport
    {
        /// <summary>
        /// The row as fixed-width text, each cell cut or padded to its columns.
        /// </summary>
        public static string RowText(List<Cell> row)
        {
            StringBuilder line = new StringBuilder();
            foreach (Cell cell in row)
            {
                if (line.Length < cell.Left + cell.Width)
                    line.Append(' ', cell.Left + cell.Width - line.Length);
                string text = cell.IsLine ? new string('-', cell.Width) : cell.Text.Length > cell.Width ? cell.Text.Substring(0, cell.Width) : cell.Text;
                text = cell.AlignRight ? text.PadLeft(cell.Width) : text.PadRight(cell.Width);
                line.Remove(cell.Left, cell.Width).Insert(cell.Left, text);
            }
            return line.ToString().TrimEnd();
        }

        /// <summary>
        /// Text file: the rows of each page, pages separated by a form feed.
        /// </summary>
        public void ExportText(string file)
        {
            File.WriteAllText(file, string.Join("\f\n", Pages.Select(p => string.Join("\n", p.Rows.Select(RowText)) + "\n")));
        }

        /// <summary>
        /// HTML file: one table per page, one table cell per control.
        /// </summary>
        public void ExportHtml(string file)
        {
            StringBuilder html = new StringBuilder("<html><head><meta charset=\"utf-8\"></head><body>\n");
            foreach (Page page in Pages)
            {
                html.Append("<table>\n");
                foreach (List<Cell> row in page.Rows)
                {
                    html.Append("<tr>");
                    foreach (Cell cell in row)
                        html.Append(cell.IsLine ? "<td><hr></td>" : (cell.AlignRight ? "<td align=\"right\">" : "<td>") + WebUtility.HtmlEncode(cell.Text) + "</td>");
                    html.Append("</tr>\n");
                }
                html.Append("</table>\n");
            }
            File.WriteAllText(file, html.Append("</body></html>\n").ToString(), Encoding.UTF8);
        }

        /// <summary>
        /// Excel workbook: one sheet, one column per distinct control position, numbers as numbers.
        /// </summary>
        public void ExportExcel(string file)
        {
            List<int> columns = Pages.SelectMany(p => p.Rows).SelectMany(r => r).Where(c => !c.IsLine).Select(c => c.Left).Distinct().OrderBy(l => l).ToList();
            List<Dictionary<string, object>> sheet = new List<Dictionary<string, object>>();
            foreach (List<Cell> row in Pages.SelectMany(p => p.Rows))
            {
                if (row.All(c => c.IsLine))
                    continue;
                Dictionary<string, object> values = columns.ToDictionary(l => "C" + l, l => (object)null);
                foreach (Cell cell in row.Where(c => !c.IsLine))
                {
                    double d;
                    values["C" + cell.Left] = double.TryParse(cell.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (object)d : cell.Text;
                }
                sheet.Add(values);
            }
            MiniExcel.SaveAs(file, sheet, printHeader: false, overwriteFile: true);
        }
    }
}
