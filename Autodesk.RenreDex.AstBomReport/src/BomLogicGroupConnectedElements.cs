/*
 * Turns one bolted connection into a report group. generateItems wraps each bolt of the connection
 * set by setConnection as a logic item. evaluateExpressions then computes each bolt's assembly
 * expression. writeXml emits one element holding connection and owner main part fields, one item
 * element per visible bolt with its expression, then any nested groups. setConnection must run
 * before generateItems, which otherwise adds nothing.
 */
using System.Linq;
using System.Xml;

namespace Autodesk.RenreDex.AstBomReport
{
    /// <summary>
    /// logic group class representing the part and source group in a report
    /// </summary>
    class BomLogicGroupConnectedElements : BomLogicGroup
    {
        /// <summary>
        /// Set only through setConnection; while it is null, generateItems returns without adding
        /// items.
        /// </summary>
        private PhysicalBoltedConnection connection;

        /// <summary>
        /// class constructor
        /// </summary>
        /// <param name="nType">type of the group</param>
        public BomLogicGroupConnectedElements(LogicGroupType nType) : base(nType)
        {
        }

        internal void generateItems()
        {
            if (connection == null)
                return;

            BomLogicItem boltItem;

            // One logic item per bolt, added in the connection's bolt order.
            foreach (BomBoltItem bi in connection.Bolts)
            {
                boltItem = BomLogicItem.createLogicItem(bi);
                AddItem(boltItem);
            }            
        }

        public override void evaluateExpressions(ref BomUnits bomUnits)
        {            
            foreach (BomLogicItem item in childItems)
            {
                // The cast relies on every child item wrapping a bolt item, as generateItems
                // creates them.
                BomBoltItem bItem = (BomBoltItem)item.m_myItem;
                bItem.evaluateBoltAssemblyExpression(ref bomUnits);
            }
        }

        public override void writeGroupAttributes(ref XmlTextWriter writer, ref LogicSummaryInfo ParentInfo)
        {
            BomMainPart mainPart = connection.GetOwnerMainpart();

            writer.WriteElementString("MQuantity", connection.Quantity.ToString());
            // The string concatenates the first main part id with the quantity, so an id of 12 and
            // a quantity of 3 give "123".
            writer.WriteElementString("MGroup", connection.ConnectedPieces.getFirstMainpartId() + connection.Quantity.ToString());

            // Name, number, assembly and class are written only when the connection has an owner
            // main part, and IClass repeats the base part type.
            if (mainPart != null)
            {
                writer.WriteElementString("MName", mainPart.BasePartName);
                writer.WriteElementString("MNum", mainPart.Num);
                writer.WriteElementString("MAssembly", mainPart.AssemblyName);
                writer.WriteElementString("MClass", mainPart.BasePartType);
                writer.WriteElementString("IClass", mainPart.BasePartType);
            }
        }

        public override void writeXml(ref XmlTextWriter writer, ref LogicSummaryInfo ParentInfo)
        {
            // A group with no child groups and no items writes no element at all.
            if (childGroups.Count == 0 && childItems.Count == 0)
                return;

            writer.WriteStartElement(m_strNameForXml);
            writeGroupAttributes(ref writer, ref ParentInfo);

            for (int i = 0; i < childItems.Count; i++)
            {
                BomLogicItem item = (BomLogicItem)childItems[i];
                // Items flagged as hidden produce no item element and no expression.
                if (item.m_myItem.bHideFromOutput == false)
                {
                    writer.WriteStartElement("item");
                    item.writeXml(ref writer, ref ParentInfo);
                    
                    BomBoltItem boltItem = (BomBoltItem)item.m_myItem;

                    //add properties related to sub-group items
                    writer.WriteElementString("IBoltAssemblyExpression", boltItem.BoltAssemblyExpression);

                    writer.WriteEndElement();
                }
            }

            for (int i = 0; i < childGroups.Count; i++)
            {
                ((BomLogicGroup)childGroups[i]).writeXml(ref writer, ref ParentInfo);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Left empty, so this group recalculates no item quantities.
        /// </summary>
        public override void calculateQuantitiesForItems()
        {           
        }

        internal void setConnection(PhysicalBoltedConnection conn)
        {
            connection = conn;
        }       


        /// <summary>
        /// Override from group logic. The item's position number is used as the additional position number to test whether items are equal.
        /// </summary>
        public override bool getAdditionalPositionNumberToTestIfEqual(BomLogicItem item, out string posNum)
        {
            posNum = item.m_myItem.Num;
            return true;
        }

    }
}
