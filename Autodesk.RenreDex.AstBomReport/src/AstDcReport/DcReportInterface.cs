using System.Runtime.InteropServices;

namespace AstDcReport
{
    /// <summary>
    /// COM interface of the report writer the host calls.
    /// </summary>
    [ComVisible(true)]
    public interface AstDcReportInterface
    {
        int StartReport(string reportName);
        int addSection(string sectionName);
        int addLine(string text);
        string writeXml();
        int writeXml(string fileName);
    }
}
