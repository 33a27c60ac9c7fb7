/*
 * Checks that the singleton data-access objects for joints, gratings and details return expected
 * values from their tables. Each test goes through the Instance property and bundles several
 * lookups into one tuple, so a single assertion covers them all.
 */
using System.Collections.Generic;
using System.Data;
using Autodesk.RenreDex.DotNetRoots.DatabaseAccess;
using Xunit;

public class CalculationDataTests
{
    [Fact]
    public void JointsCalculationLooksUpBoltValues()
    {
        AstorJointsCalculation db = AstorJointsCalculation.Instance;
        // The out value only counts when the call returns true, and it is then compared in the
        // tuple below with the area and yield lookups.
        Assert.True(db.GetNominalShearStressFor("ISO 4014", "N", out double shear));
        Assert.Equal((360.0, 245.0, 640.0), (shear, db.getBoltTensileStressArea("ISO 4014", 20, false),
            db.getBoltsYieldStrength("8.8", "ISO 4014")));
    }

    [Fact]
    public void GratingsListBarWidthsOfASeries()
    {
        AstorGratings db = AstorGratings.Instance;
        Assert.Equal("Pressure locked grating", db.getSeries()["Pressure locked"]);
        // For this series, pitch and bar size exactly one width is expected, keyed by the bare
        // number with the unit added in the value.
        Assert.Equal(new Dictionary<string, string> { { "1000", "1000 mm" } },
            db.getBearingBarWidthList("Pressure locked", 30, 30, "30x2"));
    }

    [Fact]
    public void DetailsTablesAreRead()
    {
        // getDetObjQualifierSetTable's DISTINCTROW is Access-only: the table is read whole.
        DataTable sets = AstorDetails.Instance.ReadTable("DetObjQualifierSet");
        DataTable types = AstorDetailsBase.Instance.getBeamTypeTable();
        // Rows.Find looks up a row by primary key, here the key 1, so the table read must carry a
        // primary key.
        Assert.Equal(("Beams", "Beam"), ((string)sets.Rows.Find(1)["RunName"], (string)types.Rows[0]["RunName"]));
        // Each of these two tables is expected to hold exactly one row.
        Assert.Equal((1, 1), (AstorDetailsBase.Instance.getDetViewSystemSourcesTable().Rows.Count,
            AstorDetailsBase.Instance.getNecessaryViewsRulesTable().Rows.Count));
    }
}
