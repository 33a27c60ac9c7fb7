// Stand-in for the reporting library DataDynamics.ActiveReports (commercial, not available): the layout
// controls a template's <Layout> holds. Only what the project's code and AsAccess use.
using System.Xml;

namespace DataDynamics.ActiveReports
{
    public enum SummaryType { None, PageCount }

    public enum SummaryRunning { None, All }

    /// <summary>
    /// A control of a section, on the section's row Top at character column Left with Width columns.
    /// </summary>
    public class ARControl
    {
        public string DataField = "";
        public int Top;
        public int Left;
        public int Width = 10;
        public bool AlignRight;
        public string OutputFormat = "";

        internal virtual void Read(XmlElement e)
        {
            DataField = e.GetAttribute("DataField");
            int.TryParse(e.GetAttribute("Top"), out Top);
            int.TryParse(e.GetAttribute("Left"), out Left);
            if (e.HasAttribute("Width"))
                int.TryParse(e.GetAttribute("Width"), out Width);
            AlignRight = e.GetAttribute("Alignment") == "Right";
            OutputFormat = e.GetAttribute("OutputFormat");
        }
    }

    /// <summary>
    /// Text bound to a data field, or fixed text, or the page number / page count (SummaryType PageCount,
    /// SummaryRunning All = current page number).
    /// </summary>
    public class TextBox : ARControl
    {
        public string Text = "";
        public SummaryType SummaryType;
        public SummaryRunning SummaryRunning;

        internal override void Read(XmlElement e)
        {
            base.Read(e);
            Text = e.GetAttribute("Text");
            if (e.GetAttribute("SummaryType") == "PageCount")
                SummaryType = SummaryType.PageCount;
            if (e.GetAttribute("SummaryRunning") == "All")
                SummaryRunning = SummaryRunning.All;
        }
    }

    /// <summary>
    /// Fixed text.
    /// </summary>
    public class Label : ARControl
    {
        public string Text = "";

        internal override void Read(XmlElement e)
        {
            base.Read(e);
            Text = e.GetAttribute("Text");
        }
    }

    /// <summary>
    /// A horizontal line over the control's columns.
    /// </summary>
    public class Line : ARControl
    {
    }
}
