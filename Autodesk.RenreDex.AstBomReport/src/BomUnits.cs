using System.Xml;
using System.Windows.Forms;

using Autodesk.RenreDex.DotNetRoots.Units;

namespace Autodesk.RenreDex.AstBomReport
{
    /// <summary>
    /// The custom class to manage dimension specific data strings
    /// </summary>
    public class BomUnits
    {
        /// <summary>
        /// The type attribute name
        /// </summary>
        private const string TypeAttributeName = "type";
        /// <summary>
        /// The representation attribute name
        /// </summary>
        private const string RepreAttributeName = "repre";
        /// <summary>
        /// The precision attribute name
        /// </summary>
        private const string PrecAttributeName = "prec";

        /// <summary>
        /// The XPath to find length measurement unit node
        /// </summary>
        private const string UnitLengthXPath = "//UnitLength";
        /// <summary>
        /// The XPath to find weight measurement unit node
        /// </summary>
        private const string UnitWeightXPath = "//UnitWeight";
        /// <summary>
        /// The XPath to find weight per distance measurement unit node
        /// </summary>
        private const string UnitWeightPerDistanceXPath = "//UnitWeightPerDistance";
        /// <summary>
        /// The XPath to find area per distance measurement unit node
        /// </summary>
        private const string UnitAreaPerDistanceXPath = "//UnitAreaPerDistance";
        /// <summary>
        /// The XPath to find angle measurement unit node
        /// </summary>
        private const string UnitAngleXPath = "//UnitAngle";
        /// <summary>
        /// The XPath to find area measurement unit node
        /// </summary>
        private const string UnitAreaXPath = "//UnitArea";

        /// <summary>
        /// The RenreDex units manager 
        /// </summary>
        public DotNetRoots.Units.UnitsSet astUnitsManager;
        
        /// <summary>
        /// The distance unit
        /// </summary>
        public DotNetRoots.Units.Unit astUnitOfDistance
        {
            get { return astUnitsManager.UnitOfDistance; }
            set { astUnitsManager.UnitOfDistance = value; } 
        }
        
        /// <summary>
        /// The distance unit in meters
        /// </summary>
        public DotNetRoots.Units.Unit astUnitOfDistanceM
        {
            get { return astUnitsManager.UnitOfDistanceM; }
            set { astUnitsManager.UnitOfDistanceM = value; }
        }

        /// <summary>
        /// The weight unit
        /// </summary>
        public DotNetRoots.Units.Unit astUnitOfWeight
        {
            get { return astUnitsManager.UnitOfWeight; }
            set { astUnitsManager.UnitOfWeight = value; }
        }

        /// <summary>
        /// The weight per distance unit
        /// </summary>
        public DotNetRoots.Units.Unit astUnitOfWeightPerDistance
        {
            get { return astUnitsManager.UnitOfWeightPerDistance; }
            set { astUnitsManager.UnitOfWeightPerDistance = value; }
        }

        /// <summary>
        /// The area per distance unit
        /// </summary>
        public DotNetRoots.Units.Unit astUnitOfAreaPerDistance
        {
            get { return astUnitsManager.UnitOfAreaPerDistance; }
            set { astUnitsManager.UnitOfAreaPerDistance = value; }
        }

        /// <summary>
        /// The angle unit
        /// </summary>
        public DotNetRoots.Units.Unit astUnitOfAngle
        {
            get { return astUnitsManager.UnitOfAngle; }
            set { astUnitsManager.UnitOfAngle = value; }
        }

        /// <summary>
        /// The area unit
        /// </summary>
        public DotNetRoots.Units.Unit astUnitOfArea
        {
            get { return astUnitsManager.UnitOfArea; }
            set { astUnitsManager.UnitOfArea = value; }
        }

        /// <summary>
        /// The value indicating if the last zeros should be suppressed
        /// </summary>
        private int m_nSuppressLastZeros;

        /// <summary>
        /// Constructor
        /// </summary>
        public BomUnits()
        {
            this.m_nSuppressLastZeros = 1;

            // The value from BomDbAccess always replaces the 1 assigned just above, so the earlier
            // assignment only matters if that read is removed.
            this.m_nSuppressLastZeros = BomDbAccess.C0_BOMSuppressLastZeros;
        }

        /// <summary>
        /// To get the unit with the xPath to the xml node which define it.
        /// </summary>
        /// <param name="ReportTypeNode">the report xml</param>
        /// <param name="astUnitsManager">the units manager</param>
        /// <param name="unitType">the unit type</param>
        /// <param name="unitXMLPath">the XPath in the xml</param>
        /// <param name="typeDefault">the default type</param>
        /// <param name="repreDefault">the default representation</param>
        /// <param name="precDefault">the default precision</param>
        private static void setUnits(XmlNode ReportTypeNode, ref UnitsSet astUnitsManager, Unit.eUnitType unitType, string unitXMLPath, int typeDefault, int repreDefault, int precDefault)
        {
            XmlAttribute attribute;
            int type = 0, repre = 0, prec = 0;

            // The XPath starts with "//", so the first matching element anywhere under the report
            // node is used, not only a direct child.
            XmlNode node2 = ReportTypeNode.SelectSingleNode(unitXMLPath);
            if (node2 != null)
            {
                attribute = BomUtils.FindAttributeByName(node2.Attributes, TypeAttributeName);
                // A missing attribute, a non-integer value and an explicit 0 are all treated alike
                // and fall back to the default, so 0 can never be stored as a unit key.
                if ((attribute == null) || !int.TryParse(attribute.Value, out type) || (type == 0))
                {
                    type = typeDefault;
                }
                attribute = BomUtils.FindAttributeByName(node2.Attributes, RepreAttributeName);
                if ((attribute == null) || !int.TryParse(attribute.Value, out repre) || (repre == 0))
                {
                    repre = repreDefault;
                }
                attribute = BomUtils.FindAttributeByName(node2.Attributes, PrecAttributeName);
                if ((attribute == null) || !int.TryParse(attribute.Value, out prec) || (prec == 0))
                {
                    prec = precDefault;
                }
            }
            else
            {
                type = typeDefault;
                repre = repreDefault;
                prec = precDefault;
            }

            // The unit is always set, either from the node or entirely from the defaults, so after
            // this call the units set never keeps an older value for this unit type.
            astUnitsManager.SetUnit(unitType, type, repre, prec);
        }

        /// <summary>
        /// To read the units and internal fields.
        /// </summary>
        /// <param name="ReportTypeNode">the report xml</param>
        public void ReadUnits(XmlNode ReportTypeNode)
        {
            // A fresh units set is created on every read, so any unit changed through the
            // properties before this call is discarded.
            this.astUnitsManager = new UnitsSet();

            // default case, no report
            if (ReportTypeNode == null)
            {
                // Without a report, regional settings are off and fixed defaults are used. Weight
                // precision here is 113, while the report path uses 111.
                this.astUnitsManager.UseRegionalSettings = false;
                this.astUnitsManager.SetUnit(Unit.eUnitType.kDistance, 3, 3, 3);
                // These key triples are passed unchanged to UnitsSet.SetUnit; the same triples
                // appear as defaults in the setUnits calls below and must be kept in step with
                // them.
                this.astUnitsManager.SetUnit(Unit.eUnitType.kWeight, 1002, 1009, 113);
                this.astUnitsManager.SetUnit(Unit.eUnitType.kWeightPerDistance, 4001, 3, 2);
                this.astUnitsManager.SetUnit(Unit.eUnitType.kAreaPerDistance, 4100, 3, 2);
                this.astUnitsManager.SetUnit(Unit.eUnitType.kAngle, 2006, 2006, 82);
                this.astUnitsManager.SetUnit(Unit.eUnitType.kArea, 3005, 3003, 204);
                this.astUnitsManager.SetUnit(Unit.eUnitType.kDistanceM, 5, 3, 3);
                return;
            }
            // case with report
            this.astUnitsManager.UseRegionalSettings = true;
            // Every unit is seeded first so that unit types not read from the XML, such as
            // kDistanceGUI, still have a value. The setUnits calls then overwrite the ones the report
            // can define.
            this.astUnitsManager.SetUnit(Unit.eUnitType.kDistance, 3, 3, 3);
            this.astUnitsManager.SetUnit(Unit.eUnitType.kDistanceGUI, 3, 3, 3);
            this.astUnitsManager.SetUnit(Unit.eUnitType.kWeight, 1002, 1009, 111);
            this.astUnitsManager.SetUnit(Unit.eUnitType.kWeightPerDistance, 4001, 3, 2);
            this.astUnitsManager.SetUnit(Unit.eUnitType.kAreaPerDistance, 4100, 3, 2);
            this.astUnitsManager.SetUnit(Unit.eUnitType.kAngle, 2006, 2006, 82);
            this.astUnitsManager.SetUnit(Unit.eUnitType.kArea, 3005, 3003, 204);
            setUnits(ReportTypeNode, ref this.astUnitsManager, Unit.eUnitType.kDistance, UnitLengthXPath, 3, 3, 3);
            setUnits(ReportTypeNode, ref this.astUnitsManager, Unit.eUnitType.kWeight, UnitWeightXPath, 1002, 1009, 111);
            setUnits(ReportTypeNode, ref this.astUnitsManager, Unit.eUnitType.kWeightPerDistance, UnitWeightPerDistanceXPath, 4001, 3, 2);
            setUnits(ReportTypeNode, ref this.astUnitsManager, Unit.eUnitType.kAreaPerDistance, UnitAreaPerDistanceXPath, 4100, 3, 2);
            setUnits(ReportTypeNode, ref this.astUnitsManager, Unit.eUnitType.kAngle, UnitAngleXPath, 2006, 2006, 82);
            setUnits(ReportTypeNode, ref this.astUnitsManager, Unit.eUnitType.kArea, UnitAreaXPath, 3005, 3003, 204);
            // The report has no node for kDistanceM, so it keeps the metre keys of the default
            // case; writeUnits never writes kDistanceM back.
            this.astUnitsManager.SetUnit(Unit.eUnitType.kDistanceM, 5, 3, 3);
        }
        
        /// <summary>
        /// To write xml from AST units.
        /// </summary>
        /// <param name="ReportTypeNode">the report node to write into</param>
        public void writeUnits(XmlNode ReportTypeNode)
        {
            XmlNode unitNode;

            // Only nodes that already exist are updated; a unit whose node is missing in the
            // report is not written and no node is created.
            unitNode = ReportTypeNode.SelectSingleNode(UnitLengthXPath);
            if (unitNode != null)
            {
                putUnit(unitNode, this.astUnitOfDistance);
            }
            unitNode = ReportTypeNode.SelectSingleNode(UnitWeightXPath);
            if (unitNode != null)
            {
                putUnit(unitNode, this.astUnitOfWeight);
            }
            unitNode = ReportTypeNode.SelectSingleNode(UnitWeightPerDistanceXPath);
            if (unitNode != null)
            {
                putUnit(unitNode, this.astUnitOfWeightPerDistance);
            }
            unitNode = ReportTypeNode.SelectSingleNode(UnitAreaPerDistanceXPath);
            if (unitNode != null)
            {
                putUnit(unitNode, this.astUnitOfAreaPerDistance);
            }
            unitNode = ReportTypeNode.SelectSingleNode(UnitAngleXPath);
            if (unitNode != null)
            {
                putUnit(unitNode, this.astUnitOfAngle);
            }
            unitNode = ReportTypeNode.SelectSingleNode(UnitAreaXPath);
            if (unitNode != null)
            {
                putUnit(unitNode, this.astUnitOfArea);
            }
        }

        /// <summary>
        /// To put an AST unit values into xml node attributes.
        /// </summary>
        /// <param name="unitNode">the xml node</param>
        /// <param name="astUnit">the unit</param>
        private static void putUnit(XmlNode unitNode, DotNetRoots.Units.Unit astUnit)
        {
            int type, repre, prec;
            XmlAttribute attribute;

            // Only attributes that already exist on the node are overwritten, so a node without a
            // "prec" attribute keeps lacking it after the write.
            astUnit.getKeys(out type, out repre, out prec);
            attribute = BomUtils.FindAttributeByName(unitNode.Attributes, TypeAttributeName);
            if (attribute != null)
            {
                attribute.InnerText = type.ToString();
            }
            attribute = BomUtils.FindAttributeByName(unitNode.Attributes, RepreAttributeName);
            if (attribute != null)
            {
                attribute.InnerText = repre.ToString();
            }
            attribute = BomUtils.FindAttributeByName(unitNode.Attributes, PrecAttributeName);
            if (attribute != null)
            {
                attribute.InnerText = prec.ToString();
            }
        }

        /// <summary>
        /// Gets the value indicating if to trim the zeros.
        /// </summary>
        public int TrimLastZeros
        {
            // The value comes from BomDbAccess when the object is built. It is exposed as an int,
            // not a bool, and callers must handle it that way.
            get
            {
                return this.m_nSuppressLastZeros;
            }
        }
    }
}
