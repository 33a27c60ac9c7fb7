// Stand-in for the reporting library DataDynamics.ActiveReports (commercial, not available): writes one
// page of a run report as a Windows metafile (placeable header, text and line records), since
// libgdiplus records empty metafiles.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DataDynamics.ActiveReports
{
    public partial class ActiveReport
    {
        const short ColumnUnits = 10;
        const short RowUnits = 20;

        /// <summary>
        /// The page as a WMF file: a monospaced font, each cell as a TEXTOUT record, lines as MOVETO/LINETO.
        /// </summary>
        public void ExportWmf(int pageIndex, string file)
        {
            Page page = Pages[pageIndex];
            int columns = Math.Max(1, page.Rows.SelectMany(r => r).Select(c => c.Left + c.Width).DefaultIfEmpty(1).Max());
            short width = (short)(columns * ColumnUnits);
            short height = (short)(Math.Max(1, page.Rows.Count) * RowUnits);

            List<short[]> records = new List<short[]>();
            records.Add(record(0x020B, 0, 0));                      // SETWINDOWORG
            records.Add(record(0x020C, height, width));             // SETWINDOWEXT
            records.Add(record(0x0102, 1));                         // SETBKMODE transparent
            List<short> font = new List<short> { (short)-(RowUnits - 4), 0, 0, 0, 400, 0, 0, 0x3100 };
            font.AddRange(text("Courier New"));
            records.Add(record(0x02FB, font.ToArray()));           // CREATEFONTINDIRECT
            records.Add(record(0x012D, 0));                         // SELECTOBJECT
            for (int r = 0; r < page.Rows.Count; r++)
            {
                foreach (Cell cell in page.Rows[r])
                {
                    short x = (short)(cell.Left * ColumnUnits);
                    if (cell.IsLine)
                    {
                        short y = (short)(r * RowUnits + RowUnits / 2);
                        records.Add(record(0x0214, y, x));                                         // MOVETO
                        records.Add(record(0x0213, y, (short)((cell.Left + cell.Width) * ColumnUnits))); // LINETO
                        continue;
                    }
                    string t = cell.Text.Length > cell.Width ? cell.Text.Substring(0, cell.Width) : cell.Text;
                    if (t.Length == 0)
                        continue;
                    if (cell.AlignRight)
                        x += (short)((cell.Width - t.Length) * ColumnUnits);
                    List<short> textOut = new List<short> { (short)t.Length };
                    textOut.AddRange(text(t, false));
                    textOut.Add((short)(r * RowUnits));
                    textOut.Add(x);
                    records.Add(record(0x0521, textOut.ToArray()));   // TEXTOUT
                }
            }
            records.Add(record(0x0000));                           // EOF

            using (BinaryWriter w = new BinaryWriter(File.Create(file)))
            {
                short[] placeable = { unchecked((short)0xCDD7), unchecked((short)0x9AC6), 0, 0, 0, width, height, 120, 0, 0 };
                short checksum = 0;
                foreach (short s in placeable)
                    checksum ^= s;
                foreach (short s in placeable)
                    w.Write(s);
                w.Write(checksum);
                int size = 9 + records.Sum(rec => rec.Length);
                short[] header = { 1, 9, 0x0300, (short)(size & 0xFFFF), (short)(size >> 16), 1, (short)records.Max(rec => rec.Length), 0, 0 };
                foreach (short s in header)
                    w.Write(s);
                foreach (short[] rec in records)
                    foreach (short s in rec)
                        w.Write(s);
            }
        }

        /// <summary>
        /// A record as 16-bit words: size in words (32 bits), function, parameters.
        /// </summary>
        private static short[] record(short function, params short[] parameters)
        {
            int size = 3 + parameters.Length;
            return new short[] { (short)(size & 0xFFFF), (short)(size >> 16), function }.Concat(parameters).ToArray();
        }

        /// <summary>
        /// Single-byte text packed into words, padded to an even length (zero-terminated for a face name).
        /// </summary>
        private static short[] text(string s, bool terminate = true)
        {
            List<byte> bytes = s.Select(c => c < 256 ? (byte)c : (byte)'?').ToList();
            if (terminate)
                bytes.Add(0);
            if (bytes.Count % 2 == 1)
                bytes.Add(0);
            short[] words = new short[bytes.Count / 2];
            for (int i = 0; i < words.Length; i++)
                words[i] = (short)(bytes[2 * i] | (bytes[2 * i + 1] << 8));
            return words;
        }
    }
}
