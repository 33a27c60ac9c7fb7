/*
 * A bolt logic item variant whose attribute filling only defers to the bolt base class and adds
 * nothing of its own.
 */
namespace Autodesk.RenreDex.AstBomReport
{
    public class BomLogicItemBoltShop : BomLogicItemBolt
    {

        public BomLogicItemBoltShop(LogicItemType nType, BomItem bomItem) : base(nType, bomItem) { }


        public override void fillAttributes(ref BomLogicAttributeSet attrSet, ref BomUnits bomUnits)
        {
            base.fillAttributes(ref attrSet, ref bomUnits);
        }


    }
}
