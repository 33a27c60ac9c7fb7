/*
 * Turns BomItem objects into report rows and computes their row values. createLogicItem picks the
 * row class from the item's runtime type first and then from its m_nType. A row copies the item's
 * quantities; calculateQuantities then sets the group quantity, and calculateValues derives
 * weights, paint, prices and lengths from it, so calculateValues needs calculateQuantities to have
 * run first. cumulate folds equal rows into one by summing. evaluateTokens and fillAttributes
 * produce token values for template mappings, and writeXml writes the row and adds its sums to the
 * parent's LogicSummaryInfo.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using DSCROOTSCOMLib;

namespace Autodesk.RenreDex.AstBomReport
{
    /// <summary>
    /// One row of the report: a model item with its quantities (per main part, in the group) and
    /// the weights, paint, prices and lengths derived from them.
    /// </summary>
    public class BomLogicItem
    {
        protected LogicItemType m_nType;
        public BomItem m_myItem;
        public BomLogicGroup m_ParentGroup;
        /// <summary>
        /// Keyed by mapping expression and filled by evaluateTokens; writeXml writes each entry as
        /// an element.
        /// </summary>
        public BomLogicAttributeSet m_EvaluatedMappingAttrs = new BomLogicAttributeSet();
        /// <summary>
        /// Pieces per main part, taken from the item; cumulate adds the counts of merged rows.
        /// </summary>
        public long m_nQuantity;
        /// <summary>
        /// 0 means no explicit quantity was given.
        /// </summary>
        public long m_nExplicitQuantity;
        /// <summary>
        /// Pieces across all main parts, set by calculateQuantities and summed by cumulate.
        /// </summary>
        public long m_nGroupQuantity;
        public long m_nMainPartQuantity;
        public double m_dfWeight, m_dfExactWeight, m_dfTotalWeight, m_dfTotalExactWeight, m_dfGroupWeight, m_dfGroupExactWeight;
        public double m_dfTotalPaint, m_dfGroupPaint, m_dfTotalPrice, m_dfGroupPrice;
        /// <summary>
        /// m_area and m_sawLength start at 0 in this class; calculateValues scales whatever they
        /// hold by the group quantity.
        /// </summary>
        public double m_GroupLength, m_GroupArea, m_GroupSawLength, m_area, m_sawLength;
        /// <summary>
        /// Written as the "IOrder" token by fillAttributes.
        /// </summary>
        public int m_nDstvItemOrder;

        public BomLogicItem(LogicItemType nType, BomItem bomItem)
        {
            m_nType = nType;
            m_myItem = bomItem;
            m_nQuantity = bomItem.Quantity;
            // an explicit quantity equal to the count means none was given
            m_nExplicitQuantity = bomItem.ExplicitQuantity == bomItem.Quantity ? 0 : bomItem.ExplicitQuantity;
            // GetMainpartQuantity already turns 0 into 1, so this is at least 1.
            m_nMainPartQuantity = bomItem.GetMainpartQuantity();
        }

        /// <summary>
        /// The type tests run before the m_nType switch, with anchors tested before bolts, so an
        /// item that matches several tests gets the first matching row class; ShopBolt chooses the
        /// shop or site variant.
        /// </summary>
        public static BomLogicItem createLogicItem(BomItem item)
        {
            if (item is BomAnchorItem)
                return ((BomAnchorItem)item).ShopBolt ? new BomLogicItemAnchorShop(LogicItemType.kAnchorShop, item) : (BomLogicItem)new BomLogicItemAnchorSite(LogicItemType.kAnchorSite, item);
            if (item is BomBoltItem)
                return ((BomBoltItem)item).ShopBolt ? new BomLogicItemBoltShop(LogicItemType.kBoltShop, item) : (BomLogicItem)new BomLogicItemBoltSite(LogicItemType.kBoltSite, item);
            if (item is BomDetailDrawing)
                return new BomLogicItemDetailDrawing(LogicItemType.kDetailDrawing, item);
            if (item is BomDetailObject)
                return new BomLogicItemDetail(LogicItemType.kDetail, item);
            switch (item.m_nType)
            {
                case eSteelObjects.kBentBeam: return new BomLogicItemBeam(LogicItemType.kBentBeam, item);
                case eSteelObjects.kCompoundBeam: return new BomLogicItemBeamCompound(LogicItemType.kCompoundBeam, item);
                case eSteelObjects.kConcreteBeam: return new BomLogicItemConcreteBeam(LogicItemType.kConcreteBeam, item);
                case eSteelObjects.kConcreteBeamBent: return new BomLogicItemConcreteBeam(LogicItemType.kConcreteBeamBent, item);
                case eSteelObjects.kTimberBeam: return new BomLogicItemTimberBeam(LogicItemType.kTimberBeam, item);
                case eSteelObjects.kPlate: return new BomLogicItemPlate(LogicItemType.kPlate, item);
                case eSteelObjects.kGrating: return new BomLogicItemGrating(LogicItemType.kGrating, item);
                case eSteelObjects.kWall: return new BomLogicItemWall(LogicItemType.kWall, item);
                case eSteelObjects.kSlab: return new BomLogicItemSlab(LogicItemType.kSlab, item);
                case eSteelObjects.kFootingIsolated: return new BomLogicItemFootingIsolated(LogicItemType.kFootingIsolated, item);
                case eSteelObjects.kConnectorPattern: return new BomLogicItemConnectorPattern(LogicItemType.kConnectorPattern, item);
                case eSteelObjects.kArticle: return new BomLogicItemArticle(LogicItemType.kArticle, item);
                // Beam items whose kind is not listed become kBeam rows; anything else becomes a
                // plain row tagged kArticle.
                default: return item is BomBeamItem ? new BomLogicItemBeam(LogicItemType.kBeam, item) : new BomLogicItem(LogicItemType.kArticle, item);
            }
        }

        /// <summary>
        /// Keeps the input order; each element must be a BomItem, because foreach casts it.
        /// </summary>
        public static List<BomLogicItem> createLogicItems(IList items)
        {
            List<BomLogicItem> logicItems = new List<BomLogicItem>(items.Count);
            foreach (BomItem item in items)
                logicItems.Add(createLogicItem(item));
            return logicItems;
        }

        public LogicItemType getType()
        {
            return m_nType;
        }

        public void BuildLexSortingString(bool bAscending)
        {
            m_myItem.BuildLexSortingString(bAscending);
        }

        public bool isFromImmaterialMainpart()
        {
            // Items without a main part count as not immaterial.
            return m_myItem.MainPart != null && m_myItem.MainPart.IsImmaterial;
        }

        /// <summary>
        /// The values of user attribute i (1..10), comma separated.
        /// </summary>
        public string getUserAttrList(int i)
        {
            // i is 1-based; out-of-range numbers and absent attributes give "". Values {"a", "b"}
            // give "a, b".
            if (i < 1 || i > m_myItem.m_userAttr.Count || m_myItem.m_userAttr[i - 1] == null)
                return "";
            return string.Join(", ", m_myItem.m_userAttr[i - 1]);
        }

        public virtual void calculateQuantities()
        {
            // Example: 4 pieces per main part in 3 main parts give 12.
            m_nGroupQuantity = m_nQuantity * m_nMainPartQuantity;
        }

        /// <summary>
        /// Unit values come from the item, totals use m_nQuantity, and group values use
        /// m_nGroupQuantity. With unit weight 12.5, quantity 4 and group quantity 12, the total
        /// weight is 50 and the group weight 150.
        /// </summary>
        public void calculateValues()
        {
            m_dfWeight = m_myItem.UnitWeight;
            m_dfExactWeight = m_myItem.UnitExactWeight;
            m_dfTotalWeight = m_dfWeight * m_nQuantity;
            m_dfTotalExactWeight = m_dfExactWeight * m_nQuantity;
            m_dfGroupWeight = m_dfWeight * m_nGroupQuantity;
            m_dfGroupExactWeight = m_dfExactWeight * m_nGroupQuantity;
            m_dfTotalPaint = m_myItem.UnitPaint * m_nQuantity;
            m_dfGroupPaint = m_myItem.UnitPaint * m_nGroupQuantity;
            m_dfTotalPrice = m_myItem.Price * m_nQuantity;
            m_dfGroupPrice = m_myItem.Price * m_nGroupQuantity;
            m_GroupLength = m_myItem.Length * m_nGroupQuantity;
            m_GroupArea = m_area * m_nGroupQuantity;
            m_GroupSawLength = m_sawLength * m_nGroupQuantity;
        }

        /// <summary>
        /// Adds an identical row to this one.
        /// </summary>
        public virtual void cumulate(BomLogicItem other)
        {
            // Only counts and sums are added; unit values, explicit quantity and main part
            // quantity stay this row's own.
            m_nQuantity += other.m_nQuantity;
            m_nGroupQuantity += other.m_nGroupQuantity;
            m_dfTotalWeight += other.m_dfTotalWeight;
            m_dfTotalExactWeight += other.m_dfTotalExactWeight;
            m_dfGroupWeight += other.m_dfGroupWeight;
            m_dfGroupExactWeight += other.m_dfGroupExactWeight;
            m_dfTotalPaint += other.m_dfTotalPaint;
            m_dfGroupPaint += other.m_dfGroupPaint;
            m_dfTotalPrice += other.m_dfTotalPrice;
            m_dfGroupPrice += other.m_dfGroupPrice;
            m_GroupLength += other.m_GroupLength;
            m_GroupArea += other.m_GroupArea;
            m_GroupSawLength += other.m_GroupSawLength;
            // Appends to the BomItem string this row points to: "7,9" plus "12" gives "7,9,12"; an
            // empty list adds nothing, and an empty own list gets no leading comma.
            if (other.m_myItem.UpdReqUsedIds.Length > 0)
                m_myItem.UpdReqUsedIds += (m_myItem.UpdReqUsedIds.Length > 0 ? "," : "") + other.m_myItem.UpdReqUsedIds;
        }

        /// <summary>
        /// Evaluates each template mapping expression against this row's tokens.
        /// </summary>
        public void evaluateTokens(string[] mappingList, ref BomUnits bomUnits)
        {
            // A fresh set per call, so the tokens hold only this row's attributes.
            BomLogicAttributeSet attrSet = new BomLogicAttributeSet();
            fillAttributes(ref attrSet, ref bomUnits);
            GenericString genS;
            attrSet.FillTokens(out genS);
            foreach (string mapping in mappingList)
            {
                StringWrap sw = new StringWrapClass();
                // The mapping text is expanded in place by genS.create and stored under the
                // mapping expression; evaluating the same mapping again overwrites the stored
                // value.
                sw.text = TemplateMapping.FindMappingValue(mapping, 0);
                genS.create(sw);
                m_EvaluatedMappingAttrs.SetAttr(mapping, sw.text);
            }
        }

        public virtual void writeXml(ref XmlTextWriter writer, ref LogicSummaryInfo ParentInfo)
        {
            BomItem item = m_myItem;
            writer.WriteElementString("id", item.Id);
            writer.WriteElementString("IName", item.Name);
            writer.WriteElementString("IClass", item.ItemClass);
            writer.WriteElementString("INum", item.Num);
            writer.WriteElementString("IPNum", item.NumP);
            writer.WriteElementString("IDStV", item.DStV);
            writer.WriteElementString("IMaterial", item.MaterialName);
            writer.WriteElementString("ICoating", item.CoatingName);
            writer.WriteElementString("IRole", item.RoleName);
            writer.WriteElementString("IDenotation", item.Denotation);
            writer.WriteElementString("IAnnotation", item.Annotation);
            writer.WriteElementString("ICommodity", item.Commodity);
            writer.WriteElementString("ISupplier", item.Supplier);
            writer.WriteElementString("INc", item.NCFile);
            writer.WriteElementString("ISummary", item.Summary);
            writer.WriteElementString("IMainPart", item.IsMainPart ? "1" : "0");
            writer.WriteElementString("IMNum", item.MainPartNum);
            writer.WriteElementString("ILength", XmlConvert.ToString(item.Length));
            writer.WriteElementString("IHoles", item.NumHoles.ToString());
            writer.WriteElementString("IQuantity", m_nQuantity.ToString());
            writer.WriteElementString("IGlobalQuantity", m_nGroupQuantity.ToString());
            writer.WriteElementString("IWeight", XmlConvert.ToString(m_dfWeight));
            // IWeight and IUnitWeight carry the same value.
            writer.WriteElementString("IUnitWeight", XmlConvert.ToString(m_dfWeight));
            writer.WriteElementString("IUnitExactWeight", XmlConvert.ToString(m_dfExactWeight));
            writer.WriteElementString("ITotalWeight", XmlConvert.ToString(m_dfTotalWeight));
            writer.WriteElementString("ITotalExactWeight", XmlConvert.ToString(m_dfTotalExactWeight));
            writer.WriteElementString("IGlobalWeight", XmlConvert.ToString(m_dfGroupWeight));
            writer.WriteElementString("IGlobalExactWeight", XmlConvert.ToString(m_dfGroupExactWeight));
            writer.WriteElementString("IPaint", XmlConvert.ToString(m_myItem.UnitPaint));
            writer.WriteElementString("ITotalPaint", XmlConvert.ToString(m_dfTotalPaint));
            writer.WriteElementString("IGlobalPaint", XmlConvert.ToString(m_dfGroupPaint));
            writer.WriteElementString("IPrice", XmlConvert.ToString(m_myItem.Price));
            writer.WriteElementString("ITotalPrice", XmlConvert.ToString(m_dfTotalPrice));
            writer.WriteElementString("IGlobalPrice", XmlConvert.ToString(m_dfGroupPrice));
            for (int i = 0; i < 4; i++)
                writer.WriteElementString("IExternal" + (i + 1).ToString(), item.External[i]);
            for (int i = 1; i <= 10; i++)
                writer.WriteElementString("IUserAttr" + i.ToString(), getUserAttrList(i));
            writer.WriteElementString("UpdReqUsedIds", item.UpdReqUsedIds);
            foreach (KeyValuePair<string, object> pair in m_EvaluatedMappingAttrs.getDictionary())
                writer.WriteElementString(pair.Key.Replace("#", "XXX"), pair.Value.ToString());
            // The sums go to the parent after the row's elements are written; other written values
            // are not summed.
            ParentInfo.AddChildValue("IQuantity", m_nQuantity);
            ParentInfo.AddChildValue("IGlobalQuantity", m_nGroupQuantity);
            ParentInfo.AddChildValue("ITotalWeight", m_dfTotalWeight);
            ParentInfo.AddChildValue("IGlobalWeight", m_dfGroupWeight);
            ParentInfo.AddChildValue("IGlobalPaint", m_dfGroupPaint);
        }

        /// <summary>
        /// Rows of a kind that has no DSTV line write nothing.
        /// </summary>
        public virtual void writeDstv(ref string writer, BomLogicAttributeSet parentAttrs, ref BomUnits bomUnits, ref BomDstvTemplate _dstvTemplate)
        {
        }

        /// <summary>
        /// AddAttr keeps a value that is already set and non-empty, so empty item values do not
        /// replace filled ones. Lengths, weights and paint areas go in as unit display strings,
        /// while counts and prices go in as numbers that FillTokens later converts in the current
        /// culture.
        /// </summary>
        public virtual void fillAttributes(ref BomLogicAttributeSet attrSet, ref BomUnits bomUnits)
        {
            BomItem item = m_myItem;
            attrSet.AddAttr("id", item.Id);
            attrSet.AddAttr("IName", item.Name);
            attrSet.AddAttr("IDStV", item.DStV);
            attrSet.AddAttr("IClass", item.ItemClass);
            attrSet.AddAttr("INum", item.Num);
            attrSet.AddAttr("IPNum", item.NumP);
            attrSet.AddAttr("IMaterial", item.MaterialName);
            attrSet.AddAttr("ICoating", item.CoatingName);
            attrSet.AddAttr("IRole", item.RoleName);
            attrSet.AddAttr("IDenotation", item.Denotation);
            attrSet.AddAttr("IAnnotation", item.Annotation);
            attrSet.AddAttr("ICommodity", item.Commodity);
            attrSet.AddAttr("ISupplier", item.Supplier);
            attrSet.AddAttr("INc", item.NCFile);
            attrSet.AddAttr("ISummary", item.Summary);
            attrSet.AddAttr("IOrder", m_nDstvItemOrder.ToString());
            attrSet.AddAttr("ILength", bomUnits.astUnitOfDistance.GetDisplayString(item.Length, bomUnits.TrimLastZeros));
            attrSet.AddAttr("IHoles", item.NumHoles);
            attrSet.AddAttr("IQuantity", m_nQuantity);
            attrSet.AddAttr("IGlobalQuantity", m_nGroupQuantity);
            attrSet.AddAttr("IWeight", bomUnits.astUnitOfWeight.GetDisplayString(m_dfWeight, bomUnits.TrimLastZeros));
            attrSet.AddAttr("ITotalWeight", bomUnits.astUnitOfWeight.GetDisplayString(m_dfTotalWeight, bomUnits.TrimLastZeros));
            attrSet.AddAttr("IGlobalWeight", bomUnits.astUnitOfWeight.GetDisplayString(m_dfGroupWeight, bomUnits.TrimLastZeros));
            attrSet.AddAttr("IPaint", bomUnits.astUnitOfArea.GetDisplayString(item.UnitPaint, bomUnits.TrimLastZeros));
            attrSet.AddAttr("IGlobalPaint", bomUnits.astUnitOfArea.GetDisplayString(m_dfGroupPaint, bomUnits.TrimLastZeros));
            attrSet.AddAttr("IPrice", item.Price);
            attrSet.AddAttr("ITotalPrice", m_dfTotalPrice);
            attrSet.AddAttr("IGlobalPrice", m_dfGroupPrice);
            for (int i = 0; i < 4; i++)
                attrSet.AddAttr("IExternal" + (i + 1).ToString(), item.External[i] ?? "");
        }
    }
}
