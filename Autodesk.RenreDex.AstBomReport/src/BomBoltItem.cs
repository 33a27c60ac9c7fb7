/*
 * Turns one bolt-pattern node of the bill-of-materials XML into a report item, reading its
 * attributes and child elements into fields and taking its unit weight from the bolt-set table
 * reached through BomModelExtractRepr.m_Table. When the table marks the set as explodable,
 * getAllFromBoltSet splits the pattern into one cloned item per table component (bolt, nut,
 * washer), each with its own weight, name, class and external names. WriteXml writes the report
 * fields and adds the numeric ones to the parent's LogicSummaryInfo, while
 * evaluateBoltAssemblyExpression fills a text template through COM string objects and caches the
 * result. isEqualTo and GetAllEqualBolts serve the grouping of identical bolts, and
 * setConnectedMainparts lists the numbers of the main parts joined by an on-site bolt. The static
 * template flags and table on BomModelExtractRepr, plus a cached static false denotation, are
 * shared by all instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Autodesk.RenreDex.DotNetRoots.DatabaseAccess;
using Autodesk.RenreDex.DotNetRoots.Bom_if;
using DSCROOTSCOMLib;

namespace Autodesk.RenreDex.AstBomReport
{
    /// <summary>
    /// This class is a representative of the bolt items returned in the xml's from ast table
    /// it represents them as table components not as tables with headers
    /// there are two types of bolts items coming from the ast table: with and with out explosion
    /// bolts witch table name / KEY are declared as explodable in the AST table are actually exploded into there constituents at xml output
    /// in that cases the children are assigned a list of parents during the xml writing. 
    /// unexplodable bolts will be left as is in the xml.
    /// </summary>
    public class BomBoltItem : BomItem
    {
        /// <summary>
        /// True only when SetBoltsType, read from the setBoltsType attribute, is kTieBolt; items
        /// without that attribute keep the kBolt default and report false.
        /// </summary>
        public bool isTieBolt
        {
            get { return SetBoltsType == BManageUtils.eBoltType.kTieBolt; }
        }

        /// <summary>
        /// Diameter, BoltLength and FitLength are parsed from child elements with the invariant
        /// culture; they stay 0 when the element is missing, and a failed parse also sets them to
        /// 0.
        /// </summary>
        public double Diameter;
        /// <summary>
        /// Set to Diameter / 2 once in the XML constructor; later changes to Diameter do not update
        /// it.
        /// </summary>
        public double Radius;
        public double BoltLength;
        public double FitLength;
        /// <summary>
        /// True for a boltPattern node and false for boltPatternOnSite; setConnectedMainparts does
        /// nothing for shop bolts.
        /// </summary>
        public bool ShopBolt;
        public string SetName = "";
        public string Standard = "";
        public string NameBolt = "";
        /// <summary>
        /// Taken from the node's setkey attribute; it is the key for the table weight, the explode
        /// check and the mapping lookup, and getAllFromBoltSet clears it on each component it
        /// produces.
        /// </summary>
        public string BoltTableKey = "";
        /// <summary>
        /// Built from the ConnectedPartsIds text in the XML constructor; the copy constructor gives
        /// an empty one, and MemberwiseClone copies share the same instance.
        /// </summary>
        public BomBoltConnectedElements connectedElements;

        /// <summary>
        /// Key of the first set child, distinct from BoltTableKey; it takes part only in isEqualTo
        /// here.
        /// </summary>
        string SetKey = "";

        public string StandardKey = "";
        /// <summary>
        /// Comma-separated main part numbers filled by setConnectedMainparts and written as
        /// IMNumConnOnSite.
        /// </summary>
        public string ConnectedMainparts = "";

        /// <summary>
        /// Cached result of evaluateBoltAssemblyExpression; any non-empty value makes later calls
        /// return at once.
        /// </summary>
        public string BoltAssemblyExpression = string.Empty;

        /// <summary>
        /// FitLengthIncrement and HoleTolerance are parsed from the fitLengthIncrement and
        /// holeTolerance elements and carried over by the copy constructor.
        /// </summary>
        private double FitLengthIncrement;
        private double HoleTolerance;

        /// <summary>
        /// Stays kBolt unless the setBoltsType attribute holds an integer.
        /// </summary>
        BManageUtils.eBoltType SetBoltsType = BManageUtils.eBoltType.kBolt;
        /// <summary>
        /// Parsed from the mountLocation element and compared in isEqualTo, so bolts with different
        /// values are never grouped.
        /// </summary>
        private long MountLocation;
        /// <summary>
        /// Static cache shared by all instances, filled on first use by getFalseDenotation.
        /// </summary>
        private static string m_sFalseDenotation;

        /// <summary>
        /// Constructor.
        /// </summary>
        public BomBoltItem()
        {
            // Only the object type is set; every other field keeps its default until the caller
            // assigns it.
            this.m_nType = Autodesk.RenreDex.AstBomReport.eSteelObjects.kBoltPattern;
        }

        /// <summary>
        /// Constructor initializing the BomBoltItem with the xml presentation of it for given TemplateType
        /// </summary>
        /// <param name="XmlSrc">Xml node of the bolt pattern</param>
        /// <param name="mainPartQuantity">Number of references to the bolts set from main parts.</param>
        public BomBoltItem(XmlNode XmlSrc, Int64 mainPartQuantity)
        {
            // The item starts as a shop bolt pattern and is switched to on-site only when the
            // element name is exactly boltPatternOnSite.
            this.m_nType = Autodesk.RenreDex.AstBomReport.eSteelObjects.kBoltPattern;
            ShopBolt = true;
            if (XmlSrc.Name == "boltPatternOnSite")
            {
                this.m_nType = Autodesk.RenreDex.AstBomReport.eSteelObjects.kBoltPatternOnSite;
                ShopBolt = false;
            }

            // Keeps the number of main-part references passed by the caller.
            this.m_mainPartQuantity = mainPartQuantity;

            // attributes
            XmlAttribute xmlAttr = BomUtils.FindAttributeByName(XmlSrc.Attributes, "id");
            if (xmlAttr != null)
            {
                // The id also seeds UpdReqUsedIds, which WriteXml writes out.
                Id = xmlAttr.Value;
                UpdReqUsedIds = xmlAttr.Value;
            }

            xmlAttr = BomUtils.FindAttributeByName(XmlSrc.Attributes, "name");
            if (xmlAttr != null) Name = xmlAttr.Value;

            xmlAttr = BomUtils.FindAttributeByName(XmlSrc.Attributes, "nameBolt");
            if (xmlAttr != null) NameBolt = xmlAttr.InnerXml;



            xmlAttr = BomUtils.FindAttributeByName(XmlSrc.Attributes, "class");
            if (xmlAttr != null) ItemClass = xmlAttr.Value;

            xmlAttr = BomUtils.FindAttributeByName(XmlSrc.Attributes, "num");
            if (xmlAttr != null) Num = xmlAttr.Value;

            xmlAttr = BomUtils.FindAttributeByName(XmlSrc.Attributes, "JointName");
            if (xmlAttr != null) JointName = xmlAttr.Value;

            // children
            XmlNodeList childrenList;
            // Only the first set child is read; the role, standard, material and coating children
            // below follow the same rule, each giving a key and a name.
            childrenList = XmlSrc.SelectNodes("set");
            if (childrenList.Count > 0)
            {
                xmlAttr = BomUtils.FindAttributeByName(childrenList.Item(0).Attributes, "key");
                if (xmlAttr != null) SetKey = xmlAttr.Value;
                xmlAttr = BomUtils.FindAttributeByName(childrenList.Item(0).Attributes, "name");
                if (xmlAttr != null) SetName = xmlAttr.Value;
            }

            childrenList = XmlSrc.SelectNodes("role");
            if (childrenList.Count > 0)
            {
                xmlAttr = BomUtils.FindAttributeByName(childrenList.Item(0).Attributes, "key");
                if (xmlAttr != null) RoleKey = xmlAttr.Value;
                xmlAttr = BomUtils.FindAttributeByName(childrenList.Item(0).Attributes, "name");
                if (xmlAttr != null) RoleName = xmlAttr.Value;
            }

            // BoltTableKey comes from an attribute on the pattern itself, not from the set child
            // read above.
            xmlAttr = BomUtils.FindAttributeByName(XmlSrc.Attributes, "setkey");
            if (xmlAttr != null) BoltTableKey = xmlAttr.Value;

            childrenList = XmlSrc.SelectNodes("standard");
            if (childrenList.Count > 0)
            {
                xmlAttr = BomUtils.FindAttributeByName(childrenList.Item(0).Attributes, "key");
                if (xmlAttr != null) StandardKey = xmlAttr.Value;
                xmlAttr = BomUtils.FindAttributeByName(childrenList.Item(0).Attributes, "name");
                if (xmlAttr != null) Standard = xmlAttr.Value;
            }

            childrenList = XmlSrc.SelectNodes("material");
            if (childrenList.Count > 0)
            {
                xmlAttr = BomUtils.FindAttributeByName(childrenList.Item(0).Attributes, "key");
                if (xmlAttr != null) MaterialKey = xmlAttr.Value;
                xmlAttr = BomUtils.FindAttributeByName(childrenList.Item(0).Attributes, "name");
                if (xmlAttr != null) MaterialName = xmlAttr.Value;
            }

            childrenList = XmlSrc.SelectNodes("coating");
            if (childrenList.Count > 0)
            {
                xmlAttr = BomUtils.FindAttributeByName(childrenList.Item(0).Attributes, "key");
                if (xmlAttr != null) CoatingKey = xmlAttr.Value;
                xmlAttr = BomUtils.FindAttributeByName(childrenList.Item(0).Attributes, "name");
                if (xmlAttr != null) CoatingName = xmlAttr.Value;
            }

            // user attributes
            for (int i = 1; i <= 10; i++)
            {
                // Ten user attribute slots are filled in order, UserAttribute1 to UserAttribute10,
                // each holding the inner texts of all nodes with that name.
                string[] arrUserAttrVals = null;
                string sUserAttrVal = "UserAttribute";
                sUserAttrVal += i.ToString();
                childrenList = XmlSrc.SelectNodes(sUserAttrVal);
                if (childrenList.Count > 0)
                {
                    arrUserAttrVals = new string[childrenList.Count];
                    for (int j = 0; j < childrenList.Count; j++)
                        arrUserAttrVals[j] = childrenList.Item(j).InnerText;
                }
                // A null entry is added when no node exists, so slot i-1 always belongs to
                // UserAttribute i and m_userAttr gains exactly ten entries.
                m_userAttr.Add(arrUserAttrVals);
            }

            childrenList = XmlSrc.SelectNodes("annotation");
            if (childrenList.Count > 0) Annotation = childrenList.Item(0).InnerXml;
            childrenList = XmlSrc.SelectNodes("diameter");
            // NumberStyles.AllowThousands accepts group separators, so "1,234.5" is read as
            // 1234.5.
            if (childrenList.Count > 0) double.TryParse(childrenList.Item(0).InnerXml, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out Diameter);
            // Computed even without a diameter element, giving a radius of 0 in that case.
            Radius = Diameter / 2.0;
            childrenList = XmlSrc.SelectNodes("boltLength");
            if (childrenList.Count > 0) double.TryParse(childrenList.Item(0).InnerXml, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out BoltLength);
            childrenList = XmlSrc.SelectNodes("fitLength");
            if (childrenList.Count > 0) double.TryParse(childrenList.Item(0).InnerXml, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out FitLength);
            childrenList = XmlSrc.SelectNodes("fitLengthIncrement");
            if (childrenList.Count > 0) double.TryParse(childrenList.Item(0).InnerXml, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out FitLengthIncrement);
            childrenList = XmlSrc.SelectNodes("holeTolerance");
            if (childrenList.Count > 0) double.TryParse(childrenList.Item(0).InnerXml, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out HoleTolerance);
            childrenList = XmlSrc.SelectNodes("mountLocation");
            // Parsed with the current culture, unlike the doubles above.
            if (childrenList.Count > 0) long.TryParse(childrenList.Item(0).InnerXml, out MountLocation);
            childrenList = XmlSrc.SelectNodes("numBolts");
            // The numBolts count becomes Quantity; a missing element leaves it as is, an
            // unparsable one sets it to 0.
            if (childrenList.Count > 0) long.TryParse(childrenList.Item(0).InnerXml, out Quantity);
            childrenList = XmlSrc.SelectNodes("explicitQuantity");
            // Without an explicitQuantity element it copies Quantity; a present but unparsable
            // value gives 0, not Quantity.
            if (childrenList.Count > 0) long.TryParse(childrenList.Item(0).InnerXml, out ExplicitQuantity);
            else ExplicitQuantity = Quantity;

            childrenList = XmlSrc.SelectNodes("externalName");
            if (childrenList.Count > 0)
            {
                int MaxNoOfExternals = 4;
                // At most four external names are read; with six externalName nodes only the first
                // four are used.
                int nExternals = childrenList.Count >= MaxNoOfExternals ? MaxNoOfExternals : childrenList.Count;
                for (int i = 0; i < nExternals; i++)
                {
                    var nameAttr = BomUtils.FindAttributeByName(childrenList.Item(i).Attributes, "name");
                    var externalName = nameAttr == null ? string.Empty : nameAttr.Value;
                    // A node without a name attribute stores an empty string in its slot.
                    External[i] = externalName;
                }
            }
            else if (BomModelExtractRepr.IsDstvTemplate())
            {
                // For a DSTV template with no externalName nodes, the first external slot takes
                // DStV when set, otherwise the item name.
                if (!string.IsNullOrEmpty(this.DStV))
                    External[0] = this.DStV;
                else
                    External[0] = this.Name;
            }
            // The item is hidden only when displayRestriction is exactly "1"; a missing attribute
            // or any other value keeps it visible.
            this.bHideFromOutput = false;
            xmlAttr = BomUtils.FindAttributeByName(XmlSrc.Attributes, "displayRestriction");
            if (xmlAttr != null) bHideFromOutput = (xmlAttr.Value == "1");
            xmlAttr = BomUtils.FindAttributeByName(XmlSrc.Attributes, "setBoltsType");
            if (xmlAttr != null)
            {
                // Any parsed integer is cast to the enum without checking that it names a defined
                // member; a non-numeric value leaves the kBolt default.
                int bsType = 1;
                if (int.TryParse(xmlAttr.Value, out bsType))
                    SetBoltsType = (BManageUtils.eBoltType)bsType;
            }
            //bolted bodies
            string partsIds = string.Empty;
            childrenList = XmlSrc.SelectNodes("ConnectedPartsIds");
            if (childrenList.Count > 0) partsIds = childrenList.Item(0).InnerXml;
            // connectedElements is never null after this constructor; an empty string is passed
            // when the node has no ConnectedPartsIds child, and the equal parts are read right
            // after.
            connectedElements = new BomBoltConnectedElements(partsIds);
            // equalParts
            readEqualPartsNodes(XmlSrc);

            // compute unit weight from table
            UnitWeight = BomModelExtractRepr.m_Table.getBoltSetWeight(BoltTableKey);
            // Total weight is count times table unit weight, e.g. 8 bolts at 0.25 give 2.0; global
            // and exact weights start as plain copies.
            TotalWeight = (double)Quantity * UnitWeight;
            GlobalWeight = TotalWeight;
            UnitExactWeight = UnitWeight;
            TotalExactWeight = TotalWeight;
            GlobalExactWeight = GlobalWeight;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="src">Item to be copied</param>
        public BomBoltItem(BomBoltItem src)
            : base(src)
        {
            // Only bolt-specific fields are copied here; connectedElements and equal parts start
            // empty, and fields such as ConnectedMainparts and BoltAssemblyExpression keep their
            // defaults.
            SetName = src.SetName;
            Standard = src.Standard;
            NameBolt = src.NameBolt;
            Diameter = src.Diameter;
            Radius = src.Radius;
            BoltLength = src.BoltLength;
            FitLength = src.FitLength;
            ShopBolt = src.ShopBolt;
            BoltTableKey = src.BoltTableKey;
            SetKey = src.SetKey;
            StandardKey = src.StandardKey;
            connectedElements = new BomBoltConnectedElements(string.Empty);
            equalParts = new List<BomEqualPartItem>();
            FitLengthIncrement = src.FitLengthIncrement;
            HoleTolerance = src.HoleTolerance;
            MountLocation = src.MountLocation;
            SetBoltsType = src.SetBoltsType;
        }

        /// <summary>
        /// False when the table has no entry for BoltTableKey; otherwise the table's explodable
        /// flag decides.
        /// </summary>
        public virtual Boolean isExplodable()
        {
            BoltTableInfo bti = BomModelExtractRepr.m_Table.getBoltTableInfo(BoltTableKey);
            if (bti == null) return false;
            return bti.explodable;
        }

        /// <summary>
        /// Returns an empty array when the table has no entry for BoltTableKey, otherwise one item
        /// per table component in table order.
        /// </summary>
        public BomBoltItem[] getAllFromBoltSet()
        {
            BomBoltItem[] items = new BomBoltItem[0];

            BoltTableInfo bti = BomModelExtractRepr.m_Table.getBoltTableInfo(BoltTableKey);
            if (bti != null)
            {
                int nCount = bti.m_components.Count;
                items = new BomBoltItem[nCount];

                for (int i = 0; i < nCount; i++)
                {
                    BoltSetComponent bscomp = (BoltSetComponent)bti.m_components[i];
                    // A shallow copy: the clone shares reference fields such as connectedElements,
                    // equal parts and user attributes with this item, which is why External is
                    // replaced with a new array below.
                    BomBoltItem bolt = (BomBoltItem)this.MemberwiseClone();

                    //#385208 - false denotation should be written in the denotation field
                    if (!bolt.isExplodable() || bscomp.m_denotation != BomBoltItem.getFalseDenotation())
                        bolt.Name = bscomp.m_denotation;

                    // Name takes the component denotation except when the set is explodable and
                    // the denotation equals the false denotation; in that case Name keeps the
                    // pattern's name, while Denotation always gets the component's.
                    bolt.Denotation = bscomp.m_denotation;
                    bolt.UnitWeight = bscomp.m_weight;
                    // Component weights use the pattern's count and the component's own weight,
                    // e.g. 8 washers at 0.05 give 0.4.
                    bolt.TotalWeight = bolt.Quantity * bolt.UnitWeight;
                    bolt.GlobalWeight = bolt.TotalWeight;
                    bolt.UnitExactWeight = bolt.UnitWeight;
                    bolt.TotalExactWeight = bolt.TotalWeight;
                    bolt.GlobalExactWeight = bolt.GlobalWeight;
                    // A fresh array keeps the writes below from changing this item's external
                    // names.
                    bolt.External = new string[4];
                    bolt.External[0] = this.External[0];
                    bolt.External[1] = this.External[1];
                    bolt.External[2] = this.External[2];
                    bolt.External[3] = this.External[3];

                    // Only the classes Bolt, Nut and Washer change the object type; any other
                    // class keeps the pattern type and bolt length of the source.
                    bolt.ItemClass = bscomp.m_class;
                    if (bscomp.m_class == "Bolt")
                    {
                        bolt.m_nType = eSteelObjects.kBolt;
                        bolt.BoltLength = this.BoltLength;
                        bolt.StandardKey = StandardKey;
                        bolt.Standard = Standard;
                    }
                    else if (bscomp.m_class == "Nut")
                    {
                        bolt.m_nType = eSteelObjects.kNut;
                        // A length of -1 makes evaluateBoltAssemblyExpression leave ILength out
                        // for nuts and washers.
                        bolt.BoltLength = -1.0;
                        bolt.Num = "";
                    }
                    else if (bscomp.m_class == "Washer")
                    {
                        bolt.m_nType = eSteelObjects.kWasher;
                        bolt.BoltLength = -1.0;
                        bolt.Num = "";
                    }

                    // Material and standard from the component override the pattern's only when
                    // the component key is non-empty; for a Bolt this can replace the standard set
                    // just above.
                    if (!string.IsNullOrEmpty(bscomp.m_materialKey))
                    {
                        bolt.MaterialKey = bscomp.m_materialKey;
                        bolt.MaterialName = bscomp.m_materialName;
                    }
                    if (!string.IsNullOrEmpty(bscomp.m_standardKey))
                    {
                        bolt.StandardKey = bscomp.m_standardKey;
                        bolt.Standard = bscomp.m_standardName;
                    }

                    // Outside DSTV templates the first external name is always the component
                    // denotation.
                    if (!BomModelExtractRepr.IsDstvTemplate())
                        bolt.External[0] = bscomp.m_denotation;

                    // For DSTV templates of explodable sets, exploded-bolt output keeps only the
                    // denotation, and a mapping, applied later, replaces name and all four
                    // external names with the entry at the component's index.
                    if (BomModelExtractRepr.IsDstvTemplate() && bolt.isExplodable())
                    {
                        if (BomModelExtractRepr.ExplodedBoltsPresent())
                        {
                            bolt.External[0] = bscomp.m_denotation;
                            bolt.External[1] = "";
                            bolt.External[2] = "";
                            bolt.External[3] = "";
                        }
                        if (BomModelExtractRepr.MappingBoltsPresent())
                        {
                            // Must run while the component still has BoltTableKey, because the
                            // mapping lookup uses it before it is cleared below.
                            BomBoltItem.makeMappingReplacements(bolt, i);
                        }
                    }
                    // Cleared on the component so it no longer carries the set's table key.
                    bolt.BoltTableKey = "";
                    items[i] = bolt;
                }
            }

            return items;
        }

        /// <summary>
        /// Writes the report elements in a fixed order and mirrors each numeric one into localInfo,
        /// which is added to ParentInfo at the end.
        /// </summary>
        public override void WriteXml(ref System.Xml.XmlTextWriter writer, bool isStructured, ref LogicSummaryInfo ParentInfo)
        {
            var localInfo = new LogicSummaryInfo();
            writer.WriteElementString("IName", Name);
            writer.WriteElementString("IClass", ItemClass);
            writer.WriteElementString("ISet", SetName);
            writer.WriteElementString("IStandard", Standard);
            writer.WriteElementString("IScrewName", NameBolt);
            writer.WriteElementString("IDiameter", XmlConvert.ToString(Diameter));
            writer.WriteElementString("ILength", XmlConvert.ToString(BoltLength));
            writer.WriteElementString("IRadius", XmlConvert.ToString(Radius));

            if (!isStructured)
            {
                // For unstructured output the stored Quantity itself is scaled, e.g. 4 bolts in 3
                // main parts become 12, so later reads of Quantity see the scaled value.
                Quantity *= GetMainpartQuantity(); // element quantity in main parts
            }
            m_bQuantityIsUsedAsSPQuantInModel = !isStructured;  // if is structured it is table else it is model and has no influence in units
            writer.WriteElementString("IQuantity", Quantity.ToString());
            localInfo.AddChildValue("IQuantity", Quantity);
            // IWeight and IUnitWeight both carry UnitWeight here.
            writer.WriteElementString("IWeight", XmlConvert.ToString(UnitWeight));
            localInfo.AddChildValue("IWeight", UnitWeight);
            writer.WriteElementString("ITotalWeight", XmlConvert.ToString(TotalWeight));
            localInfo.AddChildValue("ITotalWeight", TotalWeight);
            writer.WriteElementString("ITotalExactWeight", XmlConvert.ToString(TotalExactWeight));
            localInfo.AddChildValue("ITotalExactWeight", TotalExactWeight);
            writer.WriteElementString("IUnitWeight", XmlConvert.ToString(UnitWeight));
            localInfo.AddChildValue("IUnitWeight", UnitWeight);
            writer.WriteElementString("IUnitExactWeight", XmlConvert.ToString(UnitExactWeight));
            localInfo.AddChildValue("IUnitExactWeight", UnitExactWeight);
            writer.WriteElementString("IGlobalWeight", XmlConvert.ToString(GlobalWeight));
            localInfo.AddChildValue("IGlobalWeight", GlobalWeight);
            writer.WriteElementString("IGlobalExactWeight", XmlConvert.ToString(GlobalExactWeight));
            localInfo.AddChildValue("IGlobalExactWeight", GlobalExactWeight);
            writer.WriteElementString("IGlobalPaint", XmlConvert.ToString(GlobalPaint));
            localInfo.AddChildValue("IGlobalPaint", GlobalPaint);
            writer.WriteElementString("IGlobalQuantity", GlobalQuantity.ToString());
            localInfo.AddChildValue("IGlobalQuantity", GlobalQuantity);

            writer.WriteElementString("UpdReqUsedIds", UpdReqUsedIds);
            writer.WriteElementString("IMNumConnOnSite", ConnectedMainparts);
            // Totals reach the parent only through this call, after all values have been
            // collected.
            ParentInfo.AddValuesFrom(localInfo);
        }

        /// <summary>
        /// Test if both bolt items are equal relative to referenced table bolt. 
        /// </summary>
        /// <param name="bolt"></param>
        /// <returns></returns>
        public bool isEqualTo(BomBoltItem bolt)
        {
            // Equality needs every listed field to match exactly (doubles included); after that
            // the template decides whether connected main parts must match too.
            bool retVal = true;
            if (SetName != bolt.SetName || Standard != bolt.Standard || NameBolt != bolt.NameBolt ||
               Diameter != bolt.Diameter || Radius != bolt.Radius || BoltLength != bolt.BoltLength ||
               ShopBolt != bolt.ShopBolt || BoltTableKey != bolt.BoltTableKey || SetKey != bolt.SetKey ||
               StandardKey != bolt.StandardKey || MountLocation != bolt.MountLocation)
            {
                retVal = false;
            }
            else
            {
                if (BomModelExtractRepr.IsSiteBoltLocationTemplate)
                {
                    var thisIds = connectedElements.getAllMainpartIds();
                    var otherIds = bolt.connectedElements.getAllMainpartIds();
                    // With the site bolt location template, main part lists of different size
                    // make the result false; only lists of equal size are compared after sorting.
                    if (otherIds.Count == thisIds.Count)
                    {
                        thisIds.Sort(); otherIds.Sort();
                        retVal = thisIds.SequenceEqual(otherIds);
                    }
                    else
                    {
                        retVal = false;
                    }
                }
                else if (BomModelExtractRepr.IsPointToPointBoltListTemplate)
                {
                    // For point-to-point bolt lists the connected elements are compared with their
                    // Equals; other templates return true once the fields match.
                    retVal = connectedElements.Equals(bolt.connectedElements);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Uses nMappingIdx as the component index; the bolt is left unchanged when the table entry
        /// is missing or has fewer mappings than that index.
        /// </summary>
        static void makeMappingReplacements(BomBoltItem bolt, int nMappingIdx)
        {
            BoltTableInfo bti = BomModelExtractRepr.m_Table.getBoltTableInfo(bolt.BoltTableKey);
            if (bti != null && bti.m_Mappings.Count > nMappingIdx)
            {
                MappingItem mi = (MappingItem)bti.m_Mappings[nMappingIdx];
                bolt.Name = mi.name;
                for (int i = 0; i < 4; i++)
                    bolt.External[i] = mi.externalName[i];
            }
        }

        /// <summary>
        /// Reads the value through AstCrtlDb once and caches it; an empty result is read again on
        /// the next call.
        /// </summary>
        private static string getFalseDenotation()
        {
            if (string.IsNullOrEmpty(m_sFalseDenotation))
            {
                m_sFalseDenotation = AstCrtlDb.Instance.readUPS_PRP(10235);
            }

            return m_sFalseDenotation;
        }

        /// <summary>
        /// Retrieves connected mparts Num and set them as string for report when template request that
        /// </summary>
        /// <param name="includeMpOfWhichBelongs">true to include the mp which owns the bolt</param>
        public void setConnectedMainparts(bool includeMpOfWhichBelongs)
        {
            // The result is empty for shop bolts and for bolts with no connected main parts; ids
            // with no main part found are skipped.
            ConnectedMainparts = "";
            if (this.ShopBolt || connectedElements.getAllMainpartIds().Count == 0) return;
            var mpNumbers = new ArrayList();
            foreach (string mpId in connectedElements.getAllMainpartIds())
            {
                var mp = BomModelExtractRepr.getMainPartWithId(mpId);
                if (mp != null)
                {
                    mpNumbers.Add(mp.Num);
                }
            }
            // Without includeMpOfWhichBelongs the first found number is dropped and the rest keep
            // their order; with it all are sorted and kept, e.g. A3, B1, A7 give "A3, A7, B1"
            // versus "B1, A7".
            int i = 1;
            if (includeMpOfWhichBelongs)
            {
                i = 0;
                mpNumbers.Sort();
            }
            for (; i < mpNumbers.Count; i++)
            {
                ConnectedMainparts += mpNumbers[i];
                if (i + 1 != mpNumbers.Count) ConnectedMainparts += ", ";
            }
        }

        /// <summary>
        /// Each equalpart child becomes an equal part entry, kept only when its IsValid is true.
        /// </summary>
        public override void readEqualPartsNodes(XmlNode XmlSrc)
        {
            foreach (XmlNode equalNode in XmlSrc.SelectNodes("equalpart"))
            {
                BomEqualPartBoltItem ep = new BomEqualPartBoltItem(equalNode);
                if (ep.IsValid) equalParts.Add(ep);
            }
        }

        /// <summary>
        /// Results are cached: any non-empty expression from an earlier call makes this return at
        /// once.
        /// </summary>
        internal void evaluateBoltAssemblyExpression(ref BomUnits bomUnits)
        {
            if (BoltAssemblyExpression.Length > 0)
                return;


            // For explodable sets the expression is each component's expression followed by a tab,
            // e.g. "b\tn\tw\t" for three components, trailing tab included; the components are
            // cloned once before the loop, while this expression is still empty.
            if (isExplodable())
            {
                foreach (BomBoltItem boltItem in getAllFromBoltSet())
                {
                    boltItem.evaluateBoltAssemblyExpression(ref bomUnits);
                    BoltAssemblyExpression += boltItem.BoltAssemblyExpression;
                    BoltAssemblyExpression += "\t";
                }
                return;
            }

            // The field names are registered in the string array before any value entry is added
            // to the generic string.
            StringArray fields = new StringArrayClass();
            fields.setLength(0);

            string str1 = "IName";
            ((IStringArray)fields).sAppend(ref str1);
            str1 = "IClass";
            ((IStringArray)fields).sAppend(ref str1);
            str1 = "ISet";
            ((IStringArray)fields).sAppend(ref str1);
            str1 = "IStandard";
            ((IStringArray)fields).sAppend(ref str1);
            str1 = "IScrewName";
            ((IStringArray)fields).sAppend(ref str1);
            str1 = "IDiameter";
            ((IStringArray)fields).sAppend(ref str1);
            str1 = "ILength";
            ((IStringArray)fields).sAppend(ref str1);
            str1 = "IRadius";
            ((IStringArray)fields).sAppend(ref str1);
            str1 = "IQuantity";
            ((IStringArray)fields).sAppend(ref str1);
            str1 = "IMaterial";
            ((IStringArray)fields).sAppend(ref str1);
            str1 = "ICoating";
            ((IStringArray)fields).sAppend(ref str1);
            str1 = "IAnnotation";
            ((IStringArray)fields).sAppend(ref str1);
            str1 = "IWeight";
            ((IStringArray)fields).sAppend(ref str1);
            str1 = "ITotalWeight";
            ((IStringArray)fields).sAppend(ref str1);
            str1 = "ITotalExactWeight";
            ((IStringArray)fields).sAppend(ref str1);
            str1 = "IUnitWeight";
            ((IStringArray)fields).sAppend(ref str1);
            str1 = "IUnitExactWeight";
            ((IStringArray)fields).sAppend(ref str1);
            str1 = "IGlobalWeight";
            ((IStringArray)fields).sAppend(ref str1);
            str1 = "IGlobalExactWeight";
            ((IStringArray)fields).sAppend(ref str1);


            GenericString genStr = new GenericStringClass();
            ((IGenericString)genStr).setStringsArray(fields);


            string entryPath = "IName";
            string entryValue = Name;
            ((IGenericString)genStr).sAddSEntry(ref entryPath, ref entryValue,
                eEntry.kNewEntry);

            entryPath = "IClass";
            entryValue = ItemClass;
            ((IGenericString)genStr).sAddSEntry(ref entryPath, ref entryValue,
                eEntry.kNewEntry);

            entryPath = "ISet";
            entryValue = SetName;
            ((IGenericString)genStr).sAddSEntry(ref entryPath, ref entryValue,
                eEntry.kNewEntry);

            entryPath = "IStandard";
            entryValue = Standard;
            ((IGenericString)genStr).sAddSEntry(ref entryPath, ref entryValue,
                eEntry.kNewEntry);

            entryPath = "IScrewName";
            entryValue = NameBolt;
            ((IGenericString)genStr).sAddSEntry(ref entryPath, ref entryValue,
                eEntry.kNewEntry);

            entryPath = "IDiameter";
            // Lengths are formatted through the distance unit, weights further down through the
            // weight unit, both honouring TrimLastZeros.
            entryValue = bomUnits.astUnitOfDistance.GetDisplayString(Diameter, bomUnits.TrimLastZeros);
            ((IGenericString)genStr).sAddSEntry(ref entryPath, ref entryValue,
                eEntry.kNewEntry);

            // Nut and washer components carry BoltLength -1, so they get no ILength entry.
            if (BoltLength != -1)
            {
                entryPath = "ILength";
                entryValue = bomUnits.astUnitOfDistance.GetDisplayString(BoltLength, bomUnits.TrimLastZeros);
                ((IGenericString)genStr).sAddSEntry(ref entryPath, ref entryValue,
                    eEntry.kNewEntry);
            }

            entryPath = "IRadius";
            entryValue = bomUnits.astUnitOfDistance.GetDisplayString(Radius, bomUnits.TrimLastZeros);
            ((IGenericString)genStr).sAddSEntry(ref entryPath, ref entryValue,
                eEntry.kNewEntry);

            entryPath = "IQuantity";
            entryValue = Quantity.ToString();
            ((IGenericString)genStr).sAddSEntry(ref entryPath, ref entryValue,
                eEntry.kNewEntry);

            entryPath = "IMaterial";
            entryValue = MaterialName;
            ((IGenericString)genStr).sAddSEntry(ref entryPath, ref entryValue,
                eEntry.kNewEntry);

            entryPath = "ICoating";
            entryValue = CoatingName;
            ((IGenericString)genStr).sAddSEntry(ref entryPath, ref entryValue,
                eEntry.kNewEntry);

            entryPath = "IAnnotation";
            entryValue = Annotation;
            ((IGenericString)genStr).sAddSEntry(ref entryPath, ref entryValue,
                eEntry.kNewEntry);

            entryPath = "IWeight";
            // Here IWeight is the total UnitWeight × Quantity, e.g. 0.25 × 8 = 2, the same as
            // ITotalWeight and IGlobalWeight, while WriteXml writes the unit weight for IWeight.
            entryValue = bomUnits.astUnitOfWeight.GetDisplayString(UnitWeight * Quantity, bomUnits.TrimLastZeros);
            ((IGenericString)genStr).sAddSEntry(ref entryPath, ref entryValue,
                eEntry.kNewEntry);

            entryPath = "ITotalWeight";
            entryValue = bomUnits.astUnitOfWeight.GetDisplayString(UnitWeight * Quantity, bomUnits.TrimLastZeros);
            ((IGenericString)genStr).sAddSEntry(ref entryPath, ref entryValue,
                eEntry.kNewEntry);

            entryPath = "ITotalExactWeight";
            entryValue = bomUnits.astUnitOfWeight.GetDisplayString(UnitExactWeight * Quantity, bomUnits.TrimLastZeros);
            ((IGenericString)genStr).sAddSEntry(ref entryPath, ref entryValue,
                eEntry.kNewEntry);

            entryPath = "IUnitWeight";
            entryValue = bomUnits.astUnitOfWeight.GetDisplayString(UnitWeight, bomUnits.TrimLastZeros);
            ((IGenericString)genStr).sAddSEntry(ref entryPath, ref entryValue,
                eEntry.kNewEntry);

            entryPath = "IUnitExactWeight";
            // IUnitExactWeight is the single unit exact weight, like IUnitWeight above is the
            // single unit weight.
            entryValue = bomUnits.astUnitOfWeight.GetDisplayString(UnitExactWeight, bomUnits.TrimLastZeros);
            ((IGenericString)genStr).sAddSEntry(ref entryPath, ref entryValue,
                eEntry.kNewEntry);

            entryPath = "IGlobalWeight";
            entryValue = bomUnits.astUnitOfWeight.GetDisplayString(UnitWeight * Quantity, bomUnits.TrimLastZeros);
            ((IGenericString)genStr).sAddSEntry(ref entryPath, ref entryValue,
                eEntry.kNewEntry);

            entryPath = "IGlobalExactWeight";
            entryValue = bomUnits.astUnitOfWeight.GetDisplayString(UnitExactWeight * Quantity, bomUnits.TrimLastZeros);
            ((IGenericString)genStr).sAddSEntry(ref entryPath, ref entryValue,
                eEntry.kNewEntry);

            StringWrap template = new StringWrapClass();
            // The template text comes from BomDbAccess.C0_BoltAssemblyExpression, and create
            // writes the filled result back into template.text.
            template.text = BomDbAccess.C0_BoltAssemblyExpression;
            try
            {
                ((IGenericString)genStr).create(template);
                // If create throws a SystemException the expression stays empty, so the next call
                // builds it again.
                BoltAssemblyExpression = template.text;
            }
            catch (SystemException)
            {
            }
        }

        /// <summary>
        /// The list starts with this item and adds one shallow clone per equal part, which takes
        /// its Id, ExplicitQuantity and connected elements from that part; with 2 equal parts the
        /// list has 3 items.
        /// </summary>
        internal virtual List<BomBoltItem> GetAllEqualBolts()
        {
            List<BomBoltItem> allEqual = new List<BomBoltItem>();
            allEqual.Add(this);
            foreach (BomEqualPartBoltItem p in this.equalParts)
            {
                BomBoltItem eqBolt = (BomBoltItem)this.MemberwiseClone();
                eqBolt.Id = p.Id;
                eqBolt.ExplicitQuantity = p.ExplicitQuantity;
                eqBolt.connectedElements = p.connectedElements;
                allEqual.Add(eqBolt);
            }
            return allEqual;
        }
    }
}
