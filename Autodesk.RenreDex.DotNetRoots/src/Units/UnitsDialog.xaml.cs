/*
 * A WPF dialog for editing a UnitsSet: distance (a model unit plus an optional separate sheet
 * unit), angle, area, area per distance, weight and weight per distance. The constructor copies
 * the set's units into m_current* fields. PopulateUnits then fills the combos from AstorBase
 * tables, where each row has an int key in column 0 and a display name in column 1. The
 * SelectionChanged handlers pass the matching combo, row cache and unit by ref to shared helpers,
 * which map the selected name back to a key. Each unit combo refills its format and precision
 * combos, and each format combo refills its precision combo. Only ButtonOk_Click writes the edited
 * units back to the UnitsSet.
 */
using System.Windows;
using System.Windows.Controls;
using System.Data;

using Autodesk.RenreDex.DotNetRoots.DatabaseAccess;
namespace Autodesk.RenreDex.DotNetRoots.Units
{
    /// <summary>
    /// Interaction logic for UnitsDialog.xaml
    /// </summary>
    public partial class UnitsDialog : Window
    {
        /// <summary>
        /// The UnitsSet passed to the constructor; ButtonOk_Click assigns the edited units back
        /// into it.
        /// </summary>
        private UnitsSet m_units;
        /// <summary>
        /// Sheet (GUI) distance unit. The shared format and precision combos write their changes
        /// into this unit.
        /// </summary>
        private Unit m_currentUnitDistanceGUI = new Unit();
        /// <summary>
        /// Model distance unit, chosen in ComboDistanceUnits. When alternate units are off, it is
        /// also stored as the sheet unit on OK.
        /// </summary>
        private Unit m_currentUnitDistanceModel = new Unit();
        private Unit m_currentUnitAngle = new Unit();
        private Unit m_currentUnitOfArea = new Unit();
        private Unit m_currentUnitOfAreaPerDist = new Unit();
        private Unit m_currentUnitOfWeight = new Unit();
        private Unit m_currentUnitOfWeightPerDist = new Unit();

        /// <summary>
        /// Row caches. The unit tables are loaded once in PopulateUnits, and the handlers look up
        /// keys by display name in them. The format and precision caches are replaced each time
        /// FillComboType or FillComboPrecision runs.
        /// </summary>
        private DataRowCollection m_UnitsOfDistRows;
        /// <summary>
        /// Distance format and precision rows are shared by the model and sheet units, because both
        /// units use the same two combos.
        /// </summary>
        private DataRowCollection m_UnitOfDistFormatRows;
        private DataRowCollection m_unitOfDistPrecisionRows;
        /// <summary>
        /// Angle has no unit combo, so this table holds format (representation) rows keyed by
        /// ReprKey, not unit rows.
        /// </summary>
        private DataRowCollection m_unitsAngleFormatRows;
        private DataRowCollection m_unitsAnglePrecisionRows;
        private DataRowCollection m_UnitsOfAreaRows;
        private DataRowCollection m_UnitOfAreaFormatRows;
        private DataRowCollection m_unitOfAreaPrecisionRows;
        private DataRowCollection m_unitsAreaPerDistRows;
        private DataRowCollection m_unitsAreaPerDistPrecisionRows;
        private DataRowCollection m_unitsWeightRows;
        private DataRowCollection m_unitsWeightPrecisionRows;
        private DataRowCollection m_unitsWeightPerDistRows;
        private DataRowCollection m_unitsWeightPerDistPrecisionRows;

        /// <summary>
        /// Prompt ids passed to AstCrtlDb.Instance.readUPS_PRP to fetch the label and tab texts.
        /// </summary>
        private int DISTANCE_TITLE = 32300;
        private int DISTANCE_UNIT = 32301;
        private int DISTANCE_FORMAT = 32302;
        /// <summary>
        /// A single precision prompt id is reused for the precision labels of the distance, angle,
        /// area and weight tabs.
        /// </summary>
        private int PRECISION = 32303;
        private int ALTERNATE_UNITS = 32304;
        private int UNIT_SHEETS = 32305;
        private int ANGLE_TITLE = 32500;
        private int ANGLE_FORMAT = 32501;
        private int AREA_TITLE = 32550; // title and unit for area
        private int AREA_UNIT = 32550;
        private int AREA_PERDISTFORM = 32453;
        private int AREA_PERDISTPREC = 32454;
        private int WEIGHT_TITLE = 32400;
        private int WEIGHT_UNIT = 32401;
        private int WEIGHT_PERDIST = 32451;
        private int WEIGHT_PERDISTPREC = 32452;
        /// <summary>
        /// True while the constructor runs. While it is set, the change handlers ignore events, and
        /// the fill helpers select the rows that match the stored keys instead of defaulting to the
        /// first row.
        /// </summary>
        private bool m_bIsOnInit;
        // ----------------------------------------------------------------------
        public UnitsDialog(UnitsSet units)
        {
            try
            {
                // Set before anything touches the combos, so that selections made while populating
                // are not treated as user edits.
                m_bIsOnInit = true;

                m_units = units;
                m_currentUnitDistanceGUI = units.UnitOfDistanceGUI;
                m_currentUnitDistanceModel = units.UnitOfDistance;
                m_currentUnitAngle = units.UnitOfAngle;
                m_currentUnitOfArea = units.UnitOfArea;
                m_currentUnitOfAreaPerDist=units.UnitOfAreaPerDistance;
                m_currentUnitOfWeight = units.UnitOfWeight;
                m_currentUnitOfWeightPerDist = units.UnitOfWeightPerDistance;

                // The unit fields are captured first, but the named controls can only be used
                // after InitializeComponent has built them.
                InitializeComponent();


                // Differing keys mean the set already has a separate sheet unit, so the sheet
                // combo and its label start visible and the checkbox starts checked.
                if (m_currentUnitDistanceGUI.UnitKey != m_currentUnitDistanceModel.UnitKey)
                {
                    ComboDistanceUnitsGUI.Visibility = Visibility.Visible;
                    UnitsSheets.Visibility = Visibility.Visible;
                    AlternateUnits.IsChecked = true;
                }

                // The prompts and combos must be filled while m_bIsOnInit is still true. Clearing
                // the flag afterwards is what enables the change handlers.
                InitializePrompts();
                PopulateUnits();

                m_bIsOnInit = false;
            }
            catch
            {

            }
        }

        // ----------------------------------------------------------------------
        void InitializePrompts()
        {
            // Each label gets its text by looking up its prompt id. The distance format label id
            // and the shared precision id are also used on other tabs.
            LengthTab.Header = AstCrtlDb.Instance.readUPS_PRP(DISTANCE_TITLE);
            ScaleUnit.Text = AstCrtlDb.Instance.readUPS_PRP(DISTANCE_UNIT);
            DistanceFormat.Text = AstCrtlDb.Instance.readUPS_PRP(DISTANCE_FORMAT);
            DistancePrecision.Text = AstCrtlDb.Instance.readUPS_PRP(PRECISION);
            AlternateUnits.Content = AstCrtlDb.Instance.readUPS_PRP(ALTERNATE_UNITS);
            UnitsSheets.Text = AstCrtlDb.Instance.readUPS_PRP(UNIT_SHEETS);

            AngleTab.Header = AstCrtlDb.Instance.readUPS_PRP(ANGLE_TITLE);
            AngleFormat.Text = AstCrtlDb.Instance.readUPS_PRP(ANGLE_FORMAT);
            AnglePrecision.Text = AstCrtlDb.Instance.readUPS_PRP(PRECISION);

            AreaTab.Header = AstCrtlDb.Instance.readUPS_PRP(AREA_TITLE);
            AreaUnit.Text = AstCrtlDb.Instance.readUPS_PRP(AREA_UNIT);
            // The area format label reuses the distance format prompt id.
            AreaFormat.Text = AstCrtlDb.Instance.readUPS_PRP(DISTANCE_FORMAT);
            AreaPrecision.Text = AstCrtlDb.Instance.readUPS_PRP(PRECISION);
            AreaPerLength.Text = AstCrtlDb.Instance.readUPS_PRP(AREA_PERDISTFORM);
            AreaPerLengthPrecision.Text = AstCrtlDb.Instance.readUPS_PRP(AREA_PERDISTPREC);

            WeightTab.Header = AstCrtlDb.Instance.readUPS_PRP(WEIGHT_TITLE);
            WeightUnit.Text = AstCrtlDb.Instance.readUPS_PRP(WEIGHT_UNIT);
            WeightPrecision.Text = AstCrtlDb.Instance.readUPS_PRP(PRECISION);
            WeightPerLength.Text = AstCrtlDb.Instance.readUPS_PRP(WEIGHT_PERDIST);
            WeightPerLengthPrec.Text = AstCrtlDb.Instance.readUPS_PRP(WEIGHT_PERDISTPREC);


        }

        // ----------------------------------------------------------------------
        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The model unit is always stored. Only a checkbox whose value is exactly true
                // keeps a separate sheet unit; unchecked or null stores the model unit in both
                // slots.
                m_units.UnitOfDistance = m_currentUnitDistanceModel;
                if (AlternateUnits.IsChecked == true && AlternateUnits.IsChecked != null)
                    m_units.UnitOfDistanceGUI = m_currentUnitDistanceGUI;
                else
                    m_units.UnitOfDistanceGUI = m_currentUnitDistanceModel;

                // These units were changed only through their own combos' handlers, so they are
                // stored as they are.
                m_units.UnitOfAngle = m_currentUnitAngle;
                m_units.UnitOfArea = m_currentUnitOfArea;
                m_units.UnitOfAreaPerDistance = m_currentUnitOfAreaPerDist;
                m_units.UnitOfWeight = m_currentUnitOfWeight;
                m_units.UnitOfWeightPerDistance = m_currentUnitOfWeightPerDist;
                // The dialog closes only after every unit has been assigned. If an assignment
                // throws, the catch stops Close from running.
                this.Close();
            }
            catch
            {

            }
        }

        // ----------------------------------------------------------------------
        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Closes without assigning any m_current* unit back to m_units.
                this.Close();
            }
            catch
            {

            }
        }

        // ----------------------------------------------------------------------
        private void PopulateUnits()
        {
            string astordir;
            string astorname;
            AstorBase astorBase = AstorBase.Instance;
            // Each table is fetched only when its cache is still null; the out directory and name
            // values are not used here.
            if (m_UnitsOfDistRows == null)
            {
                m_UnitsOfDistRows = astorBase.GetUnitsOfDistanceTable(out astordir, out astorname).Rows;
            }

            // The model unit's key decides which row of the distance list is selected.
            int systemUnits = (int)m_currentUnitDistanceModel.UnitKey;

            // fill combo and set collection after combo to show the units of distance
            foreach (DataRow astRow in m_UnitsOfDistRows)
            {
                // Column 1 holds the display name and column 0 the int key. The handlers later
                // match rows by this name, so if two names are the same, the first row wins.
                string unitName = (string)astRow[1];
                this.ComboDistanceUnits.Items.Add(unitName);
                int unitKey = (int)astRow[0];
                if (unitKey == systemUnits)
                {
                    ComboDistanceUnits.SelectedValue = unitName;

                    // Fills the shared format and precision combos for the model unit. With the
                    // init flag set, they select the unit's stored ReprKey and PrecisionKey. If no
                    // row matches, nothing is selected and these combos stay empty.
                    FillComboType(astRow, ref m_currentUnitDistanceModel, ref m_UnitOfDistFormatRows, ref m_unitOfDistPrecisionRows,
                        ref ComboDistanceUnitsType, ref ComboDistancePrecision);
                }
            }

            // The same distance rows are listed a second time, in the sheet combo, with the
            // selection taken from the sheet unit's key.
            int systemUnitsGUI = (int)m_currentUnitDistanceGUI.UnitKey;

            // fill combo and set collection after combo to show the units of distance
            foreach (DataRow astRow in m_UnitsOfDistRows)
            {
                string unitName = (string)astRow[1];
                this.ComboDistanceUnitsGUI.Items.Add(unitName);
                int unitKey = (int)astRow[0];
                if (unitKey == systemUnitsGUI)
                {
                    ComboDistanceUnitsGUI.SelectedValue = unitName;

                    // This call clears and refills the same shared combos and row caches again,
                    // this time from the sheet unit. So after construction they show the sheet
                    // unit's format and precision.
                    FillComboType(astRow, ref m_currentUnitDistanceGUI, ref m_UnitOfDistFormatRows, ref m_unitOfDistPrecisionRows,
                        ref ComboDistanceUnitsType, ref ComboDistancePrecision);
                }
            }

            // The angle list is filled with formats, so the selection below matches the angle
            // unit's ReprKey, not its UnitKey.
            if (m_unitsAngleFormatRows == null)
            {
                m_unitsAngleFormatRows = astorBase.GetUnitsOfAngleTable(out astordir, out astorname).Rows;
            }
            int systemAngleUnits = (int)m_currentUnitAngle.ReprKey;

            foreach (DataRow astRow in m_unitsAngleFormatRows)
            {
                string unitName = (string)astRow[1];
                this.ComboAngleType.Items.Add(unitName);
                int unitKey = (int)astRow[0];
                if (unitKey == systemAngleUnits)
                {
                    ComboAngleType.SelectedValue = unitName;
                    // With no format-by-unit step, angle precision depends only on the angle's
                    // current ReprKey.
                    FillComboPrecision(ref ComboAnglePrecision, ref m_currentUnitAngle, ref m_unitsAnglePrecisionRows);
                }
            }

            // area
            if (m_UnitsOfAreaRows == null)
            {
                // The area tab uses the same unit, format and precision chain as distance, through
                // its own combos and caches.
                m_UnitsOfAreaRows = astorBase.GetUnitsOfAreaTable(out astordir, out astorname).Rows;
            }

            int currentUnitOfArea = (int)m_currentUnitOfArea.UnitKey;

            // fill combo and set collection after combo to show the units of area
            foreach (DataRow astRow in m_UnitsOfAreaRows)
            {
                string unitName = (string)astRow[1];
                ComboAreaUnit.Items.Add(unitName);
                int unitKey = (int)astRow[0];
                if (unitKey == currentUnitOfArea)
                {
                    ComboAreaUnit.SelectedValue = unitName;
                    FillComboType(astRow, ref m_currentUnitOfArea, ref m_UnitOfAreaFormatRows, ref m_unitOfAreaPrecisionRows, ref ComboAreaFormat, ref ComboAreaPrecision);
                }
            }

            if (m_unitsAreaPerDistRows == null)
            {
                // Area per distance, weight and weight per distance have no format combo. A
                // matched unit fills only its precision combo, using the representation the unit
                // already has.
                m_unitsAreaPerDistRows = astorBase.GetUnitsOfAreaDistanceTable(out astordir, out astorname).Rows;
            }
            int currentUnitAreaPerDistUnits = (int)m_currentUnitOfAreaPerDist.UnitKey;

            foreach (DataRow astRow in m_unitsAreaPerDistRows)
            {
                string unitName = (string)astRow[1];
                this.ComboAreaPerLength.Items.Add(unitName);
                int unitKey = (int)astRow[0];
                if (unitKey == currentUnitAreaPerDistUnits)
                {
                    ComboAreaPerLength.SelectedValue = unitName;
                    FillComboPrecision(ref ComboAreaPerLengthPrecision, ref m_currentUnitOfAreaPerDist, ref m_unitsAreaPerDistPrecisionRows);
                }
            }

            if (m_unitsWeightRows == null)
            {
                // The weight units table is loaded once and cached, like the other unit tables.
                m_unitsWeightRows = astorBase.GetUnitsOfWeightTable(out astordir, out astorname).Rows;
            }
            int currentUnitWeightUnits = (int)m_currentUnitOfWeight.UnitKey;

            // fill combo and set collection after combo to show the units of weight
            foreach (DataRow astRow in m_unitsWeightRows)
            {
                string unitName = (string)astRow[1];
                this.ComboWeightUnits.Items.Add(unitName);
                int unitKey = (int)astRow[0];
                if (unitKey == currentUnitWeightUnits)
                {
                    ComboWeightUnits.SelectedValue = unitName;
                    FillComboPrecision(ref ComboWeightUnitsPrecision, ref m_currentUnitOfWeight, ref m_unitsWeightPrecisionRows);
                }
            }

            if (m_unitsWeightPerDistRows == null)
            {
                // Weight per distance follows the same unit-then-precision pattern as weight.
                m_unitsWeightPerDistRows = astorBase.GetUnitsOfWeightDistanceTable(out astordir, out astorname).Rows;
            }
            int currentUnitWeightPerDistUnits = (int)m_currentUnitOfWeightPerDist.UnitKey;

            // fill combo and set collection after combo to show the units of weight per distance
            foreach (DataRow astRow in m_unitsWeightPerDistRows)
            {
                string unitName = (string)astRow[1];
                this.ComboWeightPerLength.Items.Add(unitName);
                int unitKey = (int)astRow[0];
                if (unitKey == currentUnitWeightPerDistUnits)
                {
                    ComboWeightPerLength.SelectedValue = unitName;
                    FillComboPrecision(ref ComboWeightPerLengthPrecision, ref m_currentUnitOfWeightPerDist, ref m_unitsWeightPerDistPrecisionRows);
                }
            }
        }

        // ----------------------------------------------------------------------
        void FillComboType(DataRow unitDistanceRow, ref Unit currentUnit,  ref DataRowCollection unitsFormatRow,
            ref DataRowCollection precisionRows, ref ComboBox comboType, ref ComboBox comboPrecision)
        {
            // Rebuilds a format combo for one unit row, then rebuilds the precision combo for the
            // resulting representation. The rows collection passed by ref replaces the caller's
            // cache, so later name lookups use the new list.
            try
            {
                string astordir;
                AstorBase astorBase = AstorBase.Instance;

                string unitDistanceDecription = "";
                // Clearing first leaves SelectedValue null, which the loop below tests for.
                comboType.Items.Clear();
                // The format table is looked up from the whole unit row, so each unit has its own
                // list of formats.
                unitsFormatRow = astorBase.GetUnitsFormatTable(unitDistanceRow, out unitDistanceDecription, out astordir).Rows;

                int systemRepresentation = (int)currentUnit.ReprKey;
                foreach (DataRow astRow in unitsFormatRow)
                {
                    string unitName = (string)astRow[1];
                    comboType.Items.Add(unitName);
                    int unitKey = (int)astRow[0];
                    // After init, the first row added is selected and its key becomes the unit's
                    // ReprKey. For example, with format rows keyed 3 and 5, the unit is reset to 3
                    // whatever it had before. During init this branch is skipped, so a stored
                    // ReprKey of 5 selects the second row.
                    if (comboType.SelectedValue == null && !m_bIsOnInit)
                    {
                        systemRepresentation = unitKey;
                        comboType.SelectedValue = unitName;
                        currentUnit.ReprKey = (Unit.eSystemRepresentation)systemRepresentation;
                    }
                    else if (unitKey == systemRepresentation)
                    {
                        comboType.SelectedValue = unitName;
                    }
                }

                // Runs after ReprKey may have changed, because the precision list is looked up by
                // representation.
                FillComboPrecision(ref comboPrecision, ref currentUnit, ref precisionRows);
            }
            catch
            {

            }
        }
        // ----------------------------------------------------------------------
        void FillComboPrecision(ref ComboBox comboPrecision, ref Unit currentUnit, ref DataRowCollection precisionRows)
        {
            // Rebuilds a precision combo from the table for the unit's current ReprKey, and stores
            // the loaded rows in the caller's cache.
            try
            {
                string astorname;
                AstorBase astorBase = AstorBase.Instance;

                string unitDistanceDecription = "";
                comboPrecision.Items.Clear();
                // Precision rows depend only on the representation key, not on the unit key.
                precisionRows = astorBase.GetUnitsPrecision((int)currentUnit.ReprKey, out unitDistanceDecription, out astorname).Rows;

                int systemPrecision = (int)currentUnit.PrecisionKey;
                foreach (DataRow astRow in precisionRows)
                {
                    string unitName1 = (string)astRow[1];
                    comboPrecision.Items.Add(unitName1);
                    int unitKey1 = (int)astRow[0];
                    // Same pattern as the format combo: after init, the first precision row is
                    // selected and written to PrecisionKey. During init, the row matching the
                    // stored PrecisionKey is selected, and if none matches, nothing is selected.
                    if (comboPrecision.SelectedValue == null && !m_bIsOnInit)
                    {
                        comboPrecision.SelectedValue = unitName1;
                        currentUnit.PrecisionKey = unitKey1;
                        systemPrecision = unitKey1;
                    }
                    else if (unitKey1 == systemPrecision)
                    {
                        comboPrecision.SelectedValue = unitName1;
                    }
                }
            }
            catch
            {

            }
        }
        // ----------------------------------------------------------------------
        void UnitSelectionChanged(ComboBox currCombo, ref DataRowCollection currentRows, ref Unit currentUnit, ref DataRowCollection currentUnitFormatRows,
            ref DataRowCollection currentUnitPrecisionRows, ref ComboBox currentUnitFormatCombo, ref ComboBox currentUnitPrecisionCombo)
        {
            try
            {
                // Shared handler for a unit combo. It finds the selected name in the unit rows,
                // sets UnitKey, and then refreshes the dependent combos.
                if (!m_bIsOnInit)
                {
                    // If nothing is selected, SelectedItem is null, no row name matches it, and
                    // the unit is left unchanged.
                    string curUnit = (string)currCombo.SelectedItem;
                    foreach (DataRow astRow in currentRows)
                    {
                        string unitName = (string)astRow[1];
                        if (unitName == curUnit)
                        {
                            currentUnit.UnitKey = (Unit.eSystemUnits)((int)astRow[0]);
                            // Callers without a format combo pass a null combo and a throwaway row
                            // collection, so only the precision combo is refilled. If both combos
                            // are null, only the UnitKey changes.
                            if (currentUnitFormatCombo != null)
                            {
                                FillComboType(astRow, ref currentUnit, ref currentUnitFormatRows, ref currentUnitPrecisionRows, ref currentUnitFormatCombo, ref currentUnitPrecisionCombo);
                            }
                            else if (currentUnitPrecisionCombo != null)
                            {
                                FillComboPrecision(ref currentUnitPrecisionCombo, ref currentUnit, ref currentUnitPrecisionRows);
                            }
                            // Stops at the first row whose name matches.
                            break;
                        }
                    }
                }
            }
            catch
            {

            }
        }

        // ----------------------------------------------------------------------
        void UnitFormatChanged(ComboBox currUnitCombo, ref DataRowCollection currUnitFormatRows, ref Unit currentUnit,
            ref ComboBox currPrecisionCombo, ref DataRowCollection currPrecisionRows)
        {
            try
            {
                // Shared handler for a format combo. The matching row's key becomes the unit's
                // ReprKey.
                if (!m_bIsOnInit)
                {
                    string curUnitFormat = (string)currUnitCombo.SelectedItem;

                    foreach (DataRow astRow in currUnitFormatRows)
                    {
                        string unitName = (string)astRow[1];
                        if (unitName == curUnitFormat)
                        {
                            currentUnit.ReprKey = (Unit.eSystemRepresentation)((int)astRow[0]);
                            break;
                        }
                    }
                    // The precision combo is refilled even when no format row matched. After init,
                    // this resets PrecisionKey to the first precision row.
                    FillComboPrecision(ref currPrecisionCombo, ref currentUnit, ref currPrecisionRows);
                }
            }
            catch
            {

            }
        }

        // ----------------------------------------------------------------------
        void UnitPrecisionChanged(ComboBox comboPrecision, ref DataRowCollection currentPrecisionRows, ref Unit currentUnit)
        {
            try
            {
                // Shared handler for a precision combo. It writes the key of the first row whose
                // name matches into PrecisionKey.
                if (!m_bIsOnInit)
                {
                    string curUnitPrecision = (string)comboPrecision.SelectedItem;
                    foreach (DataRow astRow in currentPrecisionRows)
                    {
                        string unitName = (string)astRow[1];
                        if (unitName == curUnitPrecision)
                        {
                            currentUnit.PrecisionKey = (int)astRow[0];
                            break;
                        }
                    }
                }
            }
            catch
            {

            }
        }

        // ----------------------------------------------------------------------
        private void ComboUnitsType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Format changes on the shared distance combo are always applied to the sheet unit.
            UnitFormatChanged(ComboDistanceUnitsType, ref m_UnitOfDistFormatRows, ref m_currentUnitDistanceGUI,
                ref ComboDistancePrecision, ref m_unitOfDistPrecisionRows);

            // With alternate units off, the model field is pointed at the sheet unit, so that the
            // model unit keeps the format chosen here. A null checkbox value does not count as
            // false.
            if (AlternateUnits.IsChecked == false)
                m_currentUnitDistanceModel = m_currentUnitDistanceGUI;
        }

        // ----------------------------------------------------------------------
        private void ComboDistanceUnitsGUI_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // update collections
            UnitSelectionChanged(ComboDistanceUnitsGUI, ref m_UnitsOfDistRows, ref m_currentUnitDistanceGUI, ref m_UnitOfDistFormatRows,
                            ref m_unitOfDistPrecisionRows, ref ComboDistanceUnitsType, ref ComboDistancePrecision);
        }

        // ----------------------------------------------------------------------
        private void ComboPrecision_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Precision changes on the shared distance combo are written only to the sheet unit.
            UnitPrecisionChanged(ComboDistancePrecision, ref m_unitOfDistPrecisionRows, ref m_currentUnitDistanceGUI);
        }

        // ----------------------------------------------------------------------
        private void ComboBoxUnits_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // With alternate units off, the sheet unit is the model unit, so the shared format and
            // precision combos, which edit the sheet unit, edit the model unit too.
            if (AlternateUnits.IsChecked == false)
                m_currentUnitDistanceGUI = m_currentUnitDistanceModel;

            // update collections
            UnitSelectionChanged(ComboDistanceUnits, ref m_UnitsOfDistRows, ref m_currentUnitDistanceModel, ref m_UnitOfDistFormatRows,
                            ref m_unitOfDistPrecisionRows, ref ComboDistanceUnitsType, ref ComboDistancePrecision);
        }

        // ----------------------------------------------------------------------
        private void ComboAngle_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The angle format combo sets the angle's ReprKey and reloads its precision list.
            UnitFormatChanged(ComboAngleType, ref m_unitsAngleFormatRows, ref m_currentUnitAngle,
                            ref ComboAnglePrecision, ref m_unitsAnglePrecisionRows);
        }

        // ----------------------------------------------------------------------
        private void ComboAnglePrecision_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Angle precision is written to the angle unit by matching the selected name.
            UnitPrecisionChanged(ComboAnglePrecision, ref m_unitsAnglePrecisionRows, ref m_currentUnitAngle);
        }

        // ----------------------------------------------------------------------
        private void ComboAreaUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // update collections
            UnitSelectionChanged(ComboAreaUnit, ref m_UnitsOfAreaRows, ref m_currentUnitOfArea, ref m_UnitOfAreaFormatRows,
                            ref m_unitOfAreaPrecisionRows, ref ComboAreaFormat, ref ComboAreaPrecision);
        }

        // ----------------------------------------------------------------------
        private void ComboAreaFormat_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The area format combo sets the area's ReprKey and reloads its precision list.
            UnitFormatChanged(ComboAreaFormat, ref m_UnitOfAreaFormatRows, ref m_currentUnitOfArea, ref ComboAreaPrecision, ref m_unitOfAreaPrecisionRows);
        }

        // ----------------------------------------------------------------------
        private void ComboAreaPrecision_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Area precision is written to the area unit by matching the selected name.
            UnitPrecisionChanged(ComboAreaPrecision, ref m_unitOfAreaPrecisionRows, ref m_currentUnitOfArea);
        }

        // ----------------------------------------------------------------------
        private void ComboAreaPerLength_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Placeholders for the missing format combo and rows. The null combo makes
            // UnitSelectionChanged skip FillComboType and refill only the precision combo.
            ComboBox auxCombo = null;
            DataRowCollection auxRowCollection = null;

            // update collections
            UnitSelectionChanged(ComboAreaPerLength, ref m_unitsAreaPerDistRows, ref m_currentUnitOfAreaPerDist, ref auxRowCollection,
                            ref m_unitsAreaPerDistPrecisionRows, ref auxCombo, ref ComboAreaPerLengthPrecision);
        }

        // ----------------------------------------------------------------------
        private void ComboAreaPerLengthPrecision_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Precision changes are written to the area-per-distance unit.
            UnitPrecisionChanged(ComboAreaPerLengthPrecision, ref m_unitsAreaPerDistPrecisionRows, ref m_currentUnitOfAreaPerDist);
        }

        // ----------------------------------------------------------------------
        private void ComboWeightUnits_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Weight has no format combo either, so the same null placeholders are passed.
            ComboBox auxCombo = null;
            DataRowCollection auxRowCollection = null;

            // update collections
            UnitSelectionChanged(ComboWeightUnits, ref m_unitsWeightRows, ref m_currentUnitOfWeight, ref auxRowCollection,
                            ref m_unitsWeightPrecisionRows, ref auxCombo, ref ComboWeightUnitsPrecision);
        }

        // ----------------------------------------------------------------------
        private void ComboWeightUnitsPrecision_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Precision changes are written to the weight unit.
            UnitPrecisionChanged(ComboWeightUnitsPrecision, ref m_unitsWeightPrecisionRows, ref m_currentUnitOfWeight);

        }

        // ----------------------------------------------------------------------
        private void ComboWeightPerLenght_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The same null placeholders are used for weight per distance.
            ComboBox auxCombo = null;
            DataRowCollection auxRowCollection = null;

            // update collections
            UnitSelectionChanged(ComboWeightPerLength, ref m_unitsWeightPerDistRows, ref m_currentUnitOfWeightPerDist, ref auxRowCollection,
                            ref m_unitsWeightPerDistPrecisionRows, ref auxCombo, ref ComboWeightPerLengthPrecision);
        }

        // ----------------------------------------------------------------------
        private void ComboWeightPerLengthPrecision_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Precision changes are written to the weight-per-distance unit.
            UnitPrecisionChanged(ComboWeightPerLengthPrecision, ref m_unitsWeightPerDistPrecisionRows, ref m_currentUnitOfWeightPerDist);
        }

        // ----------------------------------------------------------------------
        private void AlternateUnits_Checked(object sender, RoutedEventArgs e)
        {
            // Only shows or hides the sheet combo and its label; the units themselves are
            // reconciled in ButtonOk_Click. The else branch covers unchecked and null.
            if (AlternateUnits.IsChecked == true && AlternateUnits.IsChecked != null)
            {
                ComboDistanceUnitsGUI.Visibility = Visibility.Visible;
                UnitsSheets.Visibility = Visibility.Visible;
            }
            else
            {
                // Hidden keeps the controls' layout space, so the tab layout does not shift when
                // the box is toggled.
                ComboDistanceUnitsGUI.Visibility = Visibility.Hidden;
                UnitsSheets.Visibility = Visibility.Hidden;
            }
        }



    }

}
