/*
 * Tests the add-in database access through its shared singleton instance. One test follows the
 * preferred-sizes chain from a profile to its table, item filter, items and selected steel grades.
 * The other edits the coating and material tables and checks the stored values. The instance is
 * shared and the edits persist, so the second test saves the HDG row first and undoes every change
 * in finally.
 */
using System.Data;
using System.Linq;
using Autodesk.RenreDex.DotNetRoots.DatabaseAccess;
using Xunit;

public class AddInListsTests
{
    [Fact]
    public void PreferredSizesProfileListsItsSteelGrades()
    {
        AstorCurrentAddIn db = AstorCurrentAddIn.Instance;
        // Takes the first profile of category 1; the out values name the columns that hold its id
        // and name.
        DataRow profile = db.getPreferredSizesProfiles(1, out string idCol, out string nameCol).Rows[0];
        int tableID = db.getPreferredSizesTypeTable(22);
        Assert.True(db.getPreferredSizesTableInfo(tableID, out string table, out string dbName, out string keyCol, out string keyType, out string runNameCol));
        Assert.True(db.getPreferredSizesGroupByforCategoryTable(22, out int groupBy));

        // The filter built from category, profile id, table and grouping is applied to all items
        // through a view sorted by KeyValue.
        string filter = db.GetPreferredSizesItemsFormat(22, 2, (int)profile[idCol], tableID, groupBy, "1");
        DataTable items = new DataView(db.GetPreferredSizesItems(), filter, "KeyValue", DataViewRowState.CurrentRows).ToTable();
        DataTable grades = db.getSelectionForPSList(items, db.GetPreferredSizesItemsKeyColumn(), table, keyCol, keyType, runNameCol);
        // Combining the four values in one tuple shows all of them when the check fails.
        Assert.Equal(("Standard", "Material", tableID, "S235 S355"), ((string)profile[nameCol], table,
            db.getPreferredSizesTableID(table), string.Join(" ", grades.Rows.Cast<DataRow>().Select(r => r[runNameCol]))));
    }

    [Fact]
    public void CoatingListSavesEditsAndReadsBack()
    {
        AstorCurrentAddIn db = AstorCurrentAddIn.Instance;
        // ItemArray returns a new array, so old keeps HDG's values; its entries 1 to 3 are passed
        // back in the order the edit takes them.
        object[] old = db.GetCoatingTable().Rows.Find("HDG").ItemArray;
        try
        {
            db.ModifyCoatingTable("HDG", "Galvanized", "Tester", "galv");
            db.ModifyCoatingTable("Duplex", "Duplex system", "Tester", "duplex");
            // A new material is stored under its key, not under its name.
            db.ModifyMaterialTable("S275", "Steel S275", 1, "7850", "STEEL", "Tester", "S275JR", "275", "", "");
            Assert.Equal("Steel S275", db.GetMaterialTable().Rows.Find("S275")?["RunName"]);
            DataTable coatings = db.GetCoatingTable();
            Assert.Equal(("Galvanized", "Tester", "Duplex system"), ((string)coatings.Rows.Find("HDG")["RunName"],
                (string)coatings.Rows.Find("HDG")["OwnerText"], (string)coatings.Rows.Find("Duplex")["RunName"]));
        }
        finally
        {
            db.ModifyCoatingTable("HDG", (string)old[1], (string)old[2], (string)old[3]);
            db.DeleteFromCoatingTable("Duplex");
            db.DeleteFromMaterialTable("S275");
        }
        // The restored row must equal the saved values field by field.
        Assert.Equal(old, db.GetCoatingTable().Rows.Find("HDG").ItemArray);
        Assert.Null(db.GetCoatingTable().Rows.Find("Duplex"));
    }
}
