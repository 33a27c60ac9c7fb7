/*
 * A bolt logic item variant that inherits all bolt behaviour unchanged.
 */
namespace Autodesk.RenreDex.AstBomReport
{
    public class BomLogicItemBoltSite : BomLogicItemBolt
    {
        public BomLogicItemBoltSite(LogicItemType nType, BomItem bomItem) : base(nType, bomItem) { }

    }
}
