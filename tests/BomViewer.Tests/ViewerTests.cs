/*
 * Runs BomViewer.exe as a separate mono process per test, passing a report action, the temp model
 * folder and template and extract keys. Tests then check the txt, html and xlsx files written next
 * to the extract, and the WMF pages left in the system temp folder. Some tests also check the
 * lines the viewer reports to a host through HostPipe.Host. Every test expects exit code 0,
 * including those with unknown keys or too few arguments. Dispose removes the test's root folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Autodesk.RenreDex.DotNetRoots;
using MiniExcelLibs;
using Xunit;

/// <summary>
/// Each test starts BomViewer.exe under mono, without a display, on a copy of the project database and
/// of the sample extract laid out as in the data folder (the extract's file name in the database is
/// relative to the database's folder), so what the viewer writes beside the extract stays in a temp folder.
/// </summary>
public class ViewerTests : IDisposable
{
    /// <summary>
    /// Each test instance gets its own randomly named root, so concurrent runs and leftovers do not
    /// collide.
    /// </summary>
    string root = Path.Combine(Path.GetTempPath(), "bomviewer-" + Guid.NewGuid().ToString("N"));

    static readonly string Viewer = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BomViewer.exe");

    // rows of the sample's parts list (template 1, extract 1): position, quantity, name, material, length, weight
    static readonly string[] BeamRow = { "B1", "2", "HEA200", "S235", "6000", "507.60" };
    static readonly string[] PlateRow = { "P1", "4", "PL 10", "S235", "300", "18.84" };

    /// <summary>Returns the model folder; the extract lies in the data/samples folder beside it.</summary>
    string NewModelFolder(out string samples)
    {
        // The layout mirrors the data folder's depth, so the extract path stored in the copied
        // database lands in root/data/samples.
        string model = Path.Combine(root, "out", "data", "Kernel", "Data");
        samples = Path.Combine(root, "data", "samples");
        Directory.CreateDirectory(model);
        Directory.CreateDirectory(samples);
        // The database is copied from the data path, so the viewer never writes to the shared
        // original.
        File.Copy(Path.Combine(AstRegistry.RenreDexDataPath, "Kernel", "Data", "model.mdb"), Path.Combine(model, "model.mdb"));
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "extract-sample.xml"), Path.Combine(samples, "extract-sample.xml"));
        return model;
    }

    public void Dispose()
    {
        // This is guarded because the argument-count test never creates root.
        if (Directory.Exists(root))
            Directory.Delete(root, true);
    }

    static string[] Args(string action, string model, string templateKey = "1", string extractKey = "1", string detail = "-")
    {
        // Arguments, in order: action, model folder, drawing name, template key, "0", extract key,
        // detail path or "-", "0", "/Silent".
        return new[] { action, model, "model.dwg", templateKey, "0", extractKey, detail, "0", "/Silent" };
    }

    static int Run(out int pid, params string[] args)
    {
        // Every argument is wrapped in double quotes so paths containing spaces stay single
        // arguments on the mono command line.
        ProcessStartInfo start = new ProcessStartInfo("mono", string.Join(" ", new[] { Viewer }.Concat(args).Select(a => "\"" + a + "\"")));
        start.UseShellExecute = false;
        // Only the child's environment loses DISPLAY; the test process keeps its own.
        start.EnvironmentVariables.Remove("DISPLAY");
        using (Process process = Process.Start(start))
        {
            // The pid is returned because the viewer names its temp files after its process id,
            // e.g. grWmfTemp_<pid>_1.wmf.
            pid = process.Id;
            process.WaitForExit();
            return process.ExitCode;
        }
    }

    static List<string> Host(params string[] args)
    {
        int exitCode;
        // HostPipe.Host runs the viewer with a host attached and returns the lines the viewer sent
        // to it; a nonzero exit code fails the test here.
        List<string> lines = HostPipe.Host.Run(Viewer, args, out exitCode);
        Assert.Equal(0, exitCode);
        return lines;
    }

    static string WmfPage(List<string> hostLines, int page)
    {
        // The last word of the host's first line is the id used in the page file name, so page 1
        // with id 1234 gives grWmfTemp_1234_1.wmf.
        return Path.Combine(Path.GetTempPath(), "grWmfTemp_" + hostLines[0].Split(' ').Last() + "_" + page + ".wmf");
    }

    static string[] ExcelRow(string file, string first)
    {
        // This picks the first row whose first cell is the given string; First throws if there is
        // none.
        IDictionary<string, object> row = MiniExcel.Query(file).Cast<IDictionary<string, object>>().First(r => (r.Values.First() as string) == first);
        // Empty cells are dropped and doubles keep at least two decimals: 2 becomes "2.00" and
        // 507.6 becomes "507.60".
        return row.Values.Where(v => v != null).Select(v => v is double ? ((double)v).ToString("0.00##") : v.ToString()).ToArray();
    }

    [Fact]
    public void TxtWritesTheRowsComputedFromTheExtractAndDropsTheDataSource()
    {
        string model = NewModelFolder(out string samples);
        Assert.Equal(0, Run(out int pid, Args("/txt", model)));
        string[] lines = File.ReadAllLines(Path.Combine(samples, "extract-sample.txt"));
        Assert.Contains("B1         2 HEA200           S235         6000     507.60", lines);
        Assert.Contains("P1         4 PL 10            S235          300      18.84", lines);
        // The bolt row has no position, so its line starts with blanks before the quantity.
        Assert.Contains("           8 M20              8.8            60       2.64", lines);
        Assert.Contains("Total                                               656.64", lines);
        // No temp file ending in the viewer's pid and ".xml" may remain.
        Assert.Empty(Directory.GetFiles(Path.GetTempPath(), "*" + pid + ".xml"));
    }

    [Fact]
    public void HtmlWritesOneTableRowPerReportRow()
    {
        string model = NewModelFolder(out string samples);
        Assert.Equal(0, Run(out int pid, Args("/html", model)));
        // Each <tr> becomes an array of its <td> texts; the non-greedy patterns keep neighbouring
        // rows and cells apart.
        List<string[]> rows = Regex.Matches(File.ReadAllText(Path.Combine(samples, "extract-sample.html")), "<tr>(.*?)</tr>").Cast<Match>()
            .Select(m => Regex.Matches(m.Groups[1].Value, "<td[^>]*>(.*?)</td>").Cast<Match>().Select(c => c.Groups[1].Value).ToArray()).ToList();
        Assert.Contains(BeamRow, rows);
        Assert.Contains(PlateRow, rows);
    }

    [Fact]
    public void ExcelWritesAWorkbookWithTheRows()
    {
        string model = NewModelFolder(out string samples);
        Assert.Equal(0, Run(out int pid, Args("/excel", model)));
        string file = Path.Combine(samples, "extract-sample.xlsx");
        Assert.Equal(new[] { "B1", "2.00", "HEA200", "S235", "6000.00", "507.60" }, ExcelRow(file, "B1"));
        // The Total row keeps only its label and weight, because its empty cells are dropped.
        Assert.Equal(new[] { "Total", "656.64" }, ExcelRow(file, "Total"));
    }

    [Theory]
    [InlineData("99", "1")]
    [InlineData("1", "99")]
    public void UnknownTemplateOrExtractWritesNothing(string templateKey, string extractKey)
    {
        string model = NewModelFolder(out string samples);
        Assert.Equal(0, Run(out int pid, Args("/txt", model, templateKey, extractKey)));
        // The samples folder must still contain only the copied extract.
        Assert.Equal(new[] { "extract-sample.xml" }, Directory.GetFiles(samples).Select(Path.GetFileName));
    }

    [Fact]
    public void FewerThanThreeArgumentsPreviewWithoutADisplay()
    {
        Assert.Equal(0, Run(out int pid, "/Silent"));
        // "/Silent" counts as an argument, so these calls pass one and two arguments.
        Assert.Equal(0, Run(out pid, "report.rdf", "/Silent"));
    }

    [Fact]
    public void WmfWritesPagesAndSendsTheUsedObjectsToTheHost()
    {
        string model = NewModelFolder(out string samples);
        List<string> lines = Host(Args("/wmf", model));
        Assert.Equal("used objects: 6", lines[1]);
        Assert.Contains("  1001 tokens: MName,IPNum,IGlobalQuantity,IName,IMaterial,ILength,IGlobalWeight geometry: 0", lines);
        Assert.Equal(new[] { "selection: 2", "  1001", "  1010" }, lines.Skip(8).Take(3));
        byte[] wmf = File.ReadAllBytes(WmfPage(lines, 1));
        // The page lies in the shared temp folder, so it is deleted as soon as it has been read.
        File.Delete(WmfPage(lines, 1));
        // placeable header key, then a memory metafile header (type 1, 9 words, version 3)
        Assert.Equal(0x9AC6CDD7, BitConverter.ToUInt32(wmf, 0));
        Assert.Equal(new ushort[] { 1, 9, 0x300 }, new[] { 22, 24, 26 }.Select(i => BitConverter.ToUInt16(wmf, i)));
        Assert.Contains("507.60", Encoding.ASCII.GetString(wmf));
        // The sample fits on one page, so no second page file exists.
        Assert.False(File.Exists(WmfPage(lines, 2)));
    }

    [Fact]
    public void ExternalBomGoesToTheDetailPathAndIsReportedToTheHost()
    {
        string model = NewModelFolder(out string samples);
        string bom = Path.Combine(samples, "bom.xlsx");
        List<string> lines = Host(Args("/p", model, detail: bom));
        Assert.Equal("507.60", ExcelRow(bom, "B1").Last());
        // Dropping the indented object lines leaves the first line, then the used-object count,
        // then the selection count.
        Assert.Equal(new[] { "used objects: 6", "selection: 2" }, lines.Where(l => !l.StartsWith(" ")).Skip(1).Take(2));
    }

    [Fact]
    public void WmfWithoutAHostStillMakesTheReport()
    {
        string model = NewModelFolder(out string samples);
        Assert.Equal(0, Run(out int pid, Args("/wmf", model)));
        // Without a host, the viewer's own process id names the page.
        string page = Path.Combine(Path.GetTempPath(), "grWmfTemp_" + pid + "_1.wmf");
        Assert.True(File.Exists(page));
        File.Delete(page);
    }
}
