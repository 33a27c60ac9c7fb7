/*
 * Turns a connector pattern into report output. Quantities are multiplied out first; the item is
 * then written either as XML elements or as DStV text rows, through an attribute set whose tokens
 * feed the template tags. For DStV, fillAttributesDstv must run before the rows are chosen. It
 * looks the connector up in the shared BomDstvGlobalItemTracker and sets m_bExists when an equal
 * connector was already numbered. A first occurrence gets a new number from the global counter and
 * is written as an S row plus an A row; a repeat reuses the earlier number and writes only the A
 * row.
 */
using DSCROOTSCOMLib;
using System.Collections.Generic;
using System.Xml;

namespace Autodesk.RenreDex.AstBomReport
{
    public class BomLogicItemConnectorPattern : BomLogicItem
    {
        public BomLogicItemConnectorPattern(LogicItemType nType, BomItem bomItem) : base(nType, bomItem) { }

        /// <summary>
        /// Set only by fillAttributesDstv, and only to true, when the tracker already knows this
        /// connector; writeDstv resets it to false before each fill.
        /// </summary>
        bool m_bExists;

        /// <summary>
        /// A zero explicit quantity means none was given, so the plain quantity is used; otherwise
        /// the two multiply. Example: explicit 4, quantity 3 and main part quantity 2 give quantity
        /// 12 and group quantity 24. Explicit 0 and quantity 3 give 3 and 6. The result is written
        /// back into m_nExplicitQuantity, so this is expected to run once per item; a second call
        /// with 12 and 12 would give 144.
        /// </summary>
        public override void calculateQuantities()
        {
            if (m_nExplicitQuantity == 0) // if not defined explicitly
            {
                m_nExplicitQuantity = m_nQuantity;
            }
            else
            {
                m_nExplicitQuantity = m_nExplicitQuantity * m_nQuantity;
            }

            m_nQuantity = m_nExplicitQuantity;
            m_nGroupQuantity = m_nQuantity * m_nMainPartQuantity;
        }

        /// <summary>
        /// Unlike fillAttributes, this writes raw values through XmlConvert, so numbers are
        /// culture-invariant and not converted to display units.
        /// </summary>
        public override void writeXml(ref System.Xml.XmlTextWriter writer, ref LogicSummaryInfo ParentInfo)
        {
            BomConnectorPatternItem boltItem = (BomConnectorPatternItem)m_myItem;
            writer.WriteElementString("id", boltItem.Id);
            writer.WriteElementString("IName", boltItem.Name);
            writer.WriteElementString("IClass", boltItem.ItemClass);
            writer.WriteElementString("INum", boltItem.Num);
            // In XML, IPNum repeats Num; only the DStV path gives INum and IPNum the shared
            // tracker number.
            writer.WriteElementString("IPNum", boltItem.Num);
            writer.WriteElementString("IDStV", boltItem.DStV);
            writer.WriteElementString("IStandard", boltItem.StandardKey);
            writer.WriteElementString("IDiameter", XmlConvert.ToString(boltItem.Diameter));
            writer.WriteElementString("ILength", XmlConvert.ToString(boltItem.BoltLength));
            writer.WriteElementString("IRadius", XmlConvert.ToString(boltItem.Radius));
            writer.WriteElementString("IMaterial", boltItem.MaterialName);
            writer.WriteElementString("IQuantity", m_nQuantity.ToString());
            writer.WriteElementString("IWeight", XmlConvert.ToString(m_dfWeight));
            writer.WriteElementString("ITotalWeight", XmlConvert.ToString(m_dfTotalWeight));
            writer.WriteElementString("ITotalExactWeight", XmlConvert.ToString(m_dfTotalExactWeight));
            writer.WriteElementString("IUnitWeight", XmlConvert.ToString(m_dfWeight));
            writer.WriteElementString("IUnitExactWeight", XmlConvert.ToString(m_dfExactWeight));
            writer.WriteElementString("IGlobalWeight", XmlConvert.ToString(m_dfGroupWeight));
            writer.WriteElementString("IGlobalExactWeight", XmlConvert.ToString(m_dfGroupExactWeight));
            writer.WriteElementString("IGlobalQuantity", m_nGroupQuantity.ToString());

            // External must hold at least four entries, or indexing throws.
            writer.WriteElementString("IExternal1", m_myItem.External[0]);
            writer.WriteElementString("IExternal2", m_myItem.External[1]);
            writer.WriteElementString("IExternal3", m_myItem.External[2]);
            writer.WriteElementString("IExternal4", m_myItem.External[3]);
            writer.WriteElementString("UpdReqUsedIds", m_myItem.UpdReqUsedIds);

            // Always writes IUserAttr1 through IUserAttr10, so the element set is fixed even when
            // some user attributes are empty.
            for (int i = 1; i <= 10; i++)
            {
                string sAttrName = "IUserAttr" + i.ToString();
                writer.WriteElementString(sAttrName, getUserAttrList(i));
            }

            writer.WriteElementString("IJointName", m_myItem.JointName);

            // '#' is not allowed in an XML element name, so it is replaced by "XXX"; a null value
            // here would throw on ToString.
            foreach (KeyValuePair<string, object> mappedAttr in m_EvaluatedMappingAttrs.getDictionary())
            {
                string sElementName = mappedAttr.Key.Replace("#", "XXX");
                writer.WriteElementString(sElementName, mappedAttr.Value.ToString());
            }
        }
        /// <summary>
        /// Rows are appended to the string; each row starts with a newline and its letter, followed
        /// by the separator and one value per template tag.
        /// </summary>
        public override void writeDstv(ref string writer, BomLogicAttributeSet parentAttrs,
            ref BomUnits bomUnits, ref BomDstvTemplate _dstvTemplate)
        {
            // symbol selection
            m_bExists = false;

            BomLogicAttributeSet attrSet = new BomLogicAttributeSet(parentAttrs);
            // Fills the DStV attribute variant, which also assigns the tracker number and may set
            // m_bExists.
            this.fillAttributesDstv(ref attrSet, ref bomUnits);
            GenericString repCollection;
            // The token collection built here is what every EvaluateDstvTagItem call below reads.
            attrSet.FillTokens(out repCollection);
            // First occurrence of this connector: its S row is written once, before the A row.
            if (!m_bExists)
            {
                writer += "\nS";
                DstvTag[] tags = _dstvTemplate.getDstvTagAt(eDstvTemplatePart.kDstvTagS_Other);
                for (int i = 0; i < tags.Length; i++)
                {
                    string sItemValue = attrSet.EvaluateDstvTagItem(ref repCollection, ref tags[i],
                        _dstvTemplate.PutSpaceForEmptyValues);
                     writer += _dstvTemplate.Separator + sItemValue;
                }

                // write A-rows
                writer += "\nA";
                DstvTag[] tagsA = _dstvTemplate.getDstvTagAt(eDstvTemplatePart.kDstvTagA_Other);
                for (int i = 0; i < tagsA.Length; i++)
                {
                    string sItemValue = attrSet.EvaluateDstvTagItem(ref repCollection, ref tagsA[i],
                        _dstvTemplate.PutSpaceForEmptyValues);
                    writer += _dstvTemplate.Separator + sItemValue;
                }
            }
            else
            {
                // write A-rows

                writer += "\nA";
                DstvTag[] tagsA = _dstvTemplate.getDstvTagAt(eDstvTemplatePart.kDstvTagA_Other);
                for (int i = 0; i < tagsA.Length; i++)
                {
                    string sItemValue = attrSet.EvaluateDstvTagItem(ref repCollection, ref tagsA[i],
                        _dstvTemplate.PutSpaceForEmptyValues);
                    writer += _dstvTemplate.Separator + sItemValue;
                }

            }

            // Records the tokens actually used by the evaluated tags against the item.
            BomUpdReqUsedObjDataTracker.addTokensFromItem(m_myItem, attrSet.EvaluatedDstvTokens);

            
        }



        /// <summary>
        /// Builds on the base attributes and converts distances and weights to display strings in
        /// the report units, with TrimLastZeros passed through.
        /// </summary>
        public override void fillAttributes(ref BomLogicAttributeSet attrSet, ref BomUnits bomUnits)
        {
            base.fillAttributes(ref attrSet, ref bomUnits);

            BomConnectorPatternItem boltItem = (BomConnectorPatternItem)m_myItem;
            attrSet.AddAttr("id", (object)(boltItem.Id));
            attrSet.AddAttr("IName", (object)(boltItem.Name));
            attrSet.AddAttr("IClass", (object)(boltItem.ItemClass));
            attrSet.AddAttr("IDStV", (object)(boltItem.DStV));
            attrSet.AddAttr("IStandard", (object)(boltItem.StandardKey));
            attrSet.AddAttr("IDiameter", bomUnits.astUnitOfDistance.GetDisplayString(boltItem.Diameter, bomUnits.TrimLastZeros));
            attrSet.SetAttr("ILength", bomUnits.astUnitOfDistance.GetDisplayString(boltItem.BoltLength, bomUnits.TrimLastZeros));
            attrSet.AddAttr("IRadius", bomUnits.astUnitOfDistance.GetDisplayString(boltItem.Radius, bomUnits.TrimLastZeros));
            attrSet.AddAttr("IMaterial", (object)(boltItem.MaterialName));
            attrSet.AddAttr("IQuantity", (object)(m_nQuantity));
            attrSet.AddAttr("IWeight", bomUnits.astUnitOfWeight.GetDisplayString(m_dfWeight, bomUnits.TrimLastZeros));
            attrSet.AddAttr("ITotalWeight", bomUnits.astUnitOfWeight.GetDisplayString(m_dfTotalWeight, bomUnits.TrimLastZeros));
            attrSet.AddAttr("ITotalExactWeight", bomUnits.astUnitOfWeight.GetDisplayString(m_dfTotalExactWeight, bomUnits.TrimLastZeros));
            attrSet.AddAttr("IUnitWeight", bomUnits.astUnitOfWeight.GetDisplayString(m_dfWeight, bomUnits.TrimLastZeros));
            attrSet.AddAttr("IUnitExactWeight", bomUnits.astUnitOfWeight.GetDisplayString(m_dfExactWeight, bomUnits.TrimLastZeros));
            attrSet.AddAttr("IGlobalWeight", bomUnits.astUnitOfWeight.GetDisplayString(m_dfGroupWeight, bomUnits.TrimLastZeros));
            attrSet.AddAttr("IGlobalExactWeight", bomUnits.astUnitOfWeight.GetDisplayString(m_dfGroupExactWeight, bomUnits.TrimLastZeros));
            attrSet.AddAttr("IGlobalQuantity", (object)m_nGroupQuantity);

        }

        /// <summary>
        /// Does not call the base fillAttributes, so only the attributes listed here (plus those
        /// inherited from parentAttrs) are available to the DStV tags.
        /// </summary>
        public void fillAttributesDstv(ref BomLogicAttributeSet attrSet, ref BomUnits bomUnits)
        {
            BomConnectorPatternItem boltItem = (BomConnectorPatternItem)m_myItem;

            attrSet.AddAttr("id", (object)(boltItem.Id));
            attrSet.AddAttr("IName", (object)(boltItem.Name));
            attrSet.AddAttr("IClass", (object)(boltItem.ItemClass));

            attrSet.AddAttr("IDStV", (object)(boltItem.DStV));
            attrSet.AddAttr("IStandard", (object)(boltItem.StandardKey));
            attrSet.AddAttr("IDiameter", bomUnits.astUnitOfDistance.GetDisplayString(boltItem.Diameter, bomUnits.TrimLastZeros));
            attrSet.SetAttr("ILength", bomUnits.astUnitOfDistance.GetDisplayString(boltItem.BoltLength, bomUnits.TrimLastZeros));
            attrSet.AddAttr("IRadius", bomUnits.astUnitOfDistance.GetDisplayString(boltItem.Radius, bomUnits.TrimLastZeros));
            attrSet.AddAttr("IMaterial", (object)(boltItem.MaterialName));
            attrSet.AddAttr("IQuantity", (object)(m_nQuantity));
            attrSet.AddAttr("IWeight", bomUnits.astUnitOfWeight.GetDisplayString(m_dfWeight, bomUnits.TrimLastZeros));
            attrSet.AddAttr("ITotalWeight", bomUnits.astUnitOfWeight.GetDisplayString(m_dfTotalWeight, bomUnits.TrimLastZeros));
            attrSet.AddAttr("ITotalExactWeight", bomUnits.astUnitOfWeight.GetDisplayString(m_dfTotalExactWeight, bomUnits.TrimLastZeros));
            attrSet.AddAttr("IUnitWeight", bomUnits.astUnitOfWeight.GetDisplayString(m_dfWeight, bomUnits.TrimLastZeros));
            attrSet.AddAttr("IUnitExactWeight", bomUnits.astUnitOfWeight.GetDisplayString(m_dfExactWeight, bomUnits.TrimLastZeros));
            attrSet.AddAttr("IGlobalWeight", bomUnits.astUnitOfWeight.GetDisplayString(m_dfGroupWeight, bomUnits.TrimLastZeros));
            attrSet.AddAttr("IGlobalExactWeight", bomUnits.astUnitOfWeight.GetDisplayString(m_dfGroupExactWeight, bomUnits.TrimLastZeros));
            attrSet.AddAttr("IGlobalQuantity", (object)m_nGroupQuantity);


            attrSet.AddAttr("IExternal1", boltItem.External[0]);
            attrSet.AddAttr("IExternal2", boltItem.External[1]);
            attrSet.AddAttr("IExternal3", boltItem.External[2]);
            attrSet.AddAttr("IExternal4", boltItem.External[3]);

            // Numbering against the global tracker happens only when the DStV template is in use;
            // otherwise INum, IPNum and IOrder are not set here.
            if (BomModelExtractRepr.IsDstvTemplate())
            {
                // Start
                BomDstvGlobalItemTracker.ConnectorData connectorData;
                connectorData.sStandard = boltItem.StandardKey;
                connectorData.dDiameter = boltItem.Diameter;
                connectorData.dLength = boltItem.BoltLength;
                connectorData.nNumber = 0;

                // -1 means no matching connector has been recorded yet; any other value is the
                // number given earlier.
                long nPartNumber = BomDstvGlobalItemTracker.IsConnectorUsed(connectorData);
                if (-1L == nPartNumber)
                {
                    // Example: if the counter is 4, this connector becomes 5 and is stored. A
                    // later pattern that matches it gets 5 back and sets m_bExists.
                    BomDstvGlobalItemTracker.ConnectorNumber++;
                    nPartNumber = BomDstvGlobalItemTracker.ConnectorNumber;
                    connectorData.nNumber = nPartNumber;
                    BomDstvGlobalItemTracker.AddUsedConnector(connectorData);
                }
                else
                {
                    m_bExists = true;
                }
                // INum and IPNum both carry the tracker number, so all patterns matching the same
                // connector share one number.
                attrSet.SetAttr("IOrder", m_nDstvItemOrder.ToString());
                attrSet.SetAttr("INum", ((long)nPartNumber).ToString());
                attrSet.SetAttr("IPNum", ((long)nPartNumber).ToString());
            }



        }
    }
}
