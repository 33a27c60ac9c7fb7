/*
 * Converts screw grip-length rules between a ScrewNew database row and a four-row table of seven
 * rule columns. Each of the row's seven numbered slots holds a minimum and maximum grip length, a
 * screw length base and a screw length delta. CreateGripLengthTable reads one ScrewNew row and
 * turns each used slot into distance-unit display text. SetGripLengths parses such a text table
 * back into a ScrewNew-shaped row, and GetGripLengthsConvert parses it into a Double-typed table.
 * All three rely on the same row order: SVa, SVo, SLbase, SLdelta at indices 0 to 3. Further
 * helpers supply the column names, add up SetNutsBolts heights for a set, and query ScrewNew with
 * optional filters.
 */
using System;
using System.Data;
using Autodesk.RenreDex.DotNetRoots.Units;
using System.Collections;
using System.Globalization;

namespace Autodesk.RenreDex.DotNetRoots.DatabaseAccess
{
	public sealed partial class AstorBase : DatabaseAccessBasis
	{
		/// <summary>
		/// Macht aus einer ScrewNew-Zeile ein Datatable GripLengthsConvert (ehemals 'db_to_NominalGripLengthsConvert')
		/// </summary>
		public System.Data.DataTable CreateGripLengthTable(string standard, string material, double diameter, string set, UnitsSet unitSet, out int numItems)
		{
			// Every column is typed String because the cells receive formatted display text from
			// the distance unit, not numbers. Descr is added for layout but this method never
			// writes to it, so the caller is left to fill row labels.
			System.Data.DataTable GripLengthsConvert = new System.Data.DataTable();
			System.Data.DataColumn column = new System.Data.DataColumn();
			column.DataType = System.Type.GetType("System.String");
			column.ColumnName = "Descr";
			GripLengthsConvert.Columns.Add(column);
			column = new System.Data.DataColumn();
			column.DataType = System.Type.GetType("System.String");
			column.ColumnName = "Rule1";
			GripLengthsConvert.Columns.Add(column);
			column = new System.Data.DataColumn();
			column.DataType = System.Type.GetType("System.String");
			column.ColumnName = "Rule2";
			GripLengthsConvert.Columns.Add(column);
			column = new System.Data.DataColumn();
			column.DataType = System.Type.GetType("System.String");
			column.ColumnName = "Rule3";
			GripLengthsConvert.Columns.Add(column);
			column = new System.Data.DataColumn();
			column.DataType = System.Type.GetType("System.String");
			column.ColumnName = "Rule4";
			GripLengthsConvert.Columns.Add(column);
			column = new System.Data.DataColumn();
			column.DataType = System.Type.GetType("System.String");
			column.ColumnName = "Rule5";
			GripLengthsConvert.Columns.Add(column);
			column = new System.Data.DataColumn();
			column.DataType = System.Type.GetType("System.String");
			column.ColumnName = "Rule6";
			GripLengthsConvert.Columns.Add(column);
			column = new System.Data.DataColumn();
			column.DataType = System.Type.GetType("System.String");
			column.ColumnName = "Rule7";
			GripLengthsConvert.Columns.Add(column);
			// Zeilen template erstellen
			DataRow ADataRow1 = GripLengthsConvert.NewRow(); //SVa
			// NewRow only creates detached rows, so every cell stays DBNull until it is assigned.
			// The rows join the table at the end in SVa, SVo, SLbase, SLdelta order.
			// SetGripLengths and GetGripLengthsConvert read them back by those indices 0 to 3.
			DataRow ADataRow2 = GripLengthsConvert.NewRow(); //SVo
			DataRow ADataRow3 = GripLengthsConvert.NewRow(); //SLbase
			DataRow ADataRow4 = GripLengthsConvert.NewRow(); //SLdelta
            // The out value is reset before the query, so a caller gets 0 when no ScrewNew row
            // matches. The returned table then still has four rows, all of them empty.
            numItems = 0;
			// Basiswerte aus Datenbank holen (ScrewNew)
			string WhereExp = "SELECT * FROM [ScrewNew] WHERE [Standard] = '" + EscapeSqlText(standard) + "' AND [Material] = '" + EscapeSqlText(material) +
				"' AND [Diameter] = " + diameter.ToString(CultureInfo.InvariantCulture) + " AND [Set] = '" + EscapeSqlText(set) + "'";
			// Text values pass through EscapeSqlText and the diameter is formatted with the
			// invariant culture. Under a German culture 12.5 is therefore written as 12.5 rather
			// than 12,5, which would break the numeric comparison. Only the first matching row is
			// used.
			DataTable ScrewNewTable = this.ReadTable("ScrewNew", WhereExp);
			if (ScrewNewTable.Rows.Count > 0)
			{
                DataRow ScrewNewRow = ScrewNewTable.Rows[0];
                // NumberOfItems decides how many numbered slots are read. For example, 3 fills
                // Rule1 to Rule3, and Rule4 to Rule7 stay DBNull, whose ToString() is "". That
                // empty text is the marker the two parsing methods test for. A value of 0 or less
                // fills nothing, and anything above 7 still fills only seven columns.
                numItems = Convert.ToInt32(ScrewNewRow["NumberOfItems"]); 
                if (numItems > 0)
				{
					var SVa = Convert.ToDouble(ScrewNewRow["GripLengthMin1"]);
					// The stored number is shown through the unitSet's distance unit, so the text
					// follows whatever length unit is currently active. The same unit is used
					// later to parse the text back.
					ADataRow1["Rule1"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(SVa, false, false, false, false, ' ');
					var SVo = Convert.ToDouble(ScrewNewRow["GripLengthMax1"]);
					ADataRow2["Rule1"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(SVo, false, false, false, false, ' ');
					var SLbase = Convert.ToDouble(ScrewNewRow["ScrewLengthBase1"]);
					ADataRow3["Rule1"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(SLbase, false, false, false, false, ' ');
					var SLdelta = Convert.ToDouble(ScrewNewRow["ScrewLengthDelta1"]);
					ADataRow4["Rule1"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(SLdelta, false, false, false, false, ' ');
				}
				// The thresholds add up: each block runs when NumberOfItems exceeds its index, so
				// slot n is read only if n is less than or equal to NumberOfItems.
				if (numItems > 1)
				{
					var SVa = Convert.ToDouble(ScrewNewRow["GripLengthMin2"]);
					ADataRow1["Rule2"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(SVa, false, false, false, false, ' ');
					var SVo = Convert.ToDouble(ScrewNewRow["GripLengthMax2"]);
					ADataRow2["Rule2"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(SVo, false, false, false, false, ' ');
					var SLbase = Convert.ToDouble(ScrewNewRow["ScrewLengthBase2"]);
					ADataRow3["Rule2"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(SLbase, false, false, false, false, ' ');
					var SLdelta = Convert.ToDouble(ScrewNewRow["ScrewLengthDelta2"]);
					ADataRow4["Rule2"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(SLdelta, false, false, false, false, ' ');
				}
				if (numItems > 2)
				{
					var SVa = Convert.ToDouble(ScrewNewRow["GripLengthMin3"]);
					ADataRow1["Rule3"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(SVa, false, false, false, false, ' ');
					var SVo = Convert.ToDouble(ScrewNewRow["GripLengthMax3"]);
					ADataRow2["Rule3"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(SVo, false, false, false, false, ' ');
					var SLbase = Convert.ToDouble(ScrewNewRow["ScrewLengthBase3"]);
					ADataRow3["Rule3"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(SLbase, false, false, false, false, ' ');
					var SLdelta = Convert.ToDouble(ScrewNewRow["ScrewLengthDelta3"]);
					ADataRow4["Rule3"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(SLdelta, false, false, false, false, ' ');
				}
				// Slot 4 maps the GripLengthMin4/Max4 and ScrewLengthBase4/Delta4 columns into the
				// Rule4 cells of the four rows.
				if (numItems > 3)
				{
					var SVa = Convert.ToDouble(ScrewNewRow["GripLengthMin4"]);
					ADataRow1["Rule4"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(SVa, false, false, false, false, ' ');
					var SVo = Convert.ToDouble(ScrewNewRow["GripLengthMax4"]);
					ADataRow2["Rule4"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(SVo, false, false, false, false, ' ');
					var SLbase = Convert.ToDouble(ScrewNewRow["ScrewLengthBase4"]);
					ADataRow3["Rule4"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(SLbase, false, false, false, false, ' ');
					var SLdelta = Convert.ToDouble(ScrewNewRow["ScrewLengthDelta4"]);
					ADataRow4["Rule4"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(SLdelta, false, false, false, false, ' ');
				}
				// Slot 5 fills Rule5 only when NumberOfItems is at least 5.
				if (numItems > 4)
				{
					var SVa = Convert.ToDouble(ScrewNewRow["GripLengthMin5"]);
					ADataRow1["Rule5"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(SVa, false, false, false, false, ' ');
					var SVo = Convert.ToDouble(ScrewNewRow["GripLengthMax5"]);
					ADataRow2["Rule5"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(SVo, false, false, false, false, ' ');
					var SLbase = Convert.ToDouble(ScrewNewRow["ScrewLengthBase5"]);
					ADataRow3["Rule5"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(SLbase, false, false, false, false, ' ');
					var SLdelta = Convert.ToDouble(ScrewNewRow["ScrewLengthDelta5"]);
					ADataRow4["Rule5"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(SLdelta, false, false, false, false, ' ');
				}
				// Slot 6 fills Rule6 only when NumberOfItems is at least 6.
				if (numItems > 5)
				{
					var SVa = Convert.ToDouble(ScrewNewRow["GripLengthMin6"]);
					ADataRow1["Rule6"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(SVa, false, false, false, false, ' ');
					var SVo = Convert.ToDouble(ScrewNewRow["GripLengthMax6"]);
					ADataRow2["Rule6"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(SVo, false, false, false, false, ' ');
					var SLbase = Convert.ToDouble(ScrewNewRow["ScrewLengthBase6"]);
					ADataRow3["Rule6"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(SLbase, false, false, false, false, ' ');
					var SLdelta = Convert.ToDouble(ScrewNewRow["ScrewLengthDelta6"]);
					ADataRow4["Rule6"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(SLdelta, false, false, false, false, ' ');
				}
				// Slot 7 is the last one, so any NumberOfItems above 7 has no further effect.
				if (numItems > 6)
				{
					var SVa = Convert.ToDouble(ScrewNewRow["GripLengthMin7"]);
					ADataRow1["Rule7"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(SVa, false, false, false, false, ' ');
					var SVo = Convert.ToDouble(ScrewNewRow["GripLengthMax7"]);
					ADataRow2["Rule7"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(SVo, false, false, false, false, ' ');
					var SLbase = Convert.ToDouble(ScrewNewRow["ScrewLengthBase7"]);
					ADataRow3["Rule7"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(SLbase, false, false, false, false, ' ');
					var SLdelta = Convert.ToDouble(ScrewNewRow["ScrewLengthDelta7"]);
					ADataRow4["Rule7"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(SLdelta, false, false, false, false, ' ');
				}
			}
			// Zeilen hinzufügen
			GripLengthsConvert.Rows.Add(ADataRow1);
			GripLengthsConvert.Rows.Add(ADataRow2);
			GripLengthsConvert.Rows.Add(ADataRow3);
			GripLengthsConvert.Rows.Add(ADataRow4);
			// The table always has exactly four rows and eight columns, whether or not a ScrewNew
			// row was found.
			return GripLengthsConvert;
		}
		
		/// <summary>
		/// Writes the rules of a four-row text table, shaped like CreateGripLengthTable's result,
		/// into a ScrewNew-shaped row. Each cell is parsed back to a number with the unitSet's
		/// distance unit. A null table leaves the row untouched, including its NumberOfItems.
		/// Otherwise the table must have at least four rows in SVa, SVo, SLbase, SLdelta order.
		/// </summary>
		private void SetGripLengths(System.Data.DataTable table, System.Data.DataRow row, UnitsSet unitSet)
		{
			// Cnt is the number of rules written so far. Adding 1 to it gives the next free
			// numbered slot in the target row.
			int Cnt = 0;
            
			// Grip-Längen aus einem 'aus der Tabelle alles rausholen' holen (db_to_NominalGripLengthsConvert)
			// und in die 'db'-Variante rein (SetupScrewLengthRow)
			if (table != null)
			{
				//Prüflängen
				System.Data.DataRow RowSVa = table.Rows[0];
				System.Data.DataRow RowSVo = table.Rows[1];
				//Schraubenlänge
				System.Data.DataRow RowSLbase = table.Rows[2];
				// The SVa cell alone decides whether a rule column counts as filled. The SVo,
				// SLbase and SLdelta cells of that column are parsed without their own emptiness
				// check.
				System.Data.DataRow RowSLdelta = table.Rows[3];
				if (RowSVa["Rule1"].ToString() != "")
				{
                    // In slot 1 Cnt is still 0, so the column names are written literally. The
                    // later blocks compute the slot from Cnt instead.
                    row["GripLengthMin1"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSVa["Rule1"].ToString());
					row["GripLengthMax1"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSVo["Rule1"].ToString());
					row["ScrewLengthBase1"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSLbase["Rule1"].ToString());
					row["ScrewLengthDelta1"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSLdelta["Rule1"].ToString());
					// Cnt counts filled columns; filled rules are packed into consecutive slots,
					// so NumberOfItems always matches the slots CreateGripLengthTable reads on
					// reload.
					Cnt++;
				}
				// For example, suppose Rule1 is empty and Rule2 and Rule4 are filled. Rule2 goes
				// to slot 1 and Rule4 to slot 2, and NumberOfItems becomes 2. Slots above the last
				// written one keep whatever values the row held before.
				if (RowSVa["Rule2"].ToString() != "")
				{
                    row["GripLengthMin" + (Cnt + 1)] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSVa["Rule2"].ToString());
					row["GripLengthMax" + (Cnt + 1)] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSVo["Rule2"].ToString());
					row["ScrewLengthBase" + (Cnt + 1)] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSLbase["Rule2"].ToString());
					row["ScrewLengthDelta" + (Cnt + 1)] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSLdelta["Rule2"].ToString());
					Cnt++;
				}
				if (RowSVa["Rule3"].ToString() != "")
				{
                    row["GripLengthMin" + (Cnt + 1)] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSVa["Rule3"].ToString());
					row["GripLengthMax" + (Cnt + 1)] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSVo["Rule3"].ToString());
					row["ScrewLengthBase" + (Cnt + 1)] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSLbase["Rule3"].ToString());
					row["ScrewLengthDelta" + (Cnt + 1)] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSLdelta["Rule3"].ToString());
					Cnt++;
				}
				// The same packing applies here: Rule4 lands in slot Cnt + 1, whatever columns
				// before it were skipped.
				if (RowSVa["Rule4"].ToString() != "")
				{
                    row["GripLengthMin" + (Cnt + 1)] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSVa["Rule4"].ToString());
					row["GripLengthMax" + (Cnt + 1)] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSVo["Rule4"].ToString());
					row["ScrewLengthBase" + (Cnt + 1)] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSLbase["Rule4"].ToString());
					row["ScrewLengthDelta" + (Cnt + 1)] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSLdelta["Rule4"].ToString());
					Cnt++;
				}
				if (RowSVa["Rule5"].ToString() != "")
				{
                    row["GripLengthMin" + (Cnt + 1)] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSVa["Rule5"].ToString());
					row["GripLengthMax" + (Cnt + 1)] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSVo["Rule5"].ToString());
					row["ScrewLengthBase" + (Cnt + 1)] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSLbase["Rule5"].ToString());
					row["ScrewLengthDelta" + (Cnt + 1)] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSLdelta["Rule5"].ToString());
					Cnt++;
				}
				if (RowSVa["Rule6"].ToString() != "")
				{
                    row["GripLengthMin" + (Cnt + 1)] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSVa["Rule6"].ToString());
					row["GripLengthMax" + (Cnt + 1)] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSVo["Rule6"].ToString());
					row["ScrewLengthBase" + (Cnt + 1)] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSLbase["Rule6"].ToString());
					row["ScrewLengthDelta" + (Cnt + 1)] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSLdelta["Rule6"].ToString());
					Cnt++;
				}
				// With all seven columns filled, Cnt reaches 7 and the last block writes slot 7.
				if (RowSVa["Rule7"].ToString() != "")
				{
                    row["GripLengthMin" + (Cnt + 1)] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSVa["Rule7"].ToString());
					row["GripLengthMax" + (Cnt + 1)] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSVo["Rule7"].ToString());
					row["ScrewLengthBase" + (Cnt + 1)] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSLbase["Rule7"].ToString());
					row["ScrewLengthDelta" + (Cnt + 1)] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSLdelta["Rule7"].ToString());
					Cnt++;
				}
				// This is written only when the table is not null. It sets how many packed slots
				// CreateGripLengthTable will read from this row later.
				row["NumberOfItems"] = Cnt;
			}
		}
        /// <summary>
        /// Soll die gleiche Tabelle ausgeben, die auch GetGripLength in einer Tabelle schreibt (früher 'db_to_GripLengthsConvert')
        /// </summary>
        public System.Data.DataTable GetGripLengthsConvert(System.Data.DataTable table, UnitsSet unitSet)
        {
            // Umwandlung der Längenangaben in die aktuelle Längeneinheit
            System.Data.DataTable GripLengthsConvert = new System.Data.DataTable();
            // This table has the same layout as CreateGripLengthTable's, but the Rule columns are
            // Double. The parsed numbers are stored as numbers, and unfilled cells stay DBNull.
            // Unlike SetGripLengths, every rule keeps its own column here and nothing is packed.
            System.Data.DataColumn column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Descr";
            GripLengthsConvert.Columns.Add(column);
            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "Rule1";
            GripLengthsConvert.Columns.Add(column);
            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "Rule2";
            GripLengthsConvert.Columns.Add(column);
            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "Rule3";
            GripLengthsConvert.Columns.Add(column);
            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "Rule4";
            GripLengthsConvert.Columns.Add(column);
            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "Rule5";
            GripLengthsConvert.Columns.Add(column);
            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "Rule6";
            GripLengthsConvert.Columns.Add(column);
            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "Rule7";
            GripLengthsConvert.Columns.Add(column);

            // Zeilen template erstellen
            System.Data.DataRow ADataRow1 = GripLengthsConvert.NewRow(); //SVa
            // These rows stay detached and all-DBNull until they are filled below and added at the
            // end in SVa, SVo, SLbase, SLdelta order.
            System.Data.DataRow ADataRow2 = GripLengthsConvert.NewRow(); //SVo
            System.Data.DataRow ADataRow3 = GripLengthsConvert.NewRow(); //SLbase
            System.Data.DataRow ADataRow4 = GripLengthsConvert.NewRow(); //SLdelta
            // A null input produces four empty rows instead of an exception. A non-null input
            // needs at least four rows in the shared order.
            if (table != null)
            {
                System.Data.DataRow RowSVa = table.Rows[0];
                System.Data.DataRow RowSVo = table.Rows[1];
                System.Data.DataRow RowSLbase = table.Rows[2];
                System.Data.DataRow RowSLdelta = table.Rows[3];
                // As in SetGripLengths, an empty SVa cell skips the whole column. The three nested
                // checks leave an empty SVo, SLbase or SLdelta cell as DBNull instead of handing
                // "" to GetDoubleValue.
                if (RowSVa["Rule1"].ToString() != "")
                {
                    ADataRow1["Rule1"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSVa["Rule1"].ToString());
                    if (RowSVo["Rule1"].ToString() != "")
                    {
                        ADataRow2["Rule1"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSVo["Rule1"].ToString());
                    }
                    if (RowSLbase["Rule1"].ToString() != "")
                    {
                        ADataRow3["Rule1"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSLbase["Rule1"].ToString());
                    }
                    if (RowSLdelta["Rule1"].ToString() != "")
                    {
                        ADataRow4["Rule1"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSLdelta["Rule1"].ToString());
                    }
                }
                // Column Rule2 is converted with the same gate and checks as Rule1.
                if (RowSVa["Rule2"].ToString() != "")
                {
                    ADataRow1["Rule2"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSVa["Rule2"].ToString());
                    if (RowSVo["Rule2"].ToString() != "")
                    {
                        ADataRow2["Rule2"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSVo["Rule2"].ToString());
                    }
                    if (RowSLbase["Rule2"].ToString() != "")
                    {
                        ADataRow3["Rule2"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSLbase["Rule2"].ToString());
                    }
                    if (RowSLdelta["Rule2"].ToString() != "")
                    {
                        ADataRow4["Rule2"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSLdelta["Rule2"].ToString());
                    }
                }
                // Column Rule3 is handled in the same way, so a partly filled column gives partly
                // filled numeric cells.
                if (RowSVa["Rule3"].ToString() != "")
                {
                    ADataRow1["Rule3"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSVa["Rule3"].ToString());
                    if (RowSVo["Rule3"].ToString() != "")
                    {
                        ADataRow2["Rule3"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSVo["Rule3"].ToString());
                    }
                    if (RowSLbase["Rule3"].ToString() != "")
                    {
                        ADataRow3["Rule3"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSLbase["Rule3"].ToString());
                    }
                    if (RowSLdelta["Rule3"].ToString() != "")
                    {
                        ADataRow4["Rule3"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSLdelta["Rule3"].ToString());
                    }
                }
                // Column Rule4 follows the same pattern: SVa is required and the other three cells
                // are each optional.
                if (RowSVa["Rule4"].ToString() != "")
                {
                    ADataRow1["Rule4"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSVa["Rule4"].ToString());
                    if (RowSVo["Rule4"].ToString() != "")
                    {
                        ADataRow2["Rule4"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSVo["Rule4"].ToString());
                    }
                    if (RowSLbase["Rule4"].ToString() != "")
                    {
                        ADataRow3["Rule4"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSLbase["Rule4"].ToString());
                    }
                    if (RowSLdelta["Rule4"].ToString() != "")
                    {
                        ADataRow4["Rule4"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSLdelta["Rule4"].ToString());
                    }
                }
                // The SVa cell gates column Rule5, and its other three cells are then parsed
                // directly.
                if (RowSVa["Rule5"].ToString() != "")
                {
                    ADataRow1["Rule5"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSVa["Rule5"].ToString());
                    ADataRow2["Rule5"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSVo["Rule5"].ToString());
                    ADataRow3["Rule5"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSLbase["Rule5"].ToString());
                    ADataRow4["Rule5"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSLdelta["Rule5"].ToString());
                }
                if (RowSVa["Rule6"].ToString() != "")
                {
                    ADataRow1["Rule6"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSVa["Rule6"].ToString());
                    if (RowSVo["Rule6"].ToString() != "")
                    {
                        ADataRow2["Rule6"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSVo["Rule6"].ToString());
                    }
                    if (RowSLbase["Rule6"].ToString() != "")
                    {
                        ADataRow3["Rule6"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSLbase["Rule6"].ToString());
                    }
                    if (RowSLdelta["Rule6"].ToString() != "")
                    {
                        ADataRow4["Rule6"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSLdelta["Rule6"].ToString());
                    }
                }
                // Column Rule7 is the last one read from the input table.
                if (RowSVa["Rule7"].ToString() != "")
                {
                    ADataRow1["Rule7"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSVa["Rule7"].ToString());
                    if (RowSVo["Rule7"].ToString() != "")
                    {
                        ADataRow2["Rule7"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSVo["Rule7"].ToString());
                    }
                    if (RowSLbase["Rule7"].ToString() != "")
                    {
                        ADataRow3["Rule7"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSLbase["Rule7"].ToString());
                    }
                    if (RowSLdelta["Rule7"].ToString() != "")
                    {
                        ADataRow4["Rule7"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(RowSLdelta["Rule7"].ToString());
                    }
                }
            }
            // Zeilen hinzufügen
            GripLengthsConvert.Rows.Add(ADataRow1);
            // The order in which the rows are added fixes the row indices that callers use to find
            // each value.
            GripLengthsConvert.Rows.Add(ADataRow2);
            GripLengthsConvert.Rows.Add(ADataRow3);
            GripLengthsConvert.Rows.Add(ADataRow4);
            return GripLengthsConvert;
        }
        /// <summary>
        /// Sets up an Arraylist with the names of the Boltstable columns for the grip lengths.
        /// </summary>
        /// <param name="columns">arraylist of column caption resource ids</param>
        /// <returns>arraylist with names of columns</returns>
        public ArrayList GetBoltGripLengthsColumns(out ArrayList columns)
        {
            // The two lists line up by index. Entry i of columns is the caption resource id for
            // the column named in entry i of the returned list. There are eight entries each:
            // Descr plus Rule1 to Rule7. Every caption uses the same id.
            columns = new ArrayList();
            ArrayList retval = new ArrayList();
            try
            {
                // This id is given for Descr as well as for each of the seven Rule columns.
                columns.Add("IDS_BOLTS_RULE");
                columns.Add("IDS_BOLTS_RULE");
                columns.Add("IDS_BOLTS_RULE");
                columns.Add("IDS_BOLTS_RULE");
                columns.Add("IDS_BOLTS_RULE");
                columns.Add("IDS_BOLTS_RULE");
                columns.Add("IDS_BOLTS_RULE");
                columns.Add("IDS_BOLTS_RULE");
                // These names match the column names built by CreateGripLengthTable and
                // GetGripLengthsConvert.
                retval.Add("Descr");
                retval.Add("Rule1");
                retval.Add("Rule2");
                retval.Add("Rule3");
                retval.Add("Rule4");
                retval.Add("Rule5");
                retval.Add("Rule6");
                retval.Add("Rule7");
                return retval;
            }
            catch
            {
                // If the catch runs, the caller gets null while the out list may already hold some
                // entries.
                return null;
            }
        }
        /// <summary>
        /// Pass the selected SetParameters along and it returns nut type stackup height - used for setting bolt length
        /// </summary>
        public double GetHeightFromSetParameterTable(System.Data.DataTable table)
        {
            // get from database
            string sStandard = "";
            // These three hold the lookup key of the current row only; each pass of the loop
            // overwrites them.
            double dDiameterReal = 0.0;
            string sGrade = "";
            // calculate length
            const int MaxPos = 6;
            double length = 0;
            // The table must not be null and must have Position, Type, DiameterReal and Grade
            // columns. An empty table returns 0.
            int numofelements = table.Rows.Count;
            // An empty filter selects every row, sorted by Position from highest to lowest. With
            // Positions 1 to 8, the cap of six sums the rows at Positions 8, 7, 6, 5, 4 and 3.
            DataRow[] dr = table.Select("", "Position DESC");
            if (numofelements > MaxPos)
            {
                numofelements = MaxPos;
            }
            if (numofelements > 0)
            {
                for (int i = 0; i < numofelements; i++)
                {
                    System.Data.DataRow row = dr[i];
                    // The row's Type is the Standard key and its Grade is the Material key for the
                    // SetNutsBolts lookup.
                    sStandard = row["Type"].ToString();
                    dDiameterReal = Convert.ToDouble(row["DiameterReal"]);
                    sGrade = row["Grade"].ToString();
                    // A row that finds no SetNutsBolts entry, or whose lookup fails, adds 0. It
                    // lowers the total but does not stop the loop.
                    length = length + this.GetSetNutsBoltsHeight(sStandard, sGrade, dDiameterReal);
                }
            }
            return length;
        }
        public double GetSetNutsBoltsHeight(string Standard, string Material, double Diameter)
        {
            try
            {
                double Height = 0;
                // The diameter is formatted with the invariant culture, so it is written with a
                // decimal point whatever the current culture is.
                string WhereExp = "SELECT [Height] FROM [SetNutsBolts] WHERE [Standard] = '" + EscapeSqlText(Standard) + "' AND [Material] = '" + EscapeSqlText(Material) + "' AND [Diameter] = " + Diameter.ToString(CultureInfo.InvariantCulture);
                DataTable BoltsTable = this.ReadTable("SetNutsBolts", WhereExp);
                if (BoltsTable.Rows.Count > 0)
                {
                    DataRow tBoltsTable = BoltsTable.Rows[0];
                    Height = Convert.ToDouble(tBoltsTable["Height"]);
                }
                return Height;
            }
            catch (Exception)
            {
                return 0.0;
            }
        }
        /// <summary>
        /// Builds a ScrewNew query whose filters depend on which arguments are given. The Standard
        /// filter is required: an empty Name returns null without querying. An empty Grade drops
        /// the Material filter, and a Diameter of 0 or less drops the diameter filter. For example,
        /// Name "X", Grade "" and Diameter 0 return every ScrewNew row of standard X.
        /// </summary>
        public DataTable GetScrewNewRows(string Name, string Grade, double Diameter)
        {
            try
            {
                if (Name != "")
                {
                    string WhereExp = "SELECT * FROM [ScrewNew] WHERE [Standard] = '" + EscapeSqlText(Name) + "'";
                    // Each optional filter is added as a further AND condition, with its text
                    // escaped in the same way as the Standard value.
                    if (Grade != "") { WhereExp = WhereExp + " AND [Material] = '" + EscapeSqlText(Grade) + "'"; }
                    if (Diameter > 0) { WhereExp = WhereExp + " AND [Diameter] = " + Diameter.ToString(CultureInfo.InvariantCulture); }
                    return this.ReadTable("ScrewNew", WhereExp);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                // A failing read returns null, the same value as an empty Name, so callers must
                // check for null in both cases.
                return null;
            }
        }
        /// <summary>
        /// Doubles every single quote so the value stays inside its quoted SQL literal. For
        /// example, A'B becomes A''B. A null value returns null, which C# string concatenation
        /// treats as empty, so the literal becomes ''.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
