namespace Autodesk.RenreDex.DotNetRoots.DatabaseAccess
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Data.Odbc;
	using System.Globalization;
	using Autodesk.RenreDex.DotNetRoots.Units;
	using DSCROOTSCOMLib;

	/// <summary>
	/// Database access for the AstorBase tables.
	/// </summary>
	public sealed partial class AstorBase : DatabaseAccessBasis
	{
		#region Public function

		/// <summary>
		/// Modify the database row manual. This function has to be used instead of CopyNavigationPropertyRow.
		/// </summary>
		/// <param name="newRow">DataRow to modify.</param>
		/// <param name="standard">New standard.</param>
		public void ModifyBoltStandard(DataRow newRow, string standard)
		{
			// These setters write only the key column. The caller adds the row or updates the
			// table.
			newRow["Standard"] = standard;
		}

		/// <summary>
		/// Modify the database row manual. This function has to be used instead of CopyNavigationPropertyRow.
		/// </summary>
		/// <param name="newRow">DataRow to modify.</param>
		/// <param name="grade">New grade.</param>
		public void ModifyBoltGrade(DataRow newRow, string grade)
		{
			newRow["Material"] = grade;
		}

		/// <summary>
		/// Modify the database row manual. This function has to be used instead of CopyNavigationPropertyRow.
		/// </summary>
		/// <param name="newRow">DataRow to modify.</param>
		/// <param name="diameter">New diameter.</param>
		public void ModifyBoltDiameter(DataRow newRow, double diameter)
		{
			newRow["Diameter"] = diameter;
		}

		/// <summary>
		/// Modify the database row manual. This function has to be used instead of CopyNavigationPropertyRow.
		/// </summary>
		/// <param name="newRow">DataRow to modify.</param>
		/// <param name="setname">New name of the set.</param>
		public void ModifyBoltSet(DataRow newRow, string setname)
		{
			newRow["Set"] = setname;
		}

		/// <summary>
		/// Get the table SetBolts.
		/// </summary>
		/// <returns>The declared table as a DataTable.</returns>
		public DataTable GetSetBoltsTable()
		{
			DataTable newTable = new DataTable("SetBolts");
			using (OdbcConnection ODBCconn = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
			{
				string selectString = string.Format("SELECT * FROM {0}", "SetBolts");
				OdbcDataAdapter ODBCdap = new OdbcDataAdapter();
				ODBCdap.SelectCommand = new OdbcCommand(selectString, ODBCconn);
				OdbcCommandBuilder ODBCcmd = new OdbcCommandBuilder(ODBCdap);
				// Brackets quote identifiers in the generated commands, because column names such
				// as Set, Type and Name are reserved words.
				ODBCcmd.QuotePrefix = "[";
				ODBCcmd.QuoteSuffix = "]";
				ODBCconn.Open();
				// FillSchema loads the primary key, which both the command builder and
				// Select-based matching need to produce update and delete commands.
				ODBCdap.FillSchema(newTable, SchemaType.Source);
				ODBCdap.Fill(newTable);
				ODBCdap.Dispose();
				ODBCconn.Close();
			}

			return newTable;
		}


		/// <summary>
		/// Get the Rows of table SetBolts.
		/// </summary>
		/// <returns>The declared table as a DataTable.</returns>
		public DataTable GetSetBoltsRows(string Name, string Grade, double Diameter)
		{
			try
			{
				// An empty Name returns null rather than the whole table. A Grade of "" or a
				// Diameter of 0 or less widens the query to every grade or diameter. Any error
				// also returns null, so callers must check for null.
				if (Name != "")
				{
					string selectString = "SELECT * FROM [SetBolts] WHERE [Standard] = '" + EscapeSqlLiteral(Name) + "'";

					if (Grade != "")
					{
						selectString = selectString + " AND [Material] = '" + EscapeSqlLiteral(Grade) + "'";
					}

					if (Diameter > 0.0)
					{
						// The diameter is written with the current culture's number format. Where
						// the decimal separator is a comma, a fractional diameter makes invalid
						// SQL, and the catch returns null.
						selectString = selectString + " AND [Diameter] = " + Diameter.ToString(CultureInfo.InvariantCulture);
					}

					// ReadTable is used here, but GetSetBoltsTable opens its own adapter with a
					// schema, because the table it returns is later passed to SaveSetBoltsTable.
					return ReadTable("SetBolts", selectString);

				}
				else
				{
					return null;
				}
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// The layout matches SetBolts, except that Length and Weight are strings for display and
		/// OrigLength is added. OrigLength is not written back to the database.
		/// </summary>
		private DataTable CreateConvertedSetBoltsTable()
		{
			DataTable newTable = new DataTable();

			//	create columns
			DataColumn col = new DataColumn();
			col.DataType = System.Type.GetType("System.String");
			col.ColumnName = "Standard";
			newTable.Columns.Add(col);

			col = new DataColumn();
			col.DataType = System.Type.GetType("System.String");
			col.ColumnName = "Material";
			newTable.Columns.Add(col);

			col = new DataColumn();
			col.DataType = System.Type.GetType("System.Double");
			col.ColumnName = "Diameter";
			newTable.Columns.Add(col);

			col = new DataColumn();
			col.DataType = System.Type.GetType("System.String");
			col.ColumnName = "Length";
			newTable.Columns.Add(col);

			col = new DataColumn();
			col.DataType = System.Type.GetType("System.Double");
			col.ColumnName = "ScrewHeadOuterDiameter";
			newTable.Columns.Add(col);

			col = new DataColumn();
			col.DataType = System.Type.GetType("System.Double");
			col.ColumnName = "HeadHeight";
			newTable.Columns.Add(col);

			col = new DataColumn();
			col.DataType = System.Type.GetType("System.Double");
			col.ColumnName = "NumberOfCorners";
			newTable.Columns.Add(col);

			col = new DataColumn();
			col.DataType = System.Type.GetType("System.String");
			col.ColumnName = "Name";
			newTable.Columns.Add(col);

			col = new DataColumn();
			col.DataType = System.Type.GetType("System.String");
			col.ColumnName = "Weight";
			newTable.Columns.Add(col);

			col = new DataColumn();
			col.DataType = System.Type.GetType("System.String");
			col.ColumnName = "ItemNumber";
			newTable.Columns.Add(col);

			col = new DataColumn();
			col.DataType = System.Type.GetType("System.Double");
			col.ColumnName = "MountingType";
			newTable.Columns.Add(col);

			col = new DataColumn();
			col.DataType = System.Type.GetType("System.String");
			col.ColumnName = "AdditionalText";
			newTable.Columns.Add(col);

			col = new DataColumn();
			col.DataType = System.Type.GetType("System.Double");
			col.ColumnName = "ClipLength";
			newTable.Columns.Add(col);

			col = new DataColumn();
			col.DataType = System.Type.GetType("System.Double");
			// The column name is spelled "HoleTolernace", matching the SetBolts table column.
			// ScrewNew uses "HoleTolerance", so the two must not be merged.
			col.ColumnName = "HoleTolernace";
			newTable.Columns.Add(col);

			col = new DataColumn();
			col.DataType = System.Type.GetType("System.String");
			col.ColumnName = "OwnerText";
			newTable.Columns.Add(col);

			col = new DataColumn();
			col.DataType = System.Type.GetType("System.String");
			col.ColumnName = "Source";
			newTable.Columns.Add(col);

			col = new DataColumn();
			col.DataType = System.Type.GetType("System.Int32");
			col.ColumnName = "Type";
			newTable.Columns.Add(col);

			col = new DataColumn();
			col.DataType = System.Type.GetType("System.Double");
			col.ColumnName = "OrigLength";
			newTable.Columns.Add(col);

			return newTable;
		}


		/// <summary>
		/// Returns the Length Column name for SetBolts.
		/// </summary>
		/// <returns>The name of the column as a string</returns>
		public string GetSetBoltsLengthColName()
		{
			return "Length";
		}

		/// <summary>
		/// Converts the Table original Table to a new Table with changed displayed distance values in a string
		/// and another weight.
		/// </summary>
		/// <param name="unitSet">UnitSet object for converting distance values to strings.</param>
		/// <param name="unitSetW">UnitSet object for converting weight values to strings.</param>
		/// <returns>The declared table as a DataTable.</returns>
		public DataTable GetConvertedSetBoltsTable(UnitsSet unitSet, UnitsSet unitSetW)
		{
			DataTable origTable = GetSetBoltsTable();
			DataTable convTable = CreateConvertedSetBoltsTable();

			//	handle rows
			foreach (DataRow oldRow in origTable.Rows)
			{
				DataRow newRow = convTable.NewRow();

				newRow["Standard"] = oldRow["Standard"];
				newRow["Material"] = oldRow["Material"];
				newRow["Diameter"] = oldRow["Diameter"];
				newRow["ScrewHeadOuterDiameter"] = oldRow["ScrewHeadOuterDiameter"];
				newRow["HeadHeight"] = oldRow["HeadHeight"];
				newRow["NumberOfCorners"] = oldRow["NumberOfCorners"];
				newRow["Name"] = oldRow["Name"];
				newRow["OwnerText"] = oldRow["OwnerText"];
				newRow["Source"] = oldRow["Source"];
				newRow["Type"] = oldRow["Type"];
				newRow["ItemNumber"] = oldRow["ItemNumber"];
				newRow["MountingType"] = oldRow["MountingType"];
				newRow["AdditionalText"] = oldRow["AdditionalText"];
				newRow["ClipLength"] = oldRow["ClipLength"];
				newRow["HoleTolernace"] = oldRow["HoleTolernace"];

				//	convert length
				if (oldRow["Length"].ToString() != "")
				{
					// Only the display string is kept in Length. The raw number goes to
					// OrigLength, which is used for sorting and for finding the original row again
					// when saving.
					newRow["Length"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(Convert.ToDouble(oldRow["Length"]), false, false, false, false, ' ');
					newRow["OrigLength"] = oldRow["Length"];
				}

				//	convert weight
				if (oldRow["Weight"].ToString() != "")
				{
					// The stored weight is multiplied by 1000 before it is shown, so the database
					// unit is a thousand times the unit that kWeight expects. ConvertSetBoltsRow
					// divides by 1000 on the way back; the two factors must stay paired. For
					// example, a stored weight of 0.05 is shown from 50.
					newRow["Weight"] = unitSetW.GetUnit(Unit.eUnitType.kWeight).GetDisplayString((Convert.ToDouble(oldRow["Weight"]) * 1000), false, false, false, false, ' ');
				}

				convTable.Rows.Add(newRow);
			}

			// AcceptChanges marks every row as Unchanged, so that ConvertSetBoltsTableRows later
			// sees only the user's edits as Deleted, Modified or Added.
			convTable.AcceptChanges();

			//	return conv table
			return convTable;
		}

		/// <summary>
		/// Converts changes made in a converted Table with changed distance values (string representation) to the original table.
		/// </summary>
		/// <param name="convTable">Converted table.</param>
		/// <param name="origTable">Original table.</param>
		/// /// <param name="unitSet">UnitSet object for converting distance values to strings.</param>
		/// <param name="unitSetW">UnitSet object for converting weight values to strings.</param>
		public void ConvertSetBoltsTableRows(DataTable convTable, DataTable origTable, UnitsSet unitSet, UnitsSet unitSetW)
		{
			//	iterate changed rows
			foreach (DataRow convRow in convTable.Rows)
			{
				// if deleted delete/correspondig row in orig table
				if (convRow.RowState == DataRowState.Deleted)
				{
					try
					{
						// RejectChanges restores a deleted row so its original key values can be
						// read; reading fields of a row still in the Deleted state throws. The row
						// is deleted again after the original row is found.
						convRow.RejectChanges();
						//	get standard/grade
						string standard = convRow["Standard"].ToString();
						string grade = convRow["Material"].ToString();
						double diameter = Convert.ToDouble(convRow["Diameter"]);
						// OrigLength holds the stored length in database units, set when the
						// converted table was built. The displayed Length string cannot be used as
						// a key because the user may have changed it or it may be rounded.
						double length = Convert.ToDouble(convRow["OrigLength"]);

						//	retrive corresponding row from orig db
						string filter = "Standard = '" + EscapeSqlLiteral(standard) + "' AND Material = '" + EscapeSqlLiteral(grade) + "' AND Diameter = " + diameter.ToString(CultureInfo.InvariantCulture) + " AND Length = " + length.ToString(CultureInfo.InvariantCulture);
						// When several original rows match, only the first one is deleted.
						DataRow[] origRows = origTable.Select(filter);
						if (origRows.Length > 0)
						{
							DataRow origRow = origRows[0];
							origRow.Delete();
						}

						//	delete conv row
						convRow.Delete();
					}
					catch (Exception)
					{	//	if deleted row isnt't in orig table
						continue;
					}
				}

				//	if modified update corresponding row in orig table
				else if (convRow.RowState == DataRowState.Modified)
				{
					try
					{

						//	get standard/grade
						string standard = convRow["Standard", DataRowVersion.Original].ToString();
						string grade = convRow["Material", DataRowVersion.Original].ToString();
						double diameter = Convert.ToDouble(convRow["Diameter", DataRowVersion.Original]);
						double length = Convert.ToDouble(convRow["OrigLength", DataRowVersion.Original]);

						//	retrive corresponding row from orig db
						string filter = "Standard = '" + EscapeSqlLiteral(standard) + "' AND Material = '" + EscapeSqlLiteral(grade) + "' AND Diameter = " + diameter.ToString(CultureInfo.InvariantCulture) + " AND Length = " + length.ToString(CultureInfo.InvariantCulture);
						DataRow[] bestGripRows = origTable.Select(filter);
						if (bestGripRows.Length > 0)
						{
							//	update
							DataRow bestGripRow = bestGripRows[0];
							ConvertSetBoltsRow(convRow, bestGripRow, unitSet, unitSetW);
							
						}
						else
						{
							//	insert
							DataRow newRow = origTable.NewRow();
							// A modified row with no matching original row is inserted as a new
							// row rather than dropped.
							this.ConvertSetBoltsRow(convRow, newRow, unitSet, unitSetW);
							origTable.Rows.Add(newRow);
						}
					}
					catch (Exception)
					{	//	if modified row in orig table doesn't exist and cannot be added
						//	ignore change (ignored changes are lost) and retrieve original from orig table
						continue;
					}
				}

				else if (convRow.RowState == DataRowState.Added)
				{
					try
					{
						DataRow newRow = origTable.NewRow();
						// An added row gets OrigLength only from ModifySetBoltsRow or
						// ModifySetBoltsStudRow, but it is copied here whether or not OrigLength
						// is set, because ConvertSetBoltsRow never reads that column.
						ConvertSetBoltsRow(convRow, newRow, unitSet, unitSetW);
						origTable.Rows.Add(newRow);
					}
					catch (Exception)
					{	//	if added row in orig table already exist and cannot be modified
						//	ignore change (ignored changes are lost) and retrieve original from orig table
						continue;
					}
				}
			}
		}

		/// <summary>
		/// Converts a converted datarow with changed distance values (string representation).
		/// </summary>
		/// <param name="convRow">Converted row.</param>
		/// <param name="origRow">Original row.</param>
		/// /// <param name="unitSet">UnitSet object for converting distance values to strings.</param>
		/// <param name="unitSetW">UnitSet object for converting weight values to strings.</param>
		private void ConvertSetBoltsRow(DataRow convRow, DataRow origRow, UnitsSet unitSet, UnitsSet unitSetW)
		{
			origRow["Standard"] = convRow["Standard"];
			origRow["Material"] = convRow["Material"];
			origRow["Diameter"] = convRow["Diameter"];
			origRow["ScrewHeadOuterDiameter"] = convRow["ScrewHeadOuterDiameter"];
			origRow["HeadHeight"] = convRow["HeadHeight"];
			origRow["NumberOfCorners"] = convRow["NumberOfCorners"];
			origRow["Name"] = convRow["Name"];
			origRow["OwnerText"] = convRow["OwnerText"];
			origRow["Source"] = convRow["Source"];
			origRow["Type"] = convRow["Type"];
			origRow["ItemNumber"] = convRow["ItemNumber"];
			origRow["MountingType"] = convRow["MountingType"];
			origRow["AdditionalText"] = convRow["AdditionalText"];
			origRow["ClipLength"] = convRow["ClipLength"];
			origRow["HoleTolernace"] = convRow["HoleTolernace"];

			//	convert length
			if (convRow["Length"].ToString() != "" && IsDisplayValueChanged(convRow, origRow, "Length"))
			{
				// Empty Length or Weight cells leave the original column unchanged, so clearing a
				// value in the grid never clears it in the database.
				origRow["Length"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(convRow["Length"].ToString());
			}

			//	convert weight
			if (convRow["Weight"].ToString() != "" && IsDisplayValueChanged(convRow, origRow, "Weight"))
			{
				// This is the inverse of the factor of 1000 used in GetConvertedSetBoltsTable. For
				// example, an entry of 50 is stored as 0.05.
				origRow["Weight"] = unitSetW.GetUnit(Unit.eUnitType.kWeight).GetDoubleValue(convRow["Weight"].ToString())/1000;
			}
		}

		/// <summary>
		/// Get the list of columns which has to replaced by specific string representations.
		/// </summary>
		/// <param name="columns">List of column names in database (with text information as resource file key)</param>
		/// <returns>Names of columns with Unit information.</returns>
		public ArrayList GetSetBoltsColumns(out ArrayList columns)
		{
			try
			{
				columns = new ArrayList();
				ArrayList columnsDB = new ArrayList();

				columns.Add("IDS_ANCHORS_LENGTH");
				columnsDB.Add("Length");

				columns.Add("IDS_ANCHORS_WEIGHT");
				columnsDB.Add("Weight");

				columns.Add("IDS_ANCHORS_PARTNAME");
				columnsDB.Add("Name");

				return columnsDB;
			}
			catch (Exception)
			{
				columns = null;
				return null;
			}
		}

		/// <summary>
		/// Returns the filter criteria to handle the row in the SetBolts table.
		/// </summary>
		/// <param name="standard">Standard of the row.</param>
		/// <param name="material">Material of the row.</param>
		/// <param name="diam">Diameter of the row.</param>
		/// <returns>Filter criteria as string.</returns>
		public string GetSetBoltsFilterCriteria(string standard, string material, double diam)
		{
			string filter = "Standard = '" + standard + "'";

			if (material != "")
			{
				filter = filter + " AND Material = '" + material + "'";
			}

			// A diameter of -1 leaves the diameter out of the filter, and an empty material leaves
			// the material out. Standard is always part of the filter. Values are inserted without
			// doubling quotes.
			if (diam != -1.0)
			{
				filter = filter + " AND Diameter = " + diam.ToString(CultureInfo.InvariantCulture);
			}

			return filter;
		}

		/// <summary>
		/// Copy a row in the SetBolts table.
		/// </summary>
		/// <param name="newRow">The row to fill in.</param>
		/// <param name="oldRow">The row to copy.</param>
		public void CopySetBoltsRow(DataRow newRow, DataRow oldRow)
		{
			newRow["Standard"] = oldRow["Standard"];
			newRow["Material"] = oldRow["Material"];
			newRow["Diameter"] = oldRow["Diameter"];
			newRow["ScrewHeadOuterDiameter"] = oldRow["ScrewHeadOuterDiameter"];
			newRow["HeadHeight"] = oldRow["HeadHeight"];
			newRow["NumberOfCorners"] = oldRow["NumberOfCorners"];
			newRow["Name"] = oldRow["Name"];
			newRow["OwnerText"] = oldRow["OwnerText"];
			newRow["Source"] = oldRow["Source"];
			newRow["Type"] = oldRow["Type"];
			newRow["ItemNumber"] = oldRow["ItemNumber"];
			newRow["MountingType"] = oldRow["MountingType"];
			newRow["AdditionalText"] = oldRow["AdditionalText"];
			newRow["ClipLength"] = oldRow["ClipLength"];
			newRow["HoleTolernace"] = oldRow["HoleTolernace"];
			newRow["Length"] = oldRow["Length"];
			newRow["Weight"] = oldRow["Weight"];
		}

		/// <summary>
		/// Get the column to sort the SetBolts table.
		/// </summary>
		/// <returns>The column of the method.</returns>
		public string GetSetBoltsSortColumn()
		{
			// The sort uses the numeric OrigLength, because sorting the Length display strings
			// would order them as text.
			return "OrigLength ASC";
		}

		/// <summary>
		/// Create a new row of the SetBolts table.
		/// </summary>
		/// <param name="newRow">Row to fill with informations.</param>
		/// <param name="standard">Standard of the row.</param>
		/// <param name="material">Material of the row.</param>
		/// <param name="diameter">Diameter of the row.</param>
		/// <param name="length">Length of the row.</param>
		/// <param name="OuterDiam">ScrewHeadOuterDiameter of the row.</param>
		/// <param name="headHeight">HeadHeight of the row. </param>
		/// <param name="numCorners">NumberOfCorners of the row.</param>
		/// <param name="partName">Name of the row.</param>
		/// <param name="weight">Weight of the row.</param>
		/// <param name="author">OwnerText of the row.</param>
		/// <param name="source">Source of the row.</param>
		public void CreateSetBoltsRow(DataRow newRow, string standard, string material, double diameter, double length, double OuterDiam, double headHeight, int numCorners, string partName, double weight, string author, string source)
		{
			newRow["Standard"] = standard;
			newRow["Material"] = material;
			newRow["Diameter"] = diameter;
			newRow["Length"] = length;
			newRow["ScrewHeadOuterDiameter"] = OuterDiam;
			newRow["HeadHeight"] = headHeight;
			newRow["NumberOfCorners"] = numCorners;
			newRow["Name"] = partName;
			newRow["OwnerText"] = author;
			newRow["Source"] = source;
			// Type 1 marks a bolt row and ModifySetBoltsStudRow sets 2 for a stud. The other
			// columns get fixed default values on every create or modify.
			newRow["Type"] = 1;
			newRow["ItemNumber"] = "-";
			newRow["MountingType"] = 0;
			newRow["AdditionalText"] = "-";
			newRow["ClipLength"] = 0;
			newRow["HoleTolernace"] = 1;
			newRow["Weight"] = weight;
		}

		/// <summary>
		/// Modify a row of the SetBolts table.
		/// </summary>
		/// <param name="row">Row to modify.</param>
		/// <param name="standard">Standard of the row.</param>
		/// <param name="material">Material of the row.</param>
		/// <param name="diameter">Diameter of the row.</param>
		/// <param name="OuterDiam">ScrewHeadOuterDiameter of the row.</param>
		/// <param name="headHeight">HeadHeight of the row. </param>
		/// <param name="numCorners">NumberOfCorners of the row.</param>
		/// <param name="author">OwnerText of the row.</param>
		/// <param name="source">Source of the row.</param>
		/// <param name="unitSet">Unit informations.</param>
		public void ModifySetBoltsRow(DataRow row, string standard, string material, double diameter, double OuterDiam, double headHeight, int numCorners, string author, string source, UnitsSet unitSet)
		{
			row["Standard"] = standard;
			row["Material"] = material;
			row["Diameter"] = diameter;
			row["ScrewHeadOuterDiameter"] = OuterDiam;
			row["HeadHeight"] = headHeight;
			row["NumberOfCorners"] = numCorners;
			row["Source"] = source;
			row["Type"] = 1;
			row["ItemNumber"] = "-";
			row["MountingType"] = 0;
			row["AdditionalText"] = "-";
			row["ClipLength"] = 0;
			row["HoleTolernace"] = 1;
			// OrigLength is recomputed from the displayed Length, so Length must already hold a
			// string the distance unit can parse. An empty string goes to GetDoubleValue as is.
			row["OrigLength"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(row["Length"].ToString());
			// An empty author keeps the existing OwnerText instead of clearing it.
			if (author != "")
			{
				row["OwnerText"] = author;
			}
		}

		/// <summary>
		/// Modify a stud row of the SetBolts table.
		/// </summary>
		/// <param name="row">Row to modify.</param>
		/// <param name="standard">Standard of the row.</param>
		/// <param name="material">Material of the row.</param>
		/// <param name="diameter">Diameter of the row.</param>
		/// <param name="OuterDiam">ScrewHeadOuterDiameter of the row.</param>
		/// <param name="headHeight">HeadHeight of the row. </param>
		/// <param name="numCorners">NumberOfCorners of the row.</param>
		/// <param name="author">OwnerText of the row.</param>
		/// <param name="source">Source of the row.</param>
		/// <param name="unitSet">Unit informations.</param>
		public void ModifySetBoltsStudRow(DataRow row, string standard, string material, double diameter, double OuterDiam, double headHeight, int numCorners, string author, string source, UnitsSet unitSet)
		{
			row["Standard"] = standard;
			row["Material"] = material;
			row["Diameter"] = diameter;
			row["ScrewHeadOuterDiameter"] = OuterDiam;
			row["HeadHeight"] = headHeight;
			row["NumberOfCorners"] = numCorners;
			row["Source"] = source;
			row["Type"] = 2;
			row["ItemNumber"] = "-";
			row["MountingType"] = 0;
			row["AdditionalText"] = "-";
			row["ClipLength"] = 0;
			row["HoleTolernace"] = 1;
			row["OrigLength"] = unitSet.GetUnit(Unit.eUnitType.kDistance).GetDoubleValue(row["Length"].ToString());
			if (author != "")
			{
				row["OwnerText"] = author;
			}
		}

		/// <summary>
		/// Save new or modify a table in SetBolts.
		/// </summary>
		/// <param name="newTable">Table to save.</param>
		public void SaveSetBoltsTable(DataTable newTable)
		{
			using (OdbcConnection ODBCconn = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
			{
				try
				{
					string selectString = string.Format("SELECT * FROM {0}", "SetBolts");
					OdbcDataAdapter ODBCdap = new OdbcDataAdapter();
					ODBCdap.SelectCommand = new OdbcCommand(selectString, ODBCconn);
					OdbcCommandBuilder ODBCcmd = new OdbcCommandBuilder(ODBCdap);
					ODBCcmd.QuotePrefix = "[";
					ODBCcmd.QuoteSuffix = "]";
					ODBCconn.Open();
					// Updates run in a fixed order: deletions first, then modifications, then
					// additions. This lets a row deleted and re-added with the same key succeed
					// instead of colliding with the old row. Any failure is passed on to the
					// caller, and batches already sent stay
					// written.
					ODBCdap.Update(newTable.Select(null, null, DataViewRowState.Deleted));
					ODBCdap.Update(newTable.Select(null, null, DataViewRowState.ModifiedCurrent));
					ODBCdap.Update(newTable.Select(null, null, DataViewRowState.Added));
					ODBCdap.Dispose();
					ODBCconn.Close();
				}
				catch (Exception)
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Get the parameters of a set in the SetBolts table.
		/// </summary>
		/// <param name="standard">Standard of the set.</param>
		/// <param name="material">Material of the set.</param>
		/// <param name="diameter">Diameter of the set.</param>
		/// <param name="OuterDiam">Returns the ScrewHeadOuterDiameter of the set.</param>
		/// <param name="headHeight">Returns the HeadHeight of the set. </param>
		/// <param name="Corners">Returns the NumberOfCorners of the set.</param>
		public void GetSetBoltsParameters(string standard, string material, double diameter, out double OuterDiam, out double headHeight, out int Corners)
		{
			OuterDiam = 0.0;
			headHeight = 0.0;
			Corners = 0;

			try
			{
				string filter = " [Standard] = '" + EscapeSqlLiteral(standard) + "' AND [Material] = '" + EscapeSqlLiteral(material) + "' AND [Diameter] = " + diameter.ToString(CultureInfo.InvariantCulture);

				string selectString = "SELECT * FROM [SetBolts] WHERE" + filter;


				DataTable bestGripsTbl = this.ReadTable("SetBolts", selectString);

				// If no row matches or any error occurs, the out values stay at 0, so a caller
				// cannot tell a missing set from zero values.
				if (bestGripsTbl.Rows.Count > 0)
				{
					DataRow bestGripRow = bestGripsTbl.Rows[0];

					OuterDiam = Convert.ToDouble(bestGripRow["ScrewHeadOuterDiameter"]);
					headHeight = Convert.ToDouble(bestGripRow["HeadHeight"]);
					Corners = Convert.ToInt32(bestGripRow["NumberOfCorners"]);
				}
				else
				{
					return;
				}
			}
			catch (Exception)
			{
				return;
			}
		}

		/// <summary>
		/// Get parameters of a stud set.
		/// </summary>
		/// <param name="row">Row of the dialog.</param>
		/// <param name="standard">Standard of the row.</param>
		/// <param name="material">Material of the row.</param>
		/// <param name="diameter">Diameter of the row.</param>
		/// <param name="OuterDiam">ScrewHeadOuterDiameter of the row.</param>
		/// <param name="headHeight">HeadHeight of the row. </param>
		/// <param name="numCorners">NumberOfCorners of the row.</param>
		/// <param name="source">Source of the row.</param>
		public void GetStudSetBoltsRowValues(DataRow row, out string standard, out string material, out double diameter, out double OuterDiam, out double headHeight, out int numCorners, out string source)
		{
			standard = row["Standard"].ToString();
			material = row["Material"].ToString();
			diameter = Convert.ToDouble(row["Diameter"]);
			OuterDiam = Convert.ToDouble(row["ScrewHeadOuterDiameter"]);
			headHeight = Convert.ToDouble(row["HeadHeight"]);
			numCorners = Convert.ToInt32(row["NumberOfCorners"]);
			source = row["Source"].ToString();
		}

		/// <summary>
		/// Returns the table to determine the combobox for the holelocation in the datatable.
		/// </summary>
		/// <param name="keyColName">Name of the column which is the key in the table.</param>
		/// <param name="displayColName">Name of the column which is displayed in the combobox.</param>
		/// <returns>The declared table as a DataTable.</returns>
		public DataTable getHoleLocation(out string keyColName, out string displayColName)
		{
			keyColName = "Key";
			displayColName = "RunName";
			try
			{
				string selectString = "SELECT [Key], [RunName] FROM [ScrewHoleLocation]";
				return ReadTable("ScrewHoleLocation", selectString);
			}
			catch (Exception)
			{
				return null;
			}

		}

		/// <summary>
		/// Returns the table to determine the combobox for the holetype in the datatable.
		/// </summary>
		/// <param name="keyColName">Name of the column which is the key in the table.</param>
		/// <param name="displayColName">Name of the column which is displayed in the combobox.</param>
		/// <returns>The declared table as a DataTable.</returns>
		public DataTable getHoleType(out string keyColName, out string displayColName)
		{
			keyColName = "Key";
			displayColName = "RunName";
			try
			{
				// Only hole types 1, 5 and 6 are offered in the combo box.
				string selectString = "SELECT [Key], [RunName] FROM [ScrewHoleType] WHERE KEY = 1 OR KEY = 5 OR KEY = 6";
				return ReadTable("ScrewHoleType", selectString);
			}
			catch (Exception)
			{
				return null;
			}

		}

		/// <summary>
		/// Returns the settings of a set from the table ScrewNew.
		/// </summary>
		/// <param name="standard">Standard of the set.</param>
		/// <param name="material">Material/Grade of the set.</param>
		/// <param name="diameter">Diameter of the set.</param>
		/// <param name="set">Name of the set.</param>
		/// <param name="location">Returns the Location of the set. -1 =empty</param>
		/// <param name="holeType">Returns the holeType of the set. -1 = empty</param>
		/// <param name="tolerance">Returns the holeTolerance of the set.</param>
		/// <param name="depth">Returns the holeDepth of the set.</param>
		/// <param name="angle">Returns the holeAngle of the set.</param>
		/// <param name="headDiam">Returns the holeHeadDiameter of the set.</param>
		public void getHoleSettings(string standard, string material, double diameter, string set, out int location, out int holeType, out double tolerance, out double depth, out double angle, out double headDiam)
		{
			// -1 means the location or hole type is empty; the numeric settings default to 0. No
			// exception is caught here, unlike the other readers.
			location = -1;
			holeType = -1;
			tolerance = 0.0;
			depth = 0.0;
			angle = 0.0;
			headDiam = 0.0;

			string selectString = "SELECT * FROM [ScrewNew] WHERE [Standard] = '" + EscapeSqlLiteral(standard) + "'" + " AND [Material] = '" + EscapeSqlLiteral(material) + "'" + " AND [Diameter] = " + diameter.ToString(CultureInfo.InvariantCulture) + " AND [Set] = '" + EscapeSqlLiteral(set) + "'";
			DataTable settingsTable = this.ReadTable("ScrewNew", selectString);
			if (settingsTable.Rows.Count > 0)
			{
				DataRow settingsRow = settingsTable.Rows[0];

				if (settingsRow["Location"].ToString() != "")
				{
					location = Convert.ToInt32(settingsRow["Location"]);
				}
				if (settingsRow["HoleType"].ToString() != "")
				{
					holeType = Convert.ToInt32(settingsRow["HoleType"]);
				}
				if (settingsRow["HoleTolerance"].ToString() != "")
				{
					tolerance = Convert.ToDouble(settingsRow["HoleTolerance"]);
				}
				if (settingsRow["Depth"].ToString() != "")
				{
					depth = Convert.ToDouble(settingsRow["Depth"]);
				}
				if (settingsRow["Angle"].ToString() != "")
				{
					angle = Convert.ToDouble(settingsRow["Angle"]);
				}
				if (settingsRow["HeadDiameter"].ToString() != "")
				{
					headDiam = Convert.ToDouble(settingsRow["HeadDiameter"]);
				}
			}
		}

		/// <summary>
		/// Sets the settings of a set in the row of ScrewNew.
		/// </summary>
		/// <param name="row">The table row to fill with the hole settings.</param>
		/// <param name="location">Hole location.</param>
		/// <param name="holeType">Hole type.</param>
		/// <param name="tolerance">Hole tolerance.</param>
		/// <param name="depth">Hole depth.</param>
		/// <param name="angle">Hole angle.</param>
		/// <param name="headDiam">Hole head diameter.</param>
		private void setHoleSettings(DataRow row, string location, string holeType, string tolerance, string depth, string angle, string headDiam)
		{
			// An empty string leaves that column unchanged. A non-numeric string throws, and
			// saveGripsAndHoles passes the error on to its caller.
			if (location != "")
			{
				row["Location"] = Convert.ToInt32(location);
			}
			if (holeType != "")
			{
				row["HoleType"] = Convert.ToInt32(holeType);
			}
			if (tolerance != "")
			{
				row["HoleTolerance"] = Convert.ToDouble(tolerance);
			}
			if (depth != "")
			{
				row["Depth"] = Convert.ToDouble(depth);
			}
			if (angle != "")
			{
				row["Angle"] = Convert.ToDouble(angle);
			}
			if (headDiam != "")
			{
				row["HeadDiameter"] = Convert.ToDouble(headDiam);
			}
		}

		/// <summary>
		/// Save new set tables in ScrewNew.
		/// </summary>
		/// <param name="standard">Standard to store.</param>
		/// <param name="material">Material to store./Grade</param>
		/// <param name="diameter">Diameter to store.</param>
		/// <param name="setName">Name of the set.</param>
		/// <param name="table">The table with the grips.</param>
		/// <param name="unitSet">Informationen about the unit.</param>
		/// <param name="location">Hole location to store.</param>
		/// <param name="holeType">Hole type to store.</param>
		/// <param name="tolerance">Hole tolerance to store.</param>
		/// <param name="depth">Hole depth to store.</param>
		/// <param name="angle">Hole angle to store.</param>
		/// <param name="headDiam">Hole head diameter to store.</param>
		public void saveGripsAndHoles(string standard, string material, double diameter, string setName, DataTable table, UnitsSet unitSet, string location, string holeType, string tolerance, string depth, string angle, string headDiam)
		{
			DataTable newTable = new DataTable("ScrewNew");

			using (OdbcConnection ODBCconn = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
			{
				try
				{
					string selectString = string.Format("SELECT * FROM {0}", "ScrewNew");
					OdbcDataAdapter ODBCdap = new OdbcDataAdapter();
					ODBCdap.SelectCommand = new OdbcCommand(selectString, ODBCconn);
					OdbcCommandBuilder ODBCcmd = new OdbcCommandBuilder(ODBCdap);
					ODBCcmd.QuotePrefix = "[";
					ODBCcmd.QuoteSuffix = "]";
					ODBCconn.Open();
					ODBCdap.FillSchema(newTable, SchemaType.Source);
					ODBCdap.Fill(newTable);

					string filter = GetSetOfBoltsFilterCriteria(standard, material, diameter, setName);

					DataRow[] boltsRows = newTable.Select(filter);
					if (boltsRows.Length > 0)
					{
						//	update data for set
						DataRow boltsRow = boltsRows[0];
						this.setHoleSettings(boltsRow, location, holeType, tolerance, depth, angle, headDiam);
						// SetGripLengths stores the grip table in the same row, so hole settings
						// and grips are saved together in one update.
						this.SetGripLengths(table, boltsRow, unitSet);
					}
					else
					{
						//	create new set
						DataRow boltsRow = newTable.NewRow();

						boltsRow["Standard"] = standard;
						boltsRow["Material"] = material;
						boltsRow["Diameter"] = diameter;
						boltsRow["Set"] = setName;

						//	save data for set
						this.setHoleSettings(boltsRow, location, holeType, tolerance, depth, angle, headDiam);
						this.SetGripLengths(table, boltsRow, unitSet);

						newTable.Rows.Add(boltsRow);
					}

					//	update db
					ODBCdap.Update(newTable.Select(null, null, DataViewRowState.Deleted));
					ODBCdap.Update(newTable.Select(null, null, DataViewRowState.ModifiedCurrent));
					ODBCdap.Update(newTable.Select(null, null, DataViewRowState.Added));
					ODBCdap.Dispose();
					ODBCconn.Close();
				}
				catch (Exception)
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Delete sets of a table in ScrewNew.
		/// </summary>
		/// <param name="standard">Standard to delete.</param>
		/// <param name="material">Material to delete./Grade</param>
		/// <param name="diameter">Diameter to delete.</param>
		/// <param name="setName">Name of the set.</param>
		public void deleteGripsAndHoles(string standard, string material, double diameter, string setName)
		{
			DataTable newTable = new DataTable("ScrewNew");

			using (OdbcConnection ODBCconn = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
			{
				try
				{
					string selectString = string.Format("SELECT * FROM {0}", "ScrewNew");
					OdbcDataAdapter ODBCdap = new OdbcDataAdapter();
					ODBCdap.SelectCommand = new OdbcCommand(selectString, ODBCconn);
					OdbcCommandBuilder ODBCcmd = new OdbcCommandBuilder(ODBCdap);
					ODBCcmd.QuotePrefix = "[";
					ODBCcmd.QuoteSuffix = "]";
					ODBCconn.Open();
					ODBCdap.FillSchema(newTable, SchemaType.Source);
					ODBCdap.Fill(newTable);

					//	find set to delete
					string filter = GetSetOfBoltsFilterCriteria(standard, material, diameter, setName);

					DataRow[] boltsRows = newTable.Select(filter);
					if (boltsRows.Length > 0)
					{
						//	delete data for set
						foreach (DataRow boltsRow in boltsRows)
						{
							// All matching rows are deleted, unlike the update paths, which change
							// only the first match.
							boltsRow.Delete();
						}
					}

					//	update db
					ODBCdap.Update(newTable.Select(null, null, DataViewRowState.Deleted));
					ODBCdap.Update(newTable.Select(null, null, DataViewRowState.ModifiedCurrent));
					ODBCdap.Update(newTable.Select(null, null, DataViewRowState.Added));
					ODBCdap.Dispose();
					ODBCconn.Close();
				}
				catch (Exception)
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Copy a set and store in ScrewNew.
		/// </summary>
		/// <param name="copyFromName">Standard to copy.</param>
		/// <param name="copyFromGrade">Material to copy./Grade.</param>
		/// <param name="copyFromDiameter">Diameter to copy.</param>
		/// <param name="copyFromSet">Name of the set to copy.</param>
		/// <param name="name">New Standard.</param>
		/// <param name="material">New Material/Grad.</param>
		/// <param name="diameter">New Diameter.</param>
		/// <param name="setName">New Name of the set.</param>
		public void dupeAndSaveGripsAndHoles(string copyFromName, string copyFromGrade, double copyFromDiameter, string copyFromSet, string name, string material, double diameter, string setName)
		{
			DataTable newTable = new DataTable("ScrewNew");

			using (OdbcConnection ODBCconn = new OdbcConnection(DataSources.getDBConnectionString(eDSN.kAstorBase)))
			{
				try
				{
					string selectString = string.Format("SELECT * FROM {0}", "ScrewNew");
					OdbcDataAdapter ODBCdap = new OdbcDataAdapter();
					ODBCdap.SelectCommand = new OdbcCommand(selectString, ODBCconn);
					OdbcCommandBuilder ODBCcmd = new OdbcCommandBuilder(ODBCdap);
					ODBCcmd.QuotePrefix = "[";
					ODBCcmd.QuoteSuffix = "]";
					ODBCconn.Open();
					ODBCdap.FillSchema(newTable, SchemaType.Source);
					ODBCdap.Fill(newTable);

					//	find set to dupe
					string origFilter = GetSetOfBoltsFilterCriteria(copyFromName, copyFromGrade, copyFromDiameter, copyFromSet);

					DataRow[] boltsRows = newTable.Select(origFilter);
					if (boltsRows.Length > 0)
					{
						foreach (DataRow origBoltsRow in boltsRows)
						{
							// copy firt orig to new
							DataRow newBoltsRow = newTable.NewRow();
							// Copying ItemArray duplicates every column, including the grip and
							// hole settings. The key columns are then overwritten below.
							newBoltsRow.ItemArray = origBoltsRow.ItemArray;

							// set new name and if given material, diameter, setname
							newBoltsRow["Standard"] = name;
							string usedMaterial = copyFromGrade;
							if (material != "")
							{
								newBoltsRow["Material"] = material;
								usedMaterial = material;
							}
							double usedDiameter = copyFromDiameter;
							// A diameter of -1 means keep the source diameter, and an empty
							// material or set name means keep the source value.
							// GetSetBoltsFilterCriteria uses the same -1 value.
							if (diameter != -1.0)
							{
								newBoltsRow["Diameter"] = diameter;
								usedDiameter = diameter;
							}
							string usedSetname = copyFromSet;
							if (setName != "")
							{
								newBoltsRow["Set"] = setName;
								usedSetname = setName;
							}

							//	check if new one already exist, do nothing if
							string newFilter = GetSetOfBoltsFilterCriteria(name, usedMaterial, usedDiameter, usedSetname);
							DataRow[] checkRows = newTable.Select(newFilter);
							if (checkRows.Length < 1)
							{
								newTable.Rows.Add(newBoltsRow);
							}
						}
					}

					//	update db
					ODBCdap.Update(newTable.Select(null, null, DataViewRowState.Deleted));
					ODBCdap.Update(newTable.Select(null, null, DataViewRowState.ModifiedCurrent));
					ODBCdap.Update(newTable.Select(null, null, DataViewRowState.Added));
					ODBCdap.Dispose();
					ODBCconn.Close();
				}
				catch (Exception)
				{
					throw;
				}
			}
		}
		#endregion

		/// <summary>
		/// Doubles single quotes so a value can be placed inside an SQL string literal.
		/// </summary>
		/// <param name="value">Value to escape.</param>
		/// <returns>The escaped value, or null if the value is null.</returns>
		private static string EscapeSqlLiteral(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Tells whether a display column of a converted row must be written to the original row.
		/// </summary>
		private static bool IsDisplayValueChanged(DataRow convRow, DataRow origRow, string column)
		{
			if (origRow.RowState == DataRowState.Detached || convRow.RowState != DataRowState.Modified)
			{
				return true;
			}
			return convRow[column].ToString() != convRow[column, DataRowVersion.Original].ToString();
		}
	}
}
