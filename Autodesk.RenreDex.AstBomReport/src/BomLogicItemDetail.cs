/*
 * Wraps a detail object for the report and collects the drawings it appears on. The constructor
 * records the detailed object's number and type and starts the drawing list with the parent
 * drawing. cumulate merges another detail's drawings into this one and marks the item as a details
 * list. After that, writeXml leaves out the single-detail elements and writes only the shared ones
 * and the joined drawing list.
 */
using System.Collections;
using System.Xml;

namespace Autodesk.RenreDex.AstBomReport
{
    public class BomLogicItemDetail : BomLogicItem
    {
        /// <summary>
        /// Becomes true only through cumulate; once true, writeXml skips the per-detail title,
        /// scale, status and related elements.
        /// </summary>
        bool m_isDetailsList;

        public string m_detailedObject;
        public string m_detailedObjectType;
        /// <summary>
        /// Drawing names without duplicates, filled by the constructor and by cumulate.
        /// </summary>
        protected ArrayList m_dwgList;

        public BomLogicItemDetail(LogicItemType nType, BomItem bomItem) : base(nType, bomItem)
        {
            BomDetailObject detItem = (BomDetailObject)m_myItem;
            // The SP number is used when present; otherwise the MP number is used, even if that is
            // null too.
            m_detailedObject = (detItem.ObjectSPNum != null) ? detItem.ObjectSPNum :
                detItem.ObjectMPNum;
            m_detailedObjectType = detItem.DrawingTypeName;
            // The list always starts with one entry, so m_dwgList[0] in writeXml is always
            // present.
            m_dwgList = new ArrayList(1);
            m_dwgList.Add(detItem.ParentDrawingName);
        }

        public override void writeXml(ref System.Xml.XmlTextWriter writer, ref LogicSummaryInfo ParentInfo)
        {
            BomDetailObject detailedItem = (BomDetailObject)m_myItem;
            if (!m_isDetailsList)
            {
                writer.WriteElementString("DDetailTitle", detailedItem.Title);
                writer.WriteElementString("DDetailScale", detailedItem.DetailScale);
                writer.WriteElementString("DDetailStatus", detailedItem.Status);
                writer.WriteElementString("DDetailChangedOn", detailedItem.ChangedOn);
                writer.WriteElementString("DDetailType", detailedItem.DrawingTypeName);
                writer.WriteElementString("DDetailStyle", detailedItem.DrawingStyle);
                writer.WriteElementString("DProcessName", detailedItem.ProcessName);
                writer.WriteElementString("DDetailMP",detailedItem.ObjectMPNum);
                writer.WriteElementString("DDetailSP", detailedItem.ObjectSPNum);
            }

            writer.WriteElementString("DDetailedObject", m_detailedObject);
            // Joins the names with ", ", for example A and B give "A, B".
            string sTemp = (string)m_dwgList[0];
            for (int i = 1; i < m_dwgList.Count; ++i)
            {
                sTemp += ", ";
                sTemp += (string)m_dwgList[i];
            }
            writer.WriteElementString("DDwgList", sTemp);
            writer.WriteElementString("DDetailedObjectType", m_detailedObjectType);
            writer.WriteElementString("UpdReqUsedIds", detailedItem.UpdReqUsedIds);
        }


        /// <summary>
        /// Adds each drawing from other that is not already listed, keeping first-seen order.
        /// Example: [A, B] merged with [B, C] gives [A, B, C]. The cast throws if other is not a
        /// BomLogicItemDetail.
        /// </summary>
        public override void cumulate(BomLogicItem other)
        {
            m_isDetailsList = true;
            BomLogicItemDetail bdOther = (BomLogicItemDetail)other;
            for(int i = 0; i < bdOther.m_dwgList.Count; ++i)
            {
                bool bFound = false;
                for(int j=0; j < m_dwgList.Count; ++j)
                {
                    // The static object.Equals compares strings by value, so equal names are
                    // treated as one.
                    if (Equals(bdOther.m_dwgList[i], m_dwgList[j]))
                    {
                        bFound = true;
                        break;
                    }
                }
                if (!bFound)
                {
                    m_dwgList.Add(bdOther.m_dwgList[i]);
                }
            }
        }

    }
}
