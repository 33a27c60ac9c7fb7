/*
 * Extends the beam logic item with the compound beam's number, name, quantity and behavior. Each
 * of these is added after the base beam output, both as XML elements and as attributes in the
 * token set.
 */
using DSCROOTSCOMLib;

namespace Autodesk.RenreDex.AstBomReport
{
    public class BomLogicItemBeamCompound : BomLogicItemBeam
    {
        public BomLogicItemBeamCompound(LogicItemType nType, BomItem bomItem) : base(nType, bomItem)
        {
        }

        public override void writeXml(ref System.Xml.XmlTextWriter writer, ref LogicSummaryInfo ParentInfo)
        {
            base.writeXml(ref writer, ref ParentInfo);
            // The cast throws InvalidCastException if the wrapped item is not a
            // BomCompoundBeamItem.
            BomCompoundBeamItem cbItem = (BomCompoundBeamItem)m_myItem;
            writer.WriteElementString("MNum", cbItem.Num);
            writer.WriteElementString("MName", cbItem.Name);
            writer.WriteElementString("MQuantity", cbItem.Quantity.ToString());
            writer.WriteElementString("behavior", cbItem.behavior);
        }
        public override void fillAttributes(ref BomLogicAttributeSet attrSet, ref BomUnits bomUnits)
        {
            base.fillAttributes(ref attrSet, ref bomUnits);

            BomCompoundBeamItem cbItem = (BomCompoundBeamItem)m_myItem;
            attrSet.AddAttr("MNum", (object)(cbItem.Num));
            attrSet.AddAttr("MName", (object)(cbItem.Name));
            attrSet.AddAttr("MQuantity", (object)(cbItem.Quantity));
            attrSet.AddAttr("behavior", (object)(cbItem.behavior));

            // Runs only after the four compound attributes are added, so it sees the complete set.
            BomDbAccess.FillEmptyTokens(ref attrSet, false);
        }
    }
}
