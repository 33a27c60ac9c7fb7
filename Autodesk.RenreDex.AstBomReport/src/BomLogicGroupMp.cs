/*
 * Represents one main part as a logic group in the report tree, holding its identifying strings,
 * its quantity and the BomMainPart it describes. writeXml emits the group element with M-prefixed
 * summary values and mapped attributes, then each visible child item, then each child group.
 * evaluateTokens resolves template mapping expressions against the main part's attribute set and
 * stores the results, so it must run before writeXml for mapped values to appear; it also recurses
 * into the children. writeDstv writes an optional Z header line, then the main part's line, then
 * every other visible child item in the template range.
 */
using System;
using System.Collections.Generic;
using DSCROOTSCOMLib;
using System.Xml;
using Autodesk.RenreDex.DotNetRoots.Units;

namespace Autodesk.RenreDex.AstBomReport
{
    class BomLogicGroupMp : BomLogicGroup
    {
        protected string m_strBasePart = "";
        protected string m_strBasePartName = "";
        protected string m_id = "";
        protected string m_num = "";
        protected string m_assembly = "";
        protected string m_NCFile = "";
        long m_quantity;

        /// <summary>
        /// Must be set through MainPart before writeXml, fillAttributes, evaluateTokens or
        /// writeDstv, since each of them dereferences it.
        /// </summary>
        BomMainPart m_myItem;
        
        /// <summary>
        /// Filled only by evaluateTokens and read only by writeGroupAttributes; it starts empty, so
        /// without evaluation no mapped elements are written.
        /// </summary>
        private BomLogicAttributeSet m_EvaluatedMappingAttrs;

        public BomLogicGroupMp(LogicGroupType nType)
            : base(nType)
        {
            m_EvaluatedMappingAttrs = new BomLogicAttributeSet();
            m_strBasePart = "";
            m_strBasePartName = "";
            m_id = "";
            m_num = "";
            m_assembly = "";
        }
        public BomMainPart MainPart
        {
            set { m_myItem = value; }
            get { return m_myItem; }
        }
        public long Quantity
        {
            // Also stores the value in the inherited m_mainAmount, keeping both in step.
            set { m_quantity = value; m_mainAmount = value; }
            get { return m_quantity; }
        }
        public string Assembly
        {
            set { m_assembly = value; }
            get { return m_assembly; }
        }
        public string Num
        {
            set { m_num = value; }
            get { return m_num; }
        }
        public string BasePart
        {
            set { m_strBasePart = value; }
            get { return m_strBasePart; }
        }
           
        public string Id
        {
            set { m_id = value; }
            get { return m_id; }
        }

        public string NCFile
        {
            set { m_NCFile = value; }
            get { return m_NCFile; }
        }
        public string BasePartName
        {
            set { m_strBasePartName = value; }
            get { return m_strBasePartName; }
        }
        /// <summary>
        /// A group with neither child items nor child groups writes nothing, not even its element.
        /// Items are written before subgroups, and each visible item is wrapped in SItem for
        /// structured templates or item otherwise. The same ParentInfo is passed to the header and
        /// to all children, so each adds its totals into it directly.
        /// </summary>
        public override void writeXml(ref XmlTextWriter writer, ref LogicSummaryInfo ParentInfo) 
        {
            if (childGroups.Count == 0 && childItems.Count == 0)
                return;

            writer.WriteStartElement(m_strNameForXml);
            writeGroupAttributes(ref writer, ref ParentInfo);
            for (int i = 0; i < childItems.Count; i++)
            {
                BomLogicItem itemI = (BomLogicItem)childItems[i];
                if (!itemI.m_myItem.bHideFromOutput)
                {
                    if (BomModelExtractRepr.isTemplateStructured())
                        writer.WriteStartElement("SItem");
                    else
                        writer.WriteStartElement("item");
                    itemI.writeXml(ref writer, ref ParentInfo);
                    writer.WriteEndElement();
                }
            }
            {
                for (int i = 0; i < childGroups.Count; i++)
                {
                    BomLogicGroup groupI = (BomLogicGroup)childGroups[i];
                    groupI.writeXml(ref writer, ref ParentInfo);
                }
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Builds the token set from the main part. Weights and paint become display strings
        /// through BomUnits. Collision coordinates use astUnitOfDistanceM when bUseDstvSpecialUnit
        /// is set and astUnitOfDistance otherwise. MGroup joins id and assembly, so id "12" with
        /// assembly "A1" gives "12A1". MNum here comes from the main part's Num, not from m_num.
        /// </summary>
        private void addAttributes(ref BomLogicAttributeSet attrSet, ref BomUnits bomUnits, bool bUseDstvSpecialUnit)
        {
            attrSet.AddAttr("MName", m_strBasePartName);
            attrSet.AddAttr("MNote", "");
            attrSet.AddAttr("MAttachedParts", m_myItem.getAttachedPartsString());
            attrSet.AddAttr("MId", m_id);
            attrSet.AddAttr("MGroup", m_id + m_assembly);
            attrSet.AddAttr("MNum", m_myItem.Num);
            attrSet.AddAttr("MQuantity", m_quantity);
            attrSet.AddAttr("MUnitWeight",
                           bomUnits.astUnitOfWeight.GetDisplayString(m_myItem.UnitWeight,
                           bomUnits.TrimLastZeros));
            attrSet.AddAttr("MUnitPaint",
                           bomUnits.astUnitOfArea.GetDisplayString(m_myItem.UnitPaint,
                           bomUnits.TrimLastZeros));
            attrSet.AddAttr("MUnitAmount", m_myItem.UnitAmount);
            attrSet.AddAttr("MTotalWeight",
                           bomUnits.astUnitOfWeight.GetDisplayString(m_myItem.TotalWeight,
                           bomUnits.TrimLastZeros));
            // ExactWeight
            attrSet.AddAttr("MTotalExactWeight",
                           bomUnits.astUnitOfWeight.GetDisplayString(m_myItem.TotalExactWeight,
                           bomUnits.TrimLastZeros));

            attrSet.AddAttr("MTotalPaint",
                           bomUnits.astUnitOfArea.GetDisplayString(m_myItem.TotalPaint,
                           bomUnits.TrimLastZeros));
            attrSet.AddAttr("MTotalAmount", m_myItem.TotalAmount);
            attrSet.AddAttr("MUnitPrice", m_myItem.UnitPrice);
            attrSet.AddAttr("MTotalPrice", m_myItem.TotalPrice);
            // IDenotation is added only for immaterial main parts.
            if (m_myItem.IsImmaterial)
                attrSet.AddAttr("IDenotation", m_myItem.denotation);
            // collision coordinates
            if (bUseDstvSpecialUnit)
            {
                attrSet.AddAttr("MX",
                               bomUnits.astUnitOfDistanceM.GetDisplayString(m_myItem.xCollision,
                               bomUnits.TrimLastZeros));
                attrSet.AddAttr("MY",
                               bomUnits.astUnitOfDistanceM.GetDisplayString(m_myItem.yCollision,
                               bomUnits.TrimLastZeros));
                attrSet.AddAttr("MZ",
                               bomUnits.astUnitOfDistanceM.GetDisplayString(m_myItem.zCollision,
                               bomUnits.TrimLastZeros));
            }
            else
            {
                attrSet.AddAttr("MX",
                               bomUnits.astUnitOfDistance.GetDisplayString(m_myItem.xCollision,
                               bomUnits.TrimLastZeros));
                attrSet.AddAttr("MY",
                               bomUnits.astUnitOfDistance.GetDisplayString(m_myItem.yCollision,
                               bomUnits.TrimLastZeros));
                attrSet.AddAttr("MZ",
                               bomUnits.astUnitOfDistance.GetDisplayString(m_myItem.zCollision,
                               bomUnits.TrimLastZeros));
            }

            attrSet.AddAttr("MAssembly", m_myItem.AssemblyName);
        }
        /// <summary>
        /// Always passes false, so these tokens use the normal distance unit; BomDbAccess then
        /// fills the tokens that are still empty.
        /// </summary>
        public virtual void fillAttributes(ref BomLogicAttributeSet attrSet, ref BomUnits bomUnits)
        {
            addAttributes(ref attrSet, ref bomUnits, false);
            BomDbAccess.FillEmptyTokens(ref attrSet, false); //fill empty tokens in attrSet
        }

        /// <summary>
        /// A null mappingList returns at once, so child items and groups are not evaluated either.
        /// </summary>
        public override void evaluateTokens(string[] mappingList, ref BomUnits bomUnits)
        {
            // evaluate templatemapping tokens

            if (mappingList == null)
                return;
            BomLogicAttributeSet attrSet = new BomLogicAttributeSet();
            fillAttributes(ref attrSet, ref bomUnits);
            DSCROOTSCOMLib.GenericString genS;
            // genS is produced here from the filled attribute set, so this must precede the loop
            // that evaluates expressions with it.
            attrSet.FillTokens(out genS);
            // Each mapping name is looked up in TemplateMapping, its expression is evaluated by
            // GenericString.create through a StringWrap, and the rewritten text becomes the value.
            // A missing mapping or a SystemException during evaluation skips that name, and no
            // entry is stored for it.
            for (int i = 0; i < mappingList.Length; i++)
            {
                int nRet = 0;
                System.Object valueR = null;
                string str1 = TemplateMapping.FindMappingValue(mappingList[i], 0);
                if (str1 != null)
                {
                    DSCROOTSCOMLib.StringWrap sw = new DSCROOTSCOMLib.StringWrapClass();
                    sw.text = str1;
                    try
                    { 
                        genS.create(sw);
                        valueR = sw.text;
                        nRet = 1;
                    }
                    catch (System.SystemException)
                    {
                    }
                }
                if (1 == nRet)
                    m_EvaluatedMappingAttrs.AddAttr(mappingList[i], 
                                                    valueR);
            }
            // Children are evaluated with the same list and units, after this group's own
            // mappings.
            for (int i = 0; i < childItems.Count; i++)

                ((BomLogicItem)childItems[i]).evaluateTokens(mappingList, ref bomUnits);
            //sous-groupes
            for (int i = 0; i < childGroups.Count; i++)
                ((BomLogicGroup)childGroups[i]).evaluateTokens(mappingList, ref bomUnits);
        }
        /// <summary>
        /// MClass joins the Num of every child item with commas, for example "101,102,103". MTOC is
        /// num and base part name joined by a dash, for example "7-Column". Unit and total values
        /// come from this group's inherited fields, and the MA values from the parent group's unit
        /// fields, so parent must be set. Collision coordinates are written raw through XmlConvert
        /// rather than through BomUnits.
        /// </summary>
        public override void writeGroupAttributes(ref XmlTextWriter writer, ref LogicSummaryInfo ParentInfo)
        {
            string strClass = "";
            for (int i = 0; i < childItems.Count; i++)
            {
                strClass += ((BomLogicItem)childItems[i]).m_myItem.Num;
                if (i < childItems.Count - 1) 
                    strClass += ",";
            }
            string strTOC = m_num;
            strTOC += "-";
            strTOC += m_strBasePartName;

            writer.WriteElementString("MName", m_strBasePartName);
            writer.WriteElementString("MNote", "");
            writer.WriteElementString("MAttachedParts", m_myItem.getAttachedPartsString());
            writer.WriteElementString("MId", m_id);
            writer.WriteElementString("MGroup", m_id + m_assembly);
            writer.WriteElementString("MClass", strClass);

            writer.WriteElementString("MTOC", strTOC);
            writer.WriteElementString("MNum", m_num);
            writer.WriteElementString("MQuantity", m_quantity.ToString());
            
            writer.WriteElementString("MUnitWeight", XmlConvert.ToString(m_dfUnitWeight));
            writer.WriteElementString("MUnitExactWeight", XmlConvert.ToString(m_dfUnitExactWeight));
            writer.WriteElementString("MUnitPaint", XmlConvert.ToString(m_dfUnitPaint));
            
            writer.WriteElementString("MUnitAmount", m_nUnitAmount.ToString());
            
            writer.WriteElementString("MTotalWeight", XmlConvert.ToString(m_dfTotalWeight));
            writer.WriteElementString("MTotalExactWeight", XmlConvert.ToString(m_dfTotalExactWeight));
            writer.WriteElementString("MTotalPaint", XmlConvert.ToString(m_dfTotalPaint));
            
            writer.WriteElementString("MTotalAmount", m_nTotalAmount.ToString());
            writer.WriteElementString("MUnitPrice", m_dfUnitPrice.ToString());
            writer.WriteElementString("MTotalPrice", m_dfTotalPrice.ToString());
            
            writer.WriteElementString("MX", XmlConvert.ToString(m_myItem.xCollision));
            writer.WriteElementString("MY", XmlConvert.ToString(m_myItem.yCollision));
            writer.WriteElementString("MZ", XmlConvert.ToString(m_myItem.zCollision));

            writer.WriteElementString("MAssembly", m_assembly);

            writer.WriteElementString("MAWeight", XmlConvert.ToString(parent.m_dfUnitWeight));
            writer.WriteElementString("MAExactWeight", XmlConvert.ToString(parent.m_dfUnitExactWeight));
            writer.WriteElementString("MAPaint", XmlConvert.ToString(parent.m_dfUnitPaint));

            writer.WriteElementString("MAAmount", parent.m_nUnitAmount.ToString());
            writer.WriteElementString("MAPrice", XmlConvert.ToString(parent.m_dfUnitPrice));
            
            if (m_myItem.IsImmaterial)
                writer.WriteElementString("IDenotation", m_myItem.denotation);
            //inserts mapped attributes
            foreach (KeyValuePair<string, object> entry in m_EvaluatedMappingAttrs.getDictionary())
            {
                // Each "#" in a mapped name becomes "XXX", because "#" is not a legal character in
                // an XML element name.
                string strName = entry.Key.Replace("#", "XXX");
                writer.WriteElementString(strName, entry.Value.ToString());
            }
        }
        /// <summary>
        /// A group counts as a Z part when it is the "Unconnected parts" group numbered 60000 or
        /// when its main part is immaterial. Only the 60000 case renames BasePartName to the
        /// template's ZPart, and that rename stays on the group after the call.
        /// </summary>
        public override void writeDstv(ref string writer, BomLogicAttributeSet parentAttrs, 
                                      ref BomUnits bomUnits, ref BomDstvTemplate _dstvTemplate)
        {
            bool bIsZPart = (((BasePartName == "Unconnected parts") && (Num == "60000"))
                        || (MainPart.IsImmaterial)) ? true : false;
            if (bIsZPart && Num == "60000")
                BasePartName = _dstvTemplate.ZPart;
            // prepare substitutions
            BomLogicAttributeSet tokens = new BomLogicAttributeSet(parentAttrs);
            addAttributes(ref tokens, ref bomUnits, true);
            // prepare tokens to be Substituted whenever tag gets Substituted
            if (bIsZPart)
            {
                DSCROOTSCOMLib.GenericString genS;
                tokens.FillTokens(out genS);
                // For Z parts, a newline and "Z" are appended, followed by each Z header tag value
                // prefixed by the template separator; with separator ";" and two tags the result
                // is "\nZ;v1;v2".
                writer += "\nZ";
                DstvTag[] dstvTagZ = _dstvTemplate.getDstvTagAt(eDstvTemplatePart.kDstvTagZ_Header);
                for (int i=0; i < dstvTagZ.Length; i++)
                {
                    string sValue = tokens.EvaluateDstvTagItem(ref genS, ref dstvTagZ[i], _dstvTemplate.PutSpaceForEmptyValues);
                    writer += _dstvTemplate.Separator + sValue;
                }
            }

            // Adding “Mainpart” line, just for Mainparts...
            // Only one line will be output here, no loop...
            BomDstvGlobalItemTracker.resetOrder();
            // The order counter is reset for each group. The first visible, in-range item flagged
            // as a main part takes the next order and is written; the break keeps this to one line
            // even if several items carry the flag.
            for (int i = 0; i < childItems.Count; i++)
            {
                BomLogicItem itemI = (BomLogicItem)(childItems[i]);
                if (itemI.m_myItem.IsMainPart && !itemI.m_myItem.bHideFromOutput 
                   && _dstvTemplate.IsInRange(itemI.m_myItem.Num))
                {
                    itemI.m_nDstvItemOrder = BomDstvGlobalItemTracker.getNextOrder();
                    itemI.writeDstv(ref writer, tokens, ref bomUnits, ref _dstvTemplate);
                    break;
                }
            }
            // Adding information about every item which belongs to the group...
            for (int i = 0; i < childItems.Count; i++)
            {
                // The remaining visible, in-range items that are not main parts follow in list
                // order, each taking the next order number.
                BomLogicItem itemI = (BomLogicItem)(childItems[i]);
                if (!itemI.m_myItem.IsMainPart && !itemI.m_myItem.bHideFromOutput && 
                    _dstvTemplate.IsInRange(itemI.m_myItem.Num))
                {
                    itemI.m_nDstvItemOrder = BomDstvGlobalItemTracker.getNextOrder();
                    itemI.writeDstv(ref writer, tokens, ref bomUnits, ref _dstvTemplate);
                }
            }
        }
        /// <summary>
        /// Combines NumP with the main-part flag, so "P5True" and "P5False" count as different
        /// positions; it always returns true.
        /// </summary>
        public override bool getAdditionalPositionNumberToTestIfEqual(BomLogicItem item, out string posNum)
        {
            posNum = (item.m_myItem.NumP + item.m_myItem.IsMainPart.ToString()); 
            return true;
        }
    }
}
