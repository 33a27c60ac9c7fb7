/*
 * Reads one bill-of-materials item from an XML extract node and keeps its unit values next to
 * totals per main part and global totals over all main parts. The XML constructor takes the common
 * data from the first "part" child and the quantity from the number of part children. It then
 * reads equal parts and main-part data and ends with computeTotals, so unit, total and global
 * values agree from the start. getSortValue maps report field names to item values;
 * BuildLexSortingString reads the shared SPSorting key list through it into strLexSort. WriteXml
 * writes the flat or structured element set and adds its sums to the parent's LogicSummaryInfo.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Autodesk.RenreDex.AstBomReport
{
    /// <summary>
    /// Base of every item of the model extract. XmlSrc is the node that holds the item's "part"
    /// children (a singlepart, a main part or a wrapper): the first part gives the common data, the
    /// number of part children is the quantity in one main part.
    /// </summary>
    public class BomItem
    {
        /// <summary>
        /// Shared by every item: BuildLexSortingString reads its Sort key list, so changing it
        /// changes the sort strings of all items built afterwards.
        /// </summary>
        public static BomSorting SPSorting = new BomSorting(null, false);
        public static BomSorting DSorting = new BomSorting(null, false);

        /// <summary>
        /// Object kind; createLogicItem switches on it to choose the row class, and
        /// IsConnectorPattern tests it.
        /// </summary>
        public eSteelObjects m_nType;
        public string Id = "";
        /// <summary>
        /// Starts equal to Id in the XML constructor.
        /// </summary>
        public string SinglepartId = "";
        public string Name = "";
        public string Num = "";
        /// <summary>
        /// Set to Num at the end of the XML constructor; sorted and written as "IPNum".
        /// </summary>
        public string NumP = "";
        public string ItemClass = "";
        public string DStV = "";
        public string Denotation = "";
        public string Annotation = "";
        public string Commodity = "";
        public string Supplier = "";
        public string NCFile = "";
        public string JointName = "";
        public string CompoundId = "";
        public string RoleKey = "";
        public string RoleName = "";
        public string MaterialKey = "";
        public string MaterialName = "";
        public string CoatingKey = "";
        public string CoatingName = "";
        public string Summary = "";
        /// <summary>
        /// Comma-separated ids of all part children, e.g. parts with ids 7, 9 and 12 give "7,9,12";
        /// BomLogicItem.cumulate appends the ids of merged rows.
        /// </summary>
        public string UpdReqUsedIds = "";
        public string MainPartId = "";
        public string MainPartNum = "";
        public string strXslAssemblyName = "";
        /// <summary>
        /// Up to four external names in document order; slots without an "externalName" element
        /// stay null.
        /// </summary>
        public string[] External = new string[4];
        /// <summary>
        /// One value per SPSorting key, in key order; null until BuildLexSortingString runs.
        /// </summary>
        public string[] strLexSort;
        /// <summary>
        /// After the XML constructor this always has 10 entries, entry i-1 for "UserAttribute" i,
        /// and null where that element is absent, so positions stay stable for getUserAttrList.
        /// </summary>
        public List<string[]> m_userAttr = new List<string[]>();
        public List<BomEqualPartItem> equalParts = new List<BomEqualPartItem>();
        public BomMainPart MainPart;
        public bool IsMainPart;
        public bool bHideFromOutput;
        /// <summary>
        /// Set by WriteXml: true when flat output has scaled Quantity by the main part quantity.
        /// </summary>
        public bool m_bQuantityIsUsedAsSPQuantInModel;

        /// <summary>
        /// Pieces in one main part; the XML constructor never sets it below 1.
        /// </summary>
        public long Quantity = 1;
        /// <summary>
        /// Set equal to Quantity here; BomLogicItem reads an equal value as "no explicit quantity".
        /// </summary>
        public long ExplicitQuantity;
        public long GlobalQuantity;
        /// <summary>
        /// Values of 0 or less are read as 1 by GetMainpartQuantity.
        /// </summary>
        public long m_mainPartQuantity = 1;
        public long totalNumberOfBolts;
        public long totalNumberOfGratingConnectors;
        public int NumHoles;
        public double Length;
        public double UnitWeight;
        /// <summary>
        /// Total* values cover one main part, Global* values all main parts; computeTotals derives
        /// both from the unit values.
        /// </summary>
        public double TotalWeight;
        public double GlobalWeight;
        public double UnitExactWeight;
        public double TotalExactWeight;
        public double GlobalExactWeight;
        public double UnitPaint;
        public double TotalPaint;
        public double GlobalPaint;
        public double Price;
        public double TotalPrice;
        public double GlobalPrice;

        public bool IsBolt { get { return this is BomBoltItem; } }
        public bool IsConnectorPattern { get { return m_nType == eSteelObjects.kConnectorPattern; } }

        public BomItem()
        {
        }

        public BomItem(XmlNode XmlSrc, long mainPartQuantity, BomMainPart _MainPart)
        {
            m_mainPartQuantity = mainPartQuantity;
            MainPart = _MainPart;
            XmlNodeList parts = XmlSrc.SelectNodes("part");
            // A node with no part children is itself the part (see below) and counts as one piece:
            // 3 part children give 3, none gives 1.
            Quantity = Math.Max(1, parts.Count);
            ExplicitQuantity = Quantity;
            XmlNode part = parts.Count > 0 ? parts[0] : XmlSrc;

            Id = attr(part, "id");
            SinglepartId = Id;
            UpdReqUsedIds = Id;
            // Starts at 1 because the first part's id is already in the list.
            for (int i = 1; i < parts.Count; i++)
                UpdReqUsedIds += "," + attr(parts[i], "id");
            Name = attr(part, "name");
            ItemClass = attr(part, "class");
            Num = attr(part, "num");
            DStV = attr(part, "dstvName");
            CompoundId = attr(part, "compoundId");
            NCFile = attr(part, "ncFile");
            // Only the exact text "1" hides the item; usedForList reads the flag.
            bHideFromOutput = attr(part, "displayRestriction") == "1";
            // When the child element is missing, readKeyName leaves the key and name at "".
            readKeyName(part, "role", ref RoleKey, ref RoleName);
            readKeyName(part, "material", ref MaterialKey, ref MaterialName);
            readKeyName(part, "coating", ref CoatingKey, ref CoatingName);
            Denotation = text(part, "denotation");
            Annotation = text(part, "annotation");
            Commodity = text(part, "commodity");
            Supplier = text(part, "supplier");
            Length = number(part, "length");
            UnitWeight = number(part, "weight");
            // Falls back to the normal weight only when the element is absent; an element with
            // text that does not parse gives 0.
            UnitExactWeight = part.SelectSingleNode("exactWeight") != null ? number(part, "exactWeight") : UnitWeight;
            UnitPaint = number(part, "paintArea");
            Price = number(part, "price");
            // Parsed as a double and truncated, so "3.7" gives 3.
            NumHoles = (int)number(part, "numHoles");
            XmlNodeList externals = part.SelectNodes("externalName");
            // Extra externalName elements beyond the fourth are ignored.
            for (int i = 0; i < externals.Count && i < 4; i++)
                External[i] = attr(externals[i], "name");
            // Adds exactly 10 entries, including nulls, so the list index matches the attribute
            // number minus one.
            for (int i = 1; i <= 10; i++)
            {
                XmlNodeList values = part.SelectNodes("UserAttribute" + i.ToString());
                string[] userAttr = null;
                if (values.Count > 0)
                {
                    userAttr = new string[values.Count];
                    for (int j = 0; j < values.Count; j++)
                        userAttr[j] = values[j].InnerText;
                }
                m_userAttr.Add(userAttr);
            }
            // Equal parts are read from the source node itself, not from its first part child.
            readEqualPartsNodes(XmlSrc);

            // Without a main part, MainPartId, MainPartNum and strXslAssemblyName stay "".
            if (_MainPart != null)
            {
                MainPartId = _MainPart.BasePart;
                MainPartNum = _MainPart.Num;
                strXslAssemblyName = _MainPart.AssemblyName;
            }
            NumP = Num;
            // Must run last, after Quantity, the unit values and m_mainPartQuantity are set, since
            // it derives every total from them.
            computeTotals();
        }

        /// <summary>
        /// Copies every field except strLexSort and m_bQuantityIsUsedAsSPQuantInModel, which keep
        /// their defaults.
        /// </summary>
        public BomItem(BomItem src)
        {
            m_nType = src.m_nType; Id = src.Id; SinglepartId = src.SinglepartId; Name = src.Name; Num = src.Num; NumP = src.NumP;
            ItemClass = src.ItemClass; DStV = src.DStV; Denotation = src.Denotation; Annotation = src.Annotation;
            Commodity = src.Commodity; Supplier = src.Supplier; NCFile = src.NCFile; JointName = src.JointName;
            CompoundId = src.CompoundId; RoleKey = src.RoleKey; RoleName = src.RoleName; MaterialKey = src.MaterialKey;
            MaterialName = src.MaterialName; CoatingKey = src.CoatingKey; CoatingName = src.CoatingName; Summary = src.Summary;
            UpdReqUsedIds = src.UpdReqUsedIds; MainPartId = src.MainPartId; MainPartNum = src.MainPartNum;
            // The arrays and lists are new containers, so the copy can add or replace entries on
            // its own, but the string arrays and BomEqualPartItem objects inside are shared with
            // the source.
            strXslAssemblyName = src.strXslAssemblyName; External = (string[])src.External.Clone();
            m_userAttr = new List<string[]>(src.m_userAttr); equalParts = new List<BomEqualPartItem>(src.equalParts);
            MainPart = src.MainPart; IsMainPart = src.IsMainPart; bHideFromOutput = src.bHideFromOutput;
            Quantity = src.Quantity; ExplicitQuantity = src.ExplicitQuantity; GlobalQuantity = src.GlobalQuantity;
            m_mainPartQuantity = src.m_mainPartQuantity; totalNumberOfBolts = src.totalNumberOfBolts;
            totalNumberOfGratingConnectors = src.totalNumberOfGratingConnectors; NumHoles = src.NumHoles; Length = src.Length;
            UnitWeight = src.UnitWeight; TotalWeight = src.TotalWeight; GlobalWeight = src.GlobalWeight;
            UnitExactWeight = src.UnitExactWeight; TotalExactWeight = src.TotalExactWeight; GlobalExactWeight = src.GlobalExactWeight;
            UnitPaint = src.UnitPaint; TotalPaint = src.TotalPaint; GlobalPaint = src.GlobalPaint;
            Price = src.Price; TotalPrice = src.TotalPrice; GlobalPrice = src.GlobalPrice;
        }

        /// <summary>
        /// Totals for the pieces in one main part, global values for all main parts.
        /// </summary>
        protected void computeTotals()
        {
            // Example: UnitWeight 12.5, Quantity 4 and main part quantity 3 give TotalWeight 50,
            // GlobalWeight 150 and GlobalQuantity 12; a main part quantity of 0 counts as 1.
            long mpQuantity = GetMainpartQuantity();
            GlobalQuantity = Quantity * mpQuantity;
            TotalWeight = UnitWeight * Quantity;
            GlobalWeight = TotalWeight * mpQuantity;
            TotalExactWeight = UnitExactWeight * Quantity;
            GlobalExactWeight = TotalExactWeight * mpQuantity;
            TotalPaint = UnitPaint * Quantity;
            GlobalPaint = TotalPaint * mpQuantity;
            TotalPrice = Price * Quantity;
            GlobalPrice = TotalPrice * mpQuantity;
        }

        /// <summary>
        /// Parts outside a main part (quantity 0) count once.
        /// </summary>
        public long GetMainpartQuantity()
        {
            return m_mainPartQuantity > 0 ? m_mainPartQuantity : 1;
        }

        public virtual bool usedForList()
        {
            return !bHideFromOutput;
        }

        public virtual double getSysLength()
        {
            return Length;
        }

        public virtual void readEqualPartsNodes(XmlNode XmlSrc)
        {
            // Nodes without an id are skipped.
            foreach (XmlNode equalNode in XmlSrc.SelectNodes("equalpart"))
            {
                BomEqualPartItem ep = new BomEqualPartItem(equalNode);
                if (ep.IsValid) equalParts.Add(ep);
            }
        }

        /// <summary>
        /// The value of a report field (the XML element name of the data source) used as sort key.
        /// </summary>
        public virtual string getSortValue(string key)
        {
            // Unknown keys give "", so they put no order between items.
            switch (key)
            {
                case "INum": return Num;
                case "IPNum": return NumP;
                case "IName": return Name;
                case "IClass": return ItemClass;
                case "IMaterial": return MaterialName;
                case "ICoating": return CoatingName;
                case "IRole": return RoleName;
                case "IDStV": return DStV;
                case "ISummary": case "SSummary": return Summary;
                case "IDenotation": return Denotation;
                // Invariant culture keeps the decimal point a dot whatever the machine's locale.
                case "ILength": return Length.ToString(System.Globalization.CultureInfo.InvariantCulture);
                case "IWeight": return UnitWeight.ToString(System.Globalization.CultureInfo.InvariantCulture);
                case "IQuantity": return Quantity.ToString();
                case "MNum": return MainPartNum;
                case "MAssembly": return strXslAssemblyName;
                case "SortId": return Id;
                default: return "";
            }
        }

        /// <summary>
        /// Fills strLexSort with the item's values of the single-part sort keys.
        /// </summary>
        public virtual void BuildLexSortingString(bool bAscending)
        {
            // The array is reallocated on each call and sized to the current key count.
            BomSorting sorting = SPSorting;
            strLexSort = new string[sorting.Sort.Count];
            for (int i = 0; i < strLexSort.Length; i++)
                strLexSort[i] = getSortValue(sorting.Sort[i]);
        }

        public virtual void WriteXml(ref XmlTextWriter writer, bool isStructured, ref LogicSummaryInfo ParentInfo)
        {
            // Flat output scales Quantity on the item itself, e.g. 4 pieces in 3 main parts become
            // 12; the totals computed earlier are not recomputed here.
            if (!isStructured)
                Quantity *= GetMainpartQuantity();
            m_bQuantityIsUsedAsSPQuantInModel = !isStructured;
            writer.WriteElementString("id", Id);
            writer.WriteElementString("IName", Name);
            writer.WriteElementString("IClass", ItemClass);
            writer.WriteElementString("INum", Num);
            writer.WriteElementString("IPNum", NumP);
            writer.WriteElementString("IDStV", DStV);
            writer.WriteElementString("IMaterial", MaterialName);
            writer.WriteElementString("ICoating", CoatingName);
            // XmlConvert writes numbers in culture-independent XML form.
            writer.WriteElementString("ILength", XmlConvert.ToString(Length));
            writer.WriteElementString("IQuantity", Quantity.ToString());
            // The parent sums only IQuantity, ITotalWeight, IGlobalWeight and IGlobalPaint; the
            // other values are written but not summed.
            ParentInfo.AddChildValue("IQuantity", Quantity);
            writer.WriteElementString("IWeight", XmlConvert.ToString(UnitWeight));
            writer.WriteElementString("ITotalWeight", XmlConvert.ToString(TotalWeight));
            ParentInfo.AddChildValue("ITotalWeight", TotalWeight);
            writer.WriteElementString("IGlobalWeight", XmlConvert.ToString(GlobalWeight));
            ParentInfo.AddChildValue("IGlobalWeight", GlobalWeight);
            writer.WriteElementString("IPaint", XmlConvert.ToString(UnitPaint));
            writer.WriteElementString("IGlobalPaint", XmlConvert.ToString(GlobalPaint));
            ParentInfo.AddChildValue("IGlobalPaint", GlobalPaint);
            writer.WriteElementString("IGlobalQuantity", GlobalQuantity.ToString());
            writer.WriteElementString("UpdReqUsedIds", UpdReqUsedIds);
        }

        /// <summary>
        /// Nodes without an attribute collection and missing attributes both give the default
        /// value.
        /// </summary>
        internal static string attr(XmlNode node, string name, string defaultValue = "")
        {
            XmlAttribute a = node.Attributes == null ? null : BomUtils.FindAttributeByName(node.Attributes, name);
            return a == null ? defaultValue : a.Value;
        }

        protected static string text(XmlNode node, string name)
        {
            XmlNode child = node.SelectSingleNode(name);
            return child == null ? "" : child.InnerText;
        }

        /// <summary>
        /// Missing or unparsable text gives 0; with Float style and invariant culture "1.5e3" gives
        /// 1500 and "1,5" gives 0.
        /// </summary>
        protected static double number(XmlNode node, string name)
        {
            double value = 0;
            XmlNode child = node.SelectSingleNode(name);
            if (child != null)
                double.TryParse(child.InnerText, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value);
            return value;
        }

        /// <summary>
        /// Leaves key and value unchanged when the child element is missing; missing attributes on
        /// it give "".
        /// </summary>
        private static void readKeyName(XmlNode node, string name, ref string key, ref string value)
        {
            XmlNode child = node.SelectSingleNode(name);
            if (child == null)
                return;
            key = attr(child, "key");
            value = attr(child, "name");
        }
    }

    /// <summary>
    /// Another occurrence (model object) of an item, read from an "equalpart" node.
    /// </summary>
    public class BomEqualPartItem
    {
        public string Id = "";
        /// <summary>
        /// Stays 1 when the attribute is absent; an attribute that does not parse sets it to 0,
        /// because TryParse writes 0 on failure.
        /// </summary>
        public long ExplicitQuantity = 1;

        /// <summary>
        /// Items without an id are dropped by readEqualPartsNodes.
        /// </summary>
        public bool IsValid { get { return !string.IsNullOrEmpty(Id); } }

        public BomEqualPartItem(XmlNode equalpart)
        {
            XmlAttribute a = BomUtils.FindAttributeByName(equalpart.Attributes, "id");
            if (a != null) Id = a.Value;
            a = BomUtils.FindAttributeByName(equalpart.Attributes, "explicitQuantity");
            if (a != null) long.TryParse(a.Value, out ExplicitQuantity);
        }
    }

    /// <summary>
    /// Another occurrence of a bolt pattern with the parts it connects ("sp,mp;sp,mp").
    /// </summary>
    public class BomEqualPartBoltItem : BomEqualPartItem
    {
        public BomBoltConnectedElements connectedElements;

        public BomEqualPartBoltItem(XmlNode equalpart) : base(equalpart)
        {
            // A missing ConnectedPartsIds element is passed on as an empty string.
            XmlNode ids = equalpart.SelectSingleNode("ConnectedPartsIds");
            connectedElements = new BomBoltConnectedElements(ids == null ? string.Empty : ids.InnerText);
        }
    }
}
