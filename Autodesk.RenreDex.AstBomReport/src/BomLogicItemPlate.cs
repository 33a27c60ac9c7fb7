/*
 * Turns a plate into report output: XML elements with raw dimensions, attributes converted to
 * display units, and DStV rows. The constructor copies Area1 into m_area for the base class.
 * writeDstv fills the attributes and tokens first. It then writes an H row for a material main
 * part, or W and A rows otherwise, with an N row in both cases when an NC file name exists.
 * Grating, slab, wall and isolated footing items inherit this behaviour.
 */
using DSCROOTSCOMLib;
using System.Xml;

namespace Autodesk.RenreDex.AstBomReport
{
    public class BomLogicItemPlate : BomLogicItem
    {

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="nType">item type</param>
        /// <param name="bomItem">the wrapped bom item</param>
        public BomLogicItemPlate(LogicItemType nType, BomItem bomItem) : base(nType, bomItem)
        {
            // The cast throws InvalidCastException for a wrapped item that is not a BomPlateItem;
            // subclasses go through this constructor too.
            BomPlateItem plItem = (BomPlateItem)m_myItem;
            m_area = plItem.Area1;
        }

        /// <summary>
        /// Writes xml information about this object.
        /// </summary>
        /// <param name="writer">current xml document writer</param>
        /// <param name="ParentInfo">summary info about parent object</param>
        public override void writeXml(ref System.Xml.XmlTextWriter writer, ref LogicSummaryInfo ParentInfo)
        {
            base.writeXml(ref writer, ref ParentInfo);
            BomPlateItem plItem = (BomPlateItem)m_myItem;
            // The thickness is written under both IThick and IThickness; the attribute set only
            // has IThickness.
            writer.WriteElementString("IThick", XmlConvert.ToString(plItem.Thickness));
            writer.WriteElementString("IThickness", XmlConvert.ToString(plItem.Thickness));
            writer.WriteElementString("IWidth", XmlConvert.ToString(plItem.Width));
            writer.WriteElementString("IArea1", XmlConvert.ToString(plItem.Area1));
            writer.WriteElementString("IArea2", XmlConvert.ToString(plItem.Area2));
            writer.WriteElementString("IContourLength", XmlConvert.ToString(plItem.ContourLength));
        }

        /// <summary>
        /// Row choice follows the item's role. A main part that is not from an immaterial main part
        /// gets H (+N). Every other plate gets W (+N) followed by A.
        /// </summary>
        public override void writeDstv(ref string writer, BomLogicAttributeSet parentAttrs, ref BomUnits bomUnits, ref BomDstvTemplate _dstvTemplate)
        {
            BomLogicAttributeSet attrSet = new BomLogicAttributeSet(parentAttrs);
            // The token collection must be built before any tag is evaluated, since each
            // EvaluateDstvTagItem call reads it.
            this.fillAttributes(ref attrSet, ref bomUnits);
            GenericString repCollection;
            attrSet.FillTokens(out repCollection);
            if (m_myItem.IsMainPart && !isFromImmaterialMainpart())
            {
                DstvTag[] tags = _dstvTemplate.getDstvTagAt(eDstvTemplatePart.kDstvTagH_Plate);

                writer += "\nH";
                for (int i = 0; i < tags.Length; i++)
                {
                    string sItemValue = attrSet.EvaluateDstvTagItem(ref repCollection, ref tags[i],
                        _dstvTemplate.PutSpaceForEmptyValues);
                    writer += _dstvTemplate.Separator + sItemValue;
                }

                // writing N row (if exists)
                if (!string.IsNullOrEmpty(m_myItem.NCFile))
                {
                    DstvTag[] nTags = _dstvTemplate.getDstvTagAt(eDstvTemplatePart.kDstvTagN_Beam);

                    writer += "\nN";
                    for (int i = 0; i < nTags.Length; i++)
                    {
                        string sItemValue = attrSet.EvaluateDstvTagItem(ref repCollection, ref nTags[i],
                            _dstvTemplate.PutSpaceForEmptyValues);
                        writer += _dstvTemplate.Separator + sItemValue;
                    }
                }
            }
            else
            {
                // Parts that are not main parts, and main parts flagged by
                // isFromImmaterialMainpart, take this branch.
                DstvTag[] tags = _dstvTemplate.getDstvTagAt(eDstvTemplatePart.kDstvTagW_Plate);

                writer += "\nW";
                for (int i = 0; i < tags.Length; i++)
                {
                    string sItemValue = attrSet.EvaluateDstvTagItem(ref repCollection, ref tags[i],
                        _dstvTemplate.PutSpaceForEmptyValues);
                    writer += _dstvTemplate.Separator + sItemValue;
                }

                // writing N row (if exists)
                if (!string.IsNullOrEmpty(m_myItem.NCFile))
                {
                    DstvTag[] nTags = _dstvTemplate.getDstvTagAt(eDstvTemplatePart.kDstvTagN_Beam);

                    writer += "\nN";
                    for (int i = 0; i < nTags.Length; i++)
                    {
                        string sItemValue = attrSet.EvaluateDstvTagItem(ref repCollection, ref nTags[i],
                            _dstvTemplate.PutSpaceForEmptyValues);
                        writer += _dstvTemplate.Separator + sItemValue;
                    }
                }

                // Only this branch writes an A row with the plate A tags.
                writer += "\nA";
                DstvTag[] tagsA = _dstvTemplate.getDstvTagAt(eDstvTemplatePart.kDstvTagA_Plate);
                for (int i = 0; i < tagsA.Length; i++)
                {
                    string sItemValue = attrSet.EvaluateDstvTagItem(ref repCollection, ref tagsA[i],
                        _dstvTemplate.PutSpaceForEmptyValues);
                    writer += _dstvTemplate.Separator + sItemValue;
                }
                

            }
            // Records the tokens used by the evaluated tags for this item.
            BomUpdReqUsedObjDataTracker.addTokensFromItem(m_myItem, attrSet.EvaluatedDstvTokens);
        }
        public override void fillAttributes(ref BomLogicAttributeSet attrSet, ref BomUnits bomUnits)
        {
            base.fillAttributes(ref attrSet, ref bomUnits);
            BomPlateItem plItem = (BomPlateItem)m_myItem;

            // Each measure is turned into a display string in the report's unit, with
            // TrimLastZeros passed through.
            attrSet.AddAttr("IThickness", bomUnits.astUnitOfDistance.GetDisplayString(plItem.Thickness, bomUnits.TrimLastZeros));
            attrSet.AddAttr("IWidth", bomUnits.astUnitOfDistance.GetDisplayString(plItem.Width, bomUnits.TrimLastZeros));
            attrSet.AddAttr("IArea1", bomUnits.astUnitOfArea.GetDisplayString(plItem.Area1, bomUnits.TrimLastZeros));
            attrSet.AddAttr("IArea2", bomUnits.astUnitOfArea.GetDisplayString(plItem.Area2, bomUnits.TrimLastZeros));
            attrSet.AddAttr("IContourLength", bomUnits.astUnitOfDistance.GetDisplayString(plItem.ContourLength, bomUnits.TrimLastZeros));
            // IContour repeats the contour length, so templates may use either name.
            attrSet.AddAttr("IContour", bomUnits.astUnitOfDistance.GetDisplayString(plItem.ContourLength, bomUnits.TrimLastZeros));

            // Runs after all plate attributes are added, so it sees the complete set.
            BomDbAccess.FillEmptyTokens(ref attrSet, false);

        }
    }
}
