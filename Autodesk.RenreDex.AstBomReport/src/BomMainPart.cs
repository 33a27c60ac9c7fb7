/*
 * Builds one report main part from a "mainpart" XML node. The constructor reads the node's
 * attributes, then creates each listed part, bolt, anchor and connector item and files it into the
 * matching static list of BomModelExtractRepr. Through attach, it also adds each item's per-unit
 * weight, exact weight, paint, price and count into this main part's unit sums. calculateTotals
 * then multiplies those sums by Quantity, and it must run again whenever Quantity changes, as
 * IncreaseQuantities does. Items receive Quantity when they are created, so Quantity is parsed
 * before any item is built.
 */
using System;
using System.Collections;
using System.Xml;
using static Autodesk.RenreDex.AstBomReport.BomItem;

namespace Autodesk.RenreDex.AstBomReport
{
    /// <summary>
    /// A main part of the model extract. Reading a "mainpart" node also creates the items inside
    /// it (its base part, its single parts, bolt, anchor and connector patterns) in the lists of
    /// BomModelExtractRepr; the main part sums their weights, paint, prices and amounts.
    /// </summary>
    public class BomMainPart
    {
        /// <summary>
        /// Shared by every main part. BuildMPLexSortingString reads its Sort keys, so the per-part
        /// arrays must be rebuilt after it changes.
        /// </summary>
        public static BomSorting MPSorting = new BomSorting(null, true);

        public string Id = "";
        public string Num = "";
        public string BasePart = "";
        public string BasePartName = "";
        public string BasePartType = "";
        public string AssemblyName = "";
        public string NCFile = "";
        public string denotation = "";
        public int displayRestriction;
        public bool IsImmaterial;
        public bool IsDummy;
        /// <summary>
        /// The count of this main part. Every total is a unit sum times this value, and the XML
        /// constructor never lets it drop below 1.
        /// </summary>
        public long Quantity = 1;
        public long XQuantity = 1;
        public long UnitAmount;
        public long TotalAmount;
        public long AmountBolts;
        public double UnitWeight;
        public double TotalWeight;
        public double TotalExactWeight;
        public double UnitPaint;
        public double TotalPaint;
        public double UnitPrice;
        public double TotalPrice;
        public double xCollision;
        public double yCollision;
        public double zCollision;
        /// <summary>
        /// These two lists run in parallel: the quantity at index i belongs to the id at index i,
        /// and both hold strings.
        /// </summary>
        public ArrayList m_strEqualPartIDs = new ArrayList();
        public ArrayList m_strEqualPartQuantities = new ArrayList();
        public string[] m_strMPLexSort;

        /// <summary>
        /// Only attach adds to this field and the bolt counter below. They reach the outside only
        /// through TotalExactWeight and AmountBolts.
        /// </summary>
        private double m_unitExactWeight;
        private long m_unitBolts;

        /// <summary>
        /// An artificial main part (for single parts without main part or orphan bolts).
        /// </summary>
        public BomMainPart(string basePartName)
        {
            // Nothing is attached here, so Id stays empty, Quantity stays 1, and all sums and
            // totals stay 0 unless they are set from outside.
            BasePartName = basePartName;
            IsDummy = true;
        }

        public BomMainPart(BomMainPart src)
        {
            Id = src.Id; Num = src.Num; BasePart = src.BasePart; BasePartName = src.BasePartName; BasePartType = src.BasePartType;
            AssemblyName = src.AssemblyName; NCFile = src.NCFile; denotation = src.denotation;
            displayRestriction = src.displayRestriction; IsImmaterial = src.IsImmaterial; IsDummy = src.IsDummy;
            Quantity = src.Quantity; XQuantity = src.XQuantity; UnitAmount = src.UnitAmount; TotalAmount = src.TotalAmount;
            AmountBolts = src.AmountBolts; UnitWeight = src.UnitWeight; TotalWeight = src.TotalWeight;
            TotalExactWeight = src.TotalExactWeight; UnitPaint = src.UnitPaint; TotalPaint = src.TotalPaint;
            UnitPrice = src.UnitPrice; TotalPrice = src.TotalPrice; xCollision = src.xCollision;
            yCollision = src.yCollision; zCollision = src.zCollision; m_unitExactWeight = src.m_unitExactWeight;
            m_unitBolts = src.m_unitBolts;
            // The equal-part lists get new ArrayLists, so the copy can change them on its own. The
            // sort-key array is shared with the source.
            m_strEqualPartIDs = new ArrayList(src.m_strEqualPartIDs);
            m_strEqualPartQuantities = new ArrayList(src.m_strEqualPartQuantities);
            m_strMPLexSort = src.m_strMPLexSort;
        }

        public BomMainPart(XmlNode mpNode)
        {
            Id = attr(mpNode, "id");
            Num = attr(mpNode, "num");
            NCFile = attr(mpNode, "ncFile");
            denotation = attr(mpNode, "denotation");
            IsImmaterial = attr(mpNode, "immaterial") == "1";
            // On a parse failure TryParse stores 0, so a missing attribute leaves
            // displayRestriction at 0.
            int.TryParse(attr(mpNode, "displayRestriction"), out displayRestriction);
            // A missing, unparseable or non-positive quantity becomes 1; for example, "0" and
            // "abc" both give Quantity 1.
            if (!long.TryParse(attr(mpNode, "quantity"), out Quantity) || Quantity < 1)
                Quantity = 1;
            // This runs after Quantity is fixed, so an unreadable xquantity takes the corrected
            // value; for example, quantity "0" with no xquantity gives XQuantity 1.
            if (!long.TryParse(attr(mpNode, "xquantity"), out XQuantity))
                XQuantity = Quantity;
            XmlNode collision = mpNode.SelectSingleNode("collision");
            if (collision != null)
            {
                // Invariant culture makes "2.5" parse the same way under every system locale. A
                // value that fails to parse stores 0.
                double.TryParse(attr(collision, "x"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out xCollision);
                double.TryParse(attr(collision, "y"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out yCollision);
                double.TryParse(attr(collision, "z"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out zCollision);
            }
            foreach (XmlNode equal in mpNode.SelectNodes("equalpart"))
            {
                m_strEqualPartIDs.Add(attr(equal, "id"));
                // An equal part without a quantity attribute counts as "1".
                m_strEqualPartQuantities.Add(attr(equal, "quantity").Length > 0 ? attr(equal, "quantity") : "1");
            }
            // With no equalpart children, the main part lists itself as its only equal part with
            // its own quantity, so both lists always have at least one entry.
            if (m_strEqualPartIDs.Count == 0)
            {
                m_strEqualPartIDs.Add(Id);
                m_strEqualPartQuantities.Add(Quantity.ToString());
            }
            XmlNode basePart = mpNode.SelectSingleNode("part");
            if (basePart != null)
            {
                BasePart = attr(basePart, "id");
                BasePartName = attr(basePart, "name");
                BasePartType = attr(basePart, "class");
            }
            // A penalized main part keeps its header data but returns before any item is created
            // or totals are computed, so all its sums and totals stay 0.
            if (displayRestriction == (int)eDisplayRestriction.kPenalized)
                return;

            // The base part is added first with isMainPart true, and the node passed is the
            // mainpart node itself.
            if (basePart != null)
                addPart(mpNode, BasePartType, true);
            // Only direct children are visited, matched by element name. The "part" child that
            // holds the base part, and any unknown names, fall through the switch.
            foreach (XmlNode node in mpNode.ChildNodes)
            {
                switch (node.Name)
                {
                    case "singlepart":
                        // A single part's class comes from its first "part" child; a singlepart
                        // with no such child is skipped.
                        XmlNode first = node.SelectSingleNode("part");
                        if (first != null)
                            addPart(node, attr(first, "class"), false);
                        break;
                    case "boltPattern":
                        if (BomModelExtractRepr.IsItemPresent(eSteelObjects.kBoltPattern))
                            addBolts(new BomBoltItem(node, Quantity));
                        break;
                    case "anchorPattern":
                        if (BomModelExtractRepr.IsItemPresent(eSteelObjects.kAnchorPattern))
                            addBolts(new BomAnchorItem(node, Quantity));
                        break;
                    case "connectorPattern":
                        if (BomModelExtractRepr.IsItemPresent(eSteelObjects.kConnectorPattern))
                        {
                            BomConnectorPatternItem connector = new BomConnectorPatternItem(node, Quantity);
                            // A connector is listed and attached only when usedForList accepts it,
                            // so a rejected connector adds nothing to the sums.
                            if (connector.usedForList())
                                BomModelExtractRepr.BomConnectors.Add((BomConnectorPatternItem)attach(connector));
                        }
                        break;
                }
            }
            // This runs once after every item is attached, because each total is a unit sum times
            // Quantity.
            calculateTotals();
        }

        /// <summary>
        /// Links the item back to this main part and adds item.Quantity times each of its unit
        /// values to the unit sums; for example, an item with UnitWeight 12.5 and Quantity 4 adds
        /// 50 to UnitWeight. Bolts count into the bolt counter and every other item into
        /// UnitAmount. It returns the same item so callers can list it in one expression.
        /// </summary>
        private BomItem attach(BomItem item)
        {
            item.MainPart = this;
            item.MainPartId = BasePart;
            item.MainPartNum = Num;
            // The item copies whatever AssemblyName holds at this moment.
            item.strXslAssemblyName = AssemblyName;
            UnitWeight += item.UnitWeight * item.Quantity;
            m_unitExactWeight += item.UnitExactWeight * item.Quantity;
            UnitPaint += item.UnitPaint * item.Quantity;
            UnitPrice += item.Price * item.Quantity;
            if (item.IsBolt)
                m_unitBolts += item.Quantity;
            else
                UnitAmount += item.Quantity;
            return item;
        }

        /// <summary>
        /// Each total is its unit sum times Quantity; for example, UnitWeight 50 with Quantity 3
        /// gives TotalWeight 150, and UnitAmount 6 gives TotalAmount 18.
        /// </summary>
        private void calculateTotals()
        {
            TotalWeight = UnitWeight * Quantity;
            TotalExactWeight = m_unitExactWeight * Quantity;
            TotalPaint = UnitPaint * Quantity;
            TotalPrice = UnitPrice * Quantity;
            TotalAmount = UnitAmount * Quantity;
            AmountBolts = m_unitBolts * Quantity;
        }

        /// <summary>
        /// Bolt patterns are exploded into their set components when the template asks for it.
        /// </summary>
        private void addBolts(BomBoltItem bolt)
        {
            // A pattern that usedForList rejects is neither listed nor counted.
            if (!bolt.usedForList())
                return;
            BomItem[] bolts = new BomItem[] { bolt };
            // Without explosion, the pattern itself is listed as one item. With explosion, the set
            // components replace the pattern, and each is attached and counted separately.
            if ((BomModelExtractRepr.ExplodedBoltsPresent() || (BomModelExtractRepr.IsDstvTemplate() && BomModelExtractRepr.MappingBoltsPresent()))
                && bolt.isExplodable())
            {
                // Anchor patterns take their components from the anchor set and other patterns
                // from the bolt set. The anchor array is cast to BomItem[] so both can share one
                // variable.
                bolts = bolt is BomAnchorItem ? (BomItem[])((BomAnchorItem)bolt).getAllFromAnchorSet() : bolt.getAllFromBoltSet();
                // The component array is resized to the count that
                // getNumberOfNeccessaryBoltComponents returns for this pattern and its component
                // count.
                int nMax = BomModelExtractRepr.getNumberOfNeccessaryBoltComponents(bolt, bolts.Length);
                Array.Resize(ref bolts, nMax);
            }
            foreach (BomItem item in bolts)
            {
                // Each item is filed by its runtime type, so anchor components go to BomAnchors
                // and all others go to BomBolts.
                if (item is BomAnchorItem)
                    BomModelExtractRepr.BomAnchors.Add((BomAnchorItem)attach(item));
                else
                    BomModelExtractRepr.BomBolts.Add((BomBoltItem)attach(item));
            }
        }

        /// <summary>
        /// Creates the item of a part node (the main part's base part or a single part) by its class.
        /// </summary>
        private void addPart(XmlNode node, string strItemClass, bool isMainPart)
        {
            BomItem item = null;
            // A class name that matches no case leaves item null, and the part is dropped.
            switch (strItemClass)
            {
                case "Beam":
                case "PolyBeam":
                    if (BomModelExtractRepr.IsItemPresent(eSteelObjects.kBeam) || BomModelExtractRepr.IsItemPresent(eSteelObjects.kBeamWithSawCuts) || BomModelExtractRepr.IsItemPresent(eSteelObjects.kBeamWithHoles))
                    {
                        // A beam is built when any of the three beam kinds is requested. It is
                        // kept only if plain beams are requested, or saw-cut beams are requested
                        // and it has a valid saw cut, or beams with holes are requested and it has
                        // holes. For example, with only beams with holes requested, a beam without
                        // holes is dropped.
                        BomBeamItem beam = new BomBeamItem(node, Quantity, this);
                        if (BomModelExtractRepr.IsItemPresent(eSteelObjects.kBeam) || (BomModelExtractRepr.IsItemPresent(eSteelObjects.kBeamWithSawCuts) && beam.HasValidSawCut)
                            || (BomModelExtractRepr.IsItemPresent(eSteelObjects.kBeamWithHoles) && beam.hasHoles()))
                            item = beam;
                    }
                    break;
                case "BentBeam":
                    if (BomModelExtractRepr.IsItemPresent(eSteelObjects.kBentBeam)) item = new BomBentBeamItem(node, Quantity, this);
                    break;
                case "CoumpoundBeam":
                case "CompoundBeam":
                    // A compound beam is built when beams, plates or compound beams are requested.
                    if (BomModelExtractRepr.IsItemPresent(eSteelObjects.kBeam) || BomModelExtractRepr.IsItemPresent(eSteelObjects.kPlate) || BomModelExtractRepr.IsItemPresent(eSteelObjects.kCompoundBeam))
                        item = new BomCompoundBeamItem(node, Quantity, this);
                    break;
                case "Plate":
                    if (BomModelExtractRepr.IsItemPresent(eSteelObjects.kPlate)) item = new BomPlateItem(node, Quantity, this);
                    break;
                case "Grating":
                    if (BomModelExtractRepr.IsItemPresent(eSteelObjects.kGrating)) item = new BomGratingItem(node, Quantity, this);
                    break;
                case "SpecialPart":
                    if (BomModelExtractRepr.IsItemPresent(eSteelObjects.kArticle)) item = new BomArticleItem(node, Quantity, this);
                    break;
                case "ConcreteBeam":
                    if (BomModelExtractRepr.IsItemPresent(eSteelObjects.kConcreteBeam)) item = new BomConcreteBeamItem(node, Quantity, this);
                    break;
                case "ConcreteBeamBent":
                    if (BomModelExtractRepr.IsItemPresent(eSteelObjects.kConcreteBeamBent)) item = new BomConcreteBeamBentItem(node, Quantity, this);
                    break;
                case "TimberBeam":
                    if (BomModelExtractRepr.IsItemPresent(eSteelObjects.kTimberBeam)) item = new BomTimberBeamItem(node, Quantity, this);
                    break;
                case "Wall":
                    if (BomModelExtractRepr.IsItemPresent(eSteelObjects.kWall)) item = new BomWallItem(node, Quantity, this);
                    break;
                case "Slab":
                    if (BomModelExtractRepr.IsItemPresent(eSteelObjects.kSlab)) item = new BomSlabItem(node, Quantity, this);
                    break;
                case "FootingIsolated":
                    if (BomModelExtractRepr.IsItemPresent(eSteelObjects.kFootingIsolated)) item = new BomFootingIsolatedItem(node, Quantity, this);
                    break;
            }
            if (item == null || !item.usedForList())
                return;
            item.IsMainPart = isMainPart;
            // Only the base part takes the main part number as its NumP, and only when
            // isNumPFromMPNum allows it.
            if (isMainPart && BomModelExtractRepr.isNumPFromMPNum())
                item.NumP = Num;
            // The part is attached before it is filed, so its values enter the sums whichever list
            // receives it.
            attach(item);
            // A BomConcreteBeamBentItem is kept out of the bent-beam list. BomGratingItem and
            // BomFootingIsolatedItem derive from BomPlateItem, so they are tested before
            // BomPlateItem to keep them out of the plate list.
            if (item is BomBentBeamItem && !(item is BomConcreteBeamBentItem)) BomModelExtractRepr.BomBentBeams.Add((BomBentBeamItem)item);
            else if (item is BomConcreteBeamBentItem) BomModelExtractRepr.BomConcreteBeamsBent.Add((BomConcreteBeamBentItem)item);
            else if (item is BomCompoundBeamItem) BomModelExtractRepr.BomCompoundBeams.Add((BomCompoundBeamItem)item);
            else if (item is BomConcreteBeamItem) BomModelExtractRepr.BomConcreteBeams.Add((BomConcreteBeamItem)item);
            else if (item is BomTimberBeamItem) BomModelExtractRepr.BomTimberBeams.Add((BomTimberBeamItem)item);
            else if (item is BomBeamItem) BomModelExtractRepr.BomBeams.Add((BomBeamItem)item);
            else if (item is BomGratingItem) BomModelExtractRepr.BomGratings.Add((BomGratingItem)item);
            else if (item is BomWallItem) BomModelExtractRepr.BomWalls.Add((BomWallItem)item);
            else if (item is BomSlabItem) BomModelExtractRepr.BomSlabs.Add((BomSlabItem)item);
            else if (item is BomFootingIsolatedItem) BomModelExtractRepr.BomFootingsIsolated.Add((BomFootingIsolatedItem)item);
            else if (item is BomPlateItem) BomModelExtractRepr.BomPlates.Add((BomPlateItem)item);
            else if (item is BomArticleItem) BomModelExtractRepr.BomArticles.Add((BomArticleItem)item);
        }

        /// <summary>
        /// Adds the quantities of an equal main part read from another assembly.
        /// </summary>
        public void IncreaseQuantities(long quantity, long xQuantity)
        {
            // Only Quantity changes; the unit sums stay as they are. For example, Quantity 2 plus
            // 3 gives 5, and TotalWeight becomes UnitWeight times 5.
            Quantity += quantity;
            XQuantity += xQuantity;
            calculateTotals();
        }

        /// <summary>
        /// The numbers of the single parts attached to this main part, comma separated.
        /// </summary>
        public string getAttachedPartsString()
        {
            ArrayList nums = new ArrayList();
            // Keeps items whose MainPart is this instance by reference, skipping the base part and
            // bolts. Each number appears once, in scan order, so numbers P1, P1, P2 give "P1,P2",
            // and no match gives an empty string.
            foreach (BomItem item in BomModelExtractRepr.getAllObjects())
            {
                if (item.MainPart == this && !item.IsMainPart && !item.IsBolt && !nums.Contains(item.Num))
                    nums.Add(item.Num);
            }
            return string.Join(",", (string[])nums.ToArray(typeof(string)));
        }

        private string getSortValue(string key)
        {
            // Main part keys and item keys map to the same fields, so one key list serves both.
            // Unknown keys give "".
            switch (key)
            {
                case "MNum": case "INum": case "IPNum": return Num;
                case "MName": case "IName": return BasePartName;
                case "MClass": case "IClass": return BasePartType;
                case "MAssembly": return AssemblyName;
                case "SortId": return Id;
                default: return "";
            }
        }

        public void BuildMPLexSortingString()
        {
            // Holds one value per key of the shared MPSorting, in the same order. Each call
            // replaces the array rather than updating it.
            m_strMPLexSort = new string[MPSorting.Sort.Count];
            for (int i = 0; i < m_strMPLexSort.Length; i++)
                m_strMPLexSort[i] = getSortValue(MPSorting.Sort[i]);
        }

        public void WriteXml(ref XmlTextWriter writer, string strName, ref LogicSummaryInfo ParentInfo)
        {
            // The name comes from the caller, not from BasePartName.
            writer.WriteElementString("MName", strName);
            writer.WriteElementString("MNum", Num);
            writer.WriteElementString("MId", Id);
            writer.WriteElementString("MAssembly", AssemblyName);
            writer.WriteElementString("MQuantity", Quantity.ToString());
            // XmlConvert writes doubles in invariant form, so the output does not depend on the
            // system locale.
            writer.WriteElementString("MUnitWeight", XmlConvert.ToString(UnitWeight));
            writer.WriteElementString("MTotalWeight", XmlConvert.ToString(TotalWeight));
            writer.WriteElementString("MTotalPaint", XmlConvert.ToString(TotalPaint));
            writer.WriteElementString("MTotalAmount", TotalAmount.ToString());
            ParentInfo.AddChildValue("MTotalWeight", TotalWeight);
            ParentInfo.AddChildValue("MTotalAmount", TotalAmount);
        }
    }
}
