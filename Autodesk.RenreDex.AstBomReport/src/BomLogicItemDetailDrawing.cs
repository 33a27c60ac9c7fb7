/*
 * A logic item for detail drawings whose XML output is only the item id and its UpdReqUsedIds
 * value.
 */
using System.Xml;

namespace Autodesk.RenreDex.AstBomReport
{
    public class BomLogicItemDetailDrawing : BomLogicItem
    {
        public BomLogicItemDetailDrawing(LogicItemType nType, BomItem bomItem) : base(nType, bomItem) { }

        public override void writeXml(ref System.Xml.XmlTextWriter writer, ref LogicSummaryInfo ParentInfo)
        {
            writer.WriteElementString("id", m_myItem.Id);
            writer.WriteElementString("UpdReqUsedIds", m_myItem.UpdReqUsedIds);
        }
    }
}
