/*
 * Builds an XML report as an ordered list of named sections, each holding text lines, and
 * serializes it as UTF-16 to a string or to a file. StartReport must run first because it creates
 * the section list that addSection, addLine and writeXml read. addLine always appends to the most
 * recently added section. writeXml() emits a DcReport root with one Section element per section: a
 * name child, then one item child per line in insertion order. The file overload writes the same
 * string after a byte-order mark.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Xml;
using System.IO;


namespace AstDcReport
{
    internal class DcReportSection
    {
        string m_sectionName;
        List<string> m_sectionLines;

        public DcReportSection(string sectionName)
        {
            m_sectionName = sectionName;
            m_sectionLines = new List<string>();
        }

        /// <summary>
        /// Returns this section's line count after the append, so the first line returns 1.
        /// </summary>
        public int addLine(string text)
        {
            m_sectionLines.Add(text);
            return m_sectionLines.Count;
        }

        public void writeXml(XmlTextWriter writer)
        {
            writer.WriteStartElement("Section");

            writer.WriteElementString("name", m_sectionName);

            foreach (string line in m_sectionLines)
            {
                writer.WriteElementString("item", line);
            }
            writer.WriteEndElement();
        }
    }

    [Guid("3EFA3D22-E1D1-33CB-85DD-2C676CC419F6"), ComVisibleAttribute(true)]
    public class AstDcReportWriter : AstDcReportInterface
    {
        List<DcReportSection> m_sections;

        /// <summary>
        /// Calling this again replaces the list, so every section added before is discarded.
        /// </summary>
        public int StartReport(string reportName)
        {
            m_sections = new List<DcReportSection>();

            return 0;
        }

        public int addSection(string sectionName)
        {
            DcReportSection newSection = new DcReportSection(sectionName);
            m_sections.Add(newSection);

            return 0;
        }

        public int addLine(string text)
        {
            // With no section added yet the index is -1 and the call reports failure; otherwise
            // the result is the section's new line count, 1 or more.
            int lastSection = m_sections.Count - 1;
            if (lastSection == -1)
            {
                return -1; // failed to add line
            }

            return m_sections[lastSection].addLine(text);
        }

        public string writeXml()
        {
            MemoryStream mem = new MemoryStream();

            // UnicodeEncoding(false, false) is little-endian UTF-16 with no byte-order mark, so
            // the stream holds only the document bytes.
            XmlTextWriter writer = new XmlTextWriter(mem, new UnicodeEncoding(false, false));
            
            writer.WriteStartDocument();
            writer.WriteComment("Xml by Autodesk");
            writer.WriteStartElement("DcReport");

            foreach (DcReportSection section in m_sections)
            {
                section.writeXml(writer);
            }

            writer.WriteEndElement();
            writer.WriteEndDocument();
            // Flushing must come before mem.ToArray(), or buffered output would be missing from
            // the returned string.
            writer.Flush();

            // Decodes with the same little-endian UTF-16 encoding the writer used.
            string retCode = Encoding.Unicode.GetString(mem.ToArray());

            writer.Close();

            return retCode;
        }

        public int writeXml(string fileName)
        {
            string xmlToWrite = writeXml();
            if (xmlToWrite == null)
            {
                return -1;
            }

            FileStream writer = File.Create(fileName);

            // The file starts with the byte-order mark that UTF-16 XML needs.
            byte[] preamble = Encoding.Unicode.GetPreamble();
            writer.Write(preamble, 0, preamble.Length);
            byte[] streamString = new UnicodeEncoding().GetBytes(xmlToWrite);
            writer.Write(streamString, 0, streamString.Length);
            writer.Close();
            // The return is the character count, not the byte count: 100 characters produce 200
            // data bytes plus the 2-byte mark in the file.
            return xmlToWrite.Length;
        }
    }
}
