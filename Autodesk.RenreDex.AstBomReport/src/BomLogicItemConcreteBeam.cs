/*
 * A beam logic item whose XML output is the base beam output; the cast throws if the wrapped item
 * is not a BomBeamItem.
 */
namespace Autodesk.RenreDex.AstBomReport
{
    class BomLogicItemConcreteBeam : BomLogicItemBeam
    {
        public BomLogicItemConcreteBeam(LogicItemType nType, BomItem bomItem) : base(nType, bomItem) { }

        public override void writeXml(ref System.Xml.XmlTextWriter writer, ref LogicSummaryInfo ParentInfo)
        {
            base.writeXml(ref writer, ref ParentInfo);
            BomBeamItem btItem = (BomBeamItem)m_myItem;
        }
    }
}
