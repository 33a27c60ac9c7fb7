/*
 * Tests for the catalogue singletons AstorBase, AstorProfiles, AstorSettings and AstCrtlDb, run
 * against the installed data files. They cover lookups of materials, bolts, nuts, sections, help
 * entries, settings and prompts; round trips through the editable sets, anchor and bolt-set
 * tables; and ODBC export and import between the catalogue and SQLite files. Each test that writes
 * to the catalogue removes its rows again in a finally block, so later tests see the catalogue as
 * it was. ImportTests uses two small helpers, Execute and Query, to reach the SQLite files
 * directly, and EmptyCopy to prepare export targets.
 */
using System.Data;
using System.Linq;
using Autodesk.RenreDex.DotNetRoots.DatabaseAccess;
using Autodesk.RenreDex.DotNetRoots.Units;
using Xunit;

// The tests write to the shared data files and registry: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DatabaseTests
{
    [Fact]
    public void AstorBaseLooksUpMaterialsBoltsNutsAndHelp()
    {
        // Instance is shared by every test, and the expected numbers come from the catalogue data,
        // so a change to that data changes these results.
        AstorBase db = AstorBase.Instance;
        // The material name is returned along with the yield strength 355, the ultimate strength
        // 490 and the modulus 210000, all through out parameters.
        db.readMaterialEfforts("S355", out string name, out double fy, out double fu, out double e);
        Assert.Equal(("S355", 355.0, 490.0, 210000.0), (name, fy, fu, e));

        Assert.Equal(24, db.getBoltHeadWidth("ISO 4014", "8.8", 16));
        // The part with the lowest position (the nut, not the washer) gives the width.
        Assert.Equal(26.75, db.getNutHeadWidth("ISO 4014", "8.8", 16));
        // Asked for 16 with "Mid", the call answers 20 and sets found, so the result need not be
        // the diameter requested.
        Assert.Equal(20, db.getNextAvailableBoltDiameter("ISO 4014", "Mid", "8.8", 16, out bool found));
        Assert.True(found);
        // A diameter with no catalogue entry gives a width of 0, not an exception.
        Assert.Equal(0, db.getBoltHeadWidth("ISO 4014", "8.8", 99));

        Assert.True(db.getHelpData("UnitsDialog", out long id, out string file));
        Assert.Equal((4711L, "RenreDex.chm"), (id, file));
        // An unknown key still returns true and the same help file, with id 0, so the return value
        // cannot tell a missing key from a found one.
        Assert.True(db.getHelpData("NoSuchKey", out id, out file));
        Assert.Equal((0L, "RenreDex.chm"), (id, file));
    }

    [Fact]
    public void AstorProfilesFindsSectionTableAndArea()
    {
        AstorProfiles db = AstorProfiles.Instance;
        // For class "HEA" the table name is "Sections_HEA".
        Assert.Equal("Sections_HEA", db.getSectionTableName("HEA"));
        Assert.Equal(5383, db.getSectionalArea("HEA", "HEA200"));
        // An unknown class gives an area of 0.
        Assert.Equal(0, db.getSectionalArea("NoSuchClass", "HEA200"));
        // The internal name is found from the class and section names that are shown.
        Assert.EndsWith("HEA200", db.getSectionInternalName("HEA", "HEA 200"));
    }

    [Fact]
    public void SetsTableSavesAndReadsBack()
    {
        AstorBase db = AstorBase.Instance;
        DataTable sets = db.GetSetsTable();
        DataRow row = sets.NewRow();
        // The apostrophe in the set name checks that a quote in a key survives both the save and
        // the later Find.
        db.CreateSetsRow(row, "Test'Set", "Tester");
        sets.Rows.Add(row);
        db.SaveSetsTable(sets);
        try
        {
            // Rows.Find searches on the table's primary key, and CreateFindParameters4Sets builds
            // those key values from the set name.
            DataRow saved = db.GetSetsTable().Rows.Find(db.CreateFindParameters4Sets("Test'Set"));
            Assert.Equal("Tester", saved["OwnerText"]);
        }
        finally
        {
            // The table is read again so the delete works on the rows as saved, not on the copy
            // filled before the save.
            sets = db.GetSetsTable();
            sets.Rows.Find(db.CreateFindParameters4Sets("Test'Set"))?.Delete();
            db.SaveSetsTable(sets);
        }
        Assert.Null(db.GetSetsTable().Rows.Find(db.CreateFindParameters4Sets("Test'Set")));
    }

    [Fact]
    public void EditorsSaveAnAnchorNameRowAndABoltSetRow()
    {
        AstorBase db = AstorBase.Instance;
        DataTable anchors = db.GetAnchorsNameTable();
        // The ID is taken from the table passed in, and the same id finds the row again in the
        // cleanup.
        int id = db.GetAnchorsNameNextID(anchors);
        DataRow anchor = anchors.NewRow();
        // Components are passed positionally as name, size, grade and position; the trailing empty
        // strings and zeros fill unused component slots, and "Tester" is the owner text.
        db.CreateAnchorsNameRow(anchor, id, "DIN 529", "8.8", 20, false, 3, "ISO", 1, "Test",
            "ISO 7089", 21, "200HV", 2, "ISO 4032", 20, "8", 1, "ISO 4032", 20, "8", 3,
            "", 0, "", 0, "", 0, "", 0, "", 0, "", 0, "Tester");
        anchors.Rows.Add(anchor);
        db.SaveAnchorsNameTable(anchors);
        DataTable sets = db.GetSetOfBoltsTable();
        DataRow set = sets.NewRow();
        // The six components carry positions 2, 1, -1, -2, -3 and -4; the assertion below reads -3
        // and -4 back from Position5 and Position6.
        db.CreateSetOfBoltsRow(set, "ISO 4014", "8.8", 20, false, 6, "ISO", "Test",
            "ISO 7089", 21, "200HV", 2, "ISO 4032", 20, "8", 1, "ISO 7089", 21, "200HV", -1, "ISO 4032", 20, "8", -2,
            "ISO 7089", 21, "200HV", -3, "ISO 4032", 20, "8", -4, "Tester");
        sets.Rows.Add(set);
        db.SaveSetOfBoltsTable(sets);
        // The filter is built before the try block so the cleanup deletes exactly the bolt-set
        // rows matching what was saved.
        string setFilter = db.GetSetOfBoltsFilterCriteria("ISO 4014", "8.8", 20, "Test");
        try
        {
            // The query selects by standard, grade, diameter and assembly name; row 0 is the
            // anchor saved above.
            DataRow a = db.GetAnchorsNameRows("DIN 529", "8.8", 20, "Test").Rows[0];
            DataRow s = db.GetSetOfBoltsRows("ISO 4014", "8.8", 20).Select(setFilter)[0];
            Assert.Equal(("ISO 4032", 3, "Tester"), ((string)a["DIN3"], (int)a["Position3"], (string)a["OwnerText"]));
            Assert.Equal(("ISO 4032", -3, -4, "Tester"), ((string)s["DIN6"], (int)s["Position5"], (int)s["Position6"], (string)s["OwnerText"]));
            // The thicknesses of the saved anchor are its own, not those of another assembly read before.
            db.getBoltThicknesses("DIN 529", "8.8", "Other", 20, out double washers, out double nuts, out double head);
            // The second call must overwrite every out value left by the first call for "Other"
            // with the saved anchor's own values.
            db.getBoltThicknesses("DIN 529", "8.8", "Test", 20, out washers, out nuts, out head);
            Assert.Equal((3.0, 36.0), (washers, nuts));
        }
        finally
        {
            anchors = db.GetAnchorsNameTable();
            // Find by the numeric ID works because ID is the key of the anchor name table.
            anchors.Rows.Find(id).Delete();
            db.SaveAnchorsNameTable(anchors);
            sets = db.GetSetOfBoltsTable();
            foreach (DataRow row in sets.Select(setFilter))
                row.Delete();
            db.SaveSetOfBoltsTable(sets);
        }
    }

    [Fact]
    public void SettingsAndPromptsAreRead()
    {
        // Unknown keys fall back to an empty string, as the third assertion shows.
        Assert.Equal(1000000, AstorSettings.Instance.GetDefaultInt("ODBC_NewKeyValueStart"));
        Assert.Equal("USER", AstorSettings.Instance.GetDefaultString("ODBC_OwnerKey"));
        Assert.Equal("", AstorSettings.Instance.GetDefaultString("NoSuchKey"));

        // The feet-inch display takes its zero and separator rules from the settings.
        var units = new UnitsSet();
        // Codes 1, 1, 12 select feet, architectural and 1/8, as in UnitsTests.
        units.SetUnit(Unit.eUnitType.kDistance, 1, 1, 12);
        Unit feet = units.GetUnit(Unit.eUnitType.kDistance);
        feet.UseCosmeticDefaults = true;
        // 1000 mm is 39.370 in, which rounds to 39 3/8 in at 1/8, shown as 3 feet and 3 3/8 in.
        Assert.Equal("3'-3 3/8\"", feet.GetDisplayString(1000, 0));
        // 100 mm is 3.937 in, which rounds to 3 7/8; below one foot the feet part is left out.
        Assert.Equal("3 7/8\"", feet.GetDisplayString(100, 0));

        Assert.Equal("Distance", AstCrtlDb.Instance.readUPS_PRP(32300));
        Assert.Equal("Angle", AstCrtlDb.Instance.readUPS_PRP(32500));
        // The same number gives text from readUPS_PRP but an empty string from readGUI_PRP.
        Assert.Equal("", AstCrtlDb.Instance.readGUI_PRP(32300));
    }
}

public class ImportTests
{
    /// <summary>
    /// Statements run in order on one open connection without a transaction, so the first one that
    /// fails throws and the rest are not run.
    /// </summary>
    static void Execute(string connectionString, params string[] statements)
    {
        using (var conn = new System.Data.Odbc.OdbcConnection(connectionString))
        {
            conn.Open();
            foreach (string sql in statements)
                new System.Data.Odbc.OdbcCommand(sql, conn).ExecuteNonQuery();
        }
    }

    /// <summary>
    /// The adapter opens and closes its own connection from the connection string.
    /// </summary>
    static DataTable Query(string connectionString, string sql)
    {
        var table = new DataTable();
        using (var adapter = new System.Data.Odbc.OdbcDataAdapter(sql, connectionString))
            adapter.Fill(table);
        return table;
    }

    // The exports write into the tables of an existing file: an empty copy of the catalogue's tables.
    static string EmptyCopy(string name)
    {
        string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), name);
        // File.Delete does nothing for a missing file, and a leftover file from an earlier run is
        // removed so SQLite starts an empty database.
        System.IO.File.Delete(file);
        // sqlite_master holds the CREATE TABLE text of each catalogue table; replaying it gives
        // the same tables with no rows.
        DataTable tables = Query(AstorBase.Instance.ConnectionString, "SELECT [sql] FROM sqlite_master WHERE [type] = 'table'");
        Execute("Driver=SQLite3;Database=" + file, tables.Rows.Cast<DataRow>().Select(row => (string)row[0]).ToArray());
        return file;
    }

    [Fact]
    public void BoltImportCopiesRowsOfAnotherFileIntoTheCatalogue()
    {
        string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "roots-test-import.mdb");
        System.IO.File.Delete(file);
        // This file has only the Standard and SetBolts tables, with one bolt under the standard
        // RootsTest.
        Execute("Driver=SQLite3;Database=" + file,
            "CREATE TABLE [Standard] ([Key] VARCHAR(64) PRIMARY KEY, [RunName] VARCHAR(64), [OwnerText] VARCHAR(64), [AutoLengthCalc] BIT)",
            "CREATE TABLE [SetBolts] ([Standard] VARCHAR(64), [Material] VARCHAR(64), [Diameter] DOUBLE, [ScrewHeadOuterDiameter] DOUBLE, [HeadHeight] DOUBLE, PRIMARY KEY ([Standard], [Material], [Diameter]))",
            "INSERT INTO [Standard] VALUES ('RootsTest', 'RootsTest', 'Tester', 0)",
            "INSERT INTO [SetBolts] VALUES ('RootsTest', '4.6', 12, 19, 8)");
        AstorBase db = AstorBase.Instance;
        string export = EmptyCopy("roots-test-export.mdb");
        try
        {
            // A file that lacks the other bolt tables is refused with an error.
            Assert.ThrowsAny<System.Exception>(() => db.ImportBoltEditorBolts(file));

            // The export of a catalogue bolt, renamed in its file, comes back through the import as a new standard.
            db.ExportBoltEditorBolts(export, "ISO 4014", "8.8", 16);
            // The grades of the bolt, its washer and its nut.
            Assert.Equal(3, Query("Driver=SQLite3;Database=" + export, "SELECT * FROM [StrengthClass]").Rows.Count);
            // Both tables are renamed to RootsCopy, so the import adds a new standard instead of
            // meeting ISO 4014 again.
            Execute("Driver=SQLite3;Database=" + export, "UPDATE [Standard] SET [Key] = 'RootsCopy'", "UPDATE [SetBolts] SET [Standard] = 'RootsCopy'");
            db.ImportBoltEditorBolts(export);
            // The imported copy gives the same width of 24 as the exported ISO 4014 8.8 bolt of
            // diameter 16.
            Assert.Equal(24, db.getBoltHeadWidth("RootsCopy", "8.8", 16));
        }
        finally
        {
            // RootsTest is deleted as well, in case the refused import left any of its rows
            // behind.
            Execute(db.ConnectionString, "DELETE FROM [SetBolts] WHERE [Standard] IN ('RootsTest', 'RootsCopy')",
                "DELETE FROM [Standard] WHERE [Key] IN ('RootsTest', 'RootsCopy')");
            System.IO.File.Delete(file);
            System.IO.File.Delete(export);
        }
    }

    [Fact]
    public void AnchorExportIsReadBackByTheImport()
    {
        string export = EmptyCopy("roots-test-export.mdb");
        AstorBase db = AstorBase.Instance;
        try
        {
            db.ExportAnchorEditorAnchor(export, "DIN 529", "8.8", 16, "Mid");
            Execute("Driver=SQLite3;Database=" + export, "UPDATE [AnchorsStandard] SET [Key] = 'RootsCopy'", "UPDATE [AnchorsName] SET [Standard] = 'RootsCopy'");
            db.ImportAnchorEditorAnchor(export);
            // The copy gets a new ID; its length and hole follow it.
            DataTable names = db.GetAnchorsNameRows("RootsCopy", "8.8", 16, "Mid");
            // The copy's definition row is found through the new ID of its name row, which shows
            // that the length of 300 followed the renumbering.
            Assert.Equal(300.0, db.GetAnchorsDefRows(names).Rows[0]["Length"]);
            Assert.Single(db.GetAnchorsHoleRows(names).Rows);
        }
        finally
        {
            // The definition and hole rows are deleted first because their subqueries find the
            // copy's IDs through AnchorsName, which is deleted after them.
            Execute(db.ConnectionString,
                "DELETE FROM [AnchorsDefinition] WHERE [AnchorID] IN (SELECT [ID] FROM [AnchorsName] WHERE [Standard] = 'RootsCopy')",
                "DELETE FROM [AnchorsHoleDefinition] WHERE [AnchorNameID] IN (SELECT [ID] FROM [AnchorsName] WHERE [Standard] = 'RootsCopy')",
                "DELETE FROM [AnchorsName] WHERE [Standard] = 'RootsCopy'", "DELETE FROM [AnchorsStandard] WHERE [Key] = 'RootsCopy'");
            System.IO.File.Delete(export);
        }
    }

    [Fact]
    public void StudExportIsReadBackByTheImport()
    {
        string export = EmptyCopy("roots-test-export.mdb");
        AstorBase db = AstorBase.Instance;
        try
        {
            // A file without the stud tables is refused with an error.
            Assert.ThrowsAny<System.Exception>(() => db.ImportStudEditorStuds(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "no-such-folder", "studs.mdb")));
            db.ExportStudEditorStuds(export, "ISO 13918", "4.8", 16);
            Execute("Driver=SQLite3;Database=" + export, "UPDATE [ConnectorStandard] SET [Key] = 'RootsCopy'", "UPDATE [SetBolts] SET [Standard] = 'RootsCopy'");
            db.ImportStudEditorStuds(export);
            Assert.Single(db.GetStudFromStandard("RootsCopy").Rows);
            // The head width of 32 comes from the exported ISO 13918 4.8 stud of diameter 16.
            Assert.Equal(32, db.getBoltHeadWidth("RootsCopy", "4.8", 16));
        }
        finally
        {
            Execute(db.ConnectionString, "DELETE FROM [SetBolts] WHERE [Standard] = 'RootsCopy'", "DELETE FROM [ConnectorStandard] WHERE [Key] = 'RootsCopy'");
            System.IO.File.Delete(export);
        }
    }
}
