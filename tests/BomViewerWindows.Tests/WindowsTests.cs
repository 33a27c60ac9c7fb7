using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Autodesk.RenreDex.AstBomReport;
using Autodesk.RenreDex.DotNetRoots;
using HostApplication;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test runs BomViewer's Main in this process on a thread of its own, with the host stand-in
/// registered in the running-object table under this process's id, and drives the windows it opens
/// through Application.OpenForms. The model folder holds a copy of the project database, the sample
/// extract lies where the database's relative extract path points.
/// </summary>
public class WindowsTests : IDisposable
{
    readonly string root = Path.Combine(Path.GetTempPath(), "bomwindows-" + Guid.NewGuid().ToString("N"));
    readonly string model;
    readonly RenreDexApplication host = new RenreDexApplication();

    public WindowsTests()
    {
        model = Path.Combine(root, "out", "data", "Kernel", "Data");
        Directory.CreateDirectory(model);
        Directory.CreateDirectory(Path.Combine(root, "data", "samples"));
        File.Copy(Path.Combine(AstRegistry.RenreDexDataPath, "Kernel", "Data", "model.mdb"), Path.Combine(model, "model.mdb"));
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "extract-sample.xml"), Path.Combine(root, "data", "samples", "extract-sample.xml"));
    }

    public void Dispose()
    {
        host.Dispose();
        Directory.Delete(root, true);
    }

    string[] Args(string action)
    {
        return new[] { action, model, "model.dwg", "1", "0", "1", "-", Process.GetCurrentProcess().Id.ToString(), "-", "Parts list" };
    }

    /// <summary>
    /// Starts the viewer's Main; the returned action waits for its end and rethrows what it threw.
    /// </summary>
    static Action StartViewer(params string[] args)
    {
        Exception error = null;
        Thread thread = new Thread(() =>
        {
            try { Assembly.Load("BomViewer").EntryPoint.Invoke(null, new object[] { args }); }
            catch (Exception e) { error = e; }
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        return () =>
        {
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the viewer did not end");
            if (error != null) throw error;
        };
    }

    static Form WaitForm(Func<Form, bool> match)
    {
        for (Stopwatch watch = Stopwatch.StartNew(); watch.Elapsed.TotalSeconds < 60; Thread.Sleep(200))
        {
            try
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.IsHandleCreated && f.Visible && match(f));
                if (form != null)
                    return form;
            }
            catch (InvalidOperationException)
            {
                // the list changed while read
            }
        }
        throw new TimeoutException("no such window");
    }

    static Control Find(Control form, string name)
    {
        return form.Controls.Find(name, true).Single();
    }

    /// <summary>Runs on the form's thread; Post does not wait (for clicks that open modal windows).</summary>
    static T On<T>(Control form, Func<T> func) { return (T)form.Invoke(func); }
    static void Post(Control form, Action action) { form.BeginInvoke(action); }
    static void Click(Form form, string button) { Post(form, () => ((ToolStrip)Find(form, "tools")).Items[button].PerformClick()); }

    static Form WaitViewer()
    {
        return WaitForm(f => f.Controls.Find("viewer", false).Length == 1);
    }

    static string Rows(Form viewer)
    {
        return On(viewer, () => Find(viewer, "pages").Text);
    }

    /// <summary>
    /// Save in the viewer window, the file typed into the file dialog; then closes the viewer.
    /// </summary>
    static void SaveAndClose(Form viewer, string file)
    {
        Click(viewer, "btnSave");
        Form dialog = WaitForm(f => f.Text == "Save As");
        Post(dialog, () =>
        {
            dialog.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
            dialog.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
        });
        for (int i = 0; i < 100 && !File.Exists(file); i++)
            Thread.Sleep(200);
        Post(viewer, viewer.Close);
    }

    [Fact]
    public void ShowTheBomSavesAndReportsToTheHost()
    {
        Directory.CreateDirectory(Path.Combine(model, "model_BOM"));
        string file = Path.Combine(model, "model_BOM", "parts.rdf");

        Action end = StartViewer(Args("/p"));
        Form viewer = WaitViewer();
        string rows = Regex.Replace(Rows(viewer), " +", " ");
        SaveAndClose(viewer, file);
        end();

        Assert.Contains("B1 2 HEA200 S235 6000 507.60", rows);
        Assert.Contains("P1 4 PL 10 S235 300 18.84", rows);
        Assert.True(File.Exists(file));
        Assert.Equal(new[] { Path.Combine(model, "model.dwg") + " | BOM/parts.rdf | Parts list | 1 | 0" }, host.Calls);
    }

    [Fact]
    public void PreviewShowsASavedReportAndAnEmptyViewerWithoutFile()
    {
        string file = Path.Combine(model, "parts.rdf");
        Action end = StartViewer(Args("/p"));
        Form viewer = WaitViewer();
        string rows = Rows(viewer);
        SaveAndClose(viewer, file);
        end();

        end = StartViewer(file);
        viewer = WaitViewer();
        Assert.Equal(rows, Rows(viewer));
        Post(viewer, viewer.Close);
        end();

        end = StartViewer();
        viewer = WaitViewer();
        Assert.Equal("", Rows(viewer));
        Post(viewer, viewer.Close);
        end();
    }

    [Fact]
    public void DesignerSavesACopyRefusesATakenNamePreviewsAndEndsWhenClosed()
    {
        string name = "Parts list " + Guid.NewGuid().ToString("N");
        Action end = StartViewer(Args("/d"));
        Form designer = WaitForm(f => f is frmTemplateDesigner);
        Post(designer, () => { Control layout = Find(designer, "txtLayout"); layout.Text = layout.Text.Replace("\"Qty\"", "\"Count\""); });

        // save as a copy in the user database under a new name
        Click(designer, "btnSaveAs");
        Form clone = WaitForm(f => f is frmCloneTemplate);
        Post(clone, () => { Find(clone, "txtValue").Text = name; ((Button)Find(clone, "btnOk")).PerformClick(); });
        WaitForm(f => f == designer && On(f, () => f.Text) == name);

        // the same name again is refused, the dialog stays open
        Click(designer, "btnSaveAs");
        clone = WaitForm(f => f is frmCloneTemplate);
        Post(clone, () => ((Button)Find(clone, "btnOk")).PerformClick());
        Form message = WaitForm(f => f.Text == "Warning");
        Assert.Equal("Template name already in use. Please select another name", message.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(message));
        Post(message, message.Close);
        Post(clone, clone.Close);

        // preview of the copy; its saved report goes to the host, then the designer opens again on the copy
        WaitForm(f => f == designer);
        Click(designer, "btnPreview");
        Form viewer = WaitViewer();
        Assert.Contains("Count", Rows(viewer));
        Directory.CreateDirectory(Path.Combine(model, "model_BOM"));
        SaveAndClose(viewer, Path.Combine(model, "model_BOM", "copy.rdf"));
        designer = WaitForm(f => f is frmTemplateDesigner && f != designer);
        Assert.Equal(name, On(designer, () => designer.Text));

        // closing the designer ends the loop
        Post(designer, designer.Close);
        end();

        int key = BomDbAccess.templateNameExists(eReportLocation.kUser, name);
        Assert.NotEqual(-1, key);
        BomDbAccess.loadTemplate(eReportLocation.kUser, key, out string runName, out int type, out string xml, out int category, out int qdm, out string picture, out string help);
        BomDbAccess.RemoveTemplateFromDatabase(eReportLocation.kUser, key);
        Assert.Contains("Text=\"Count\"", xml);
        Assert.DoesNotContain("Text=\"Qty\"", xml);
        Assert.Equal(new[] { Path.Combine(model, "model.dwg") + " | BOM/copy.rdf | " + name + " | " + key + " | 1" }, host.Calls);
    }
}
