/*
 * A plate logic item for slabs; all behaviour comes from the plate base.
 */
namespace Autodesk.RenreDex.AstBomReport
{
    class BomLogicItemSlab : BomLogicItemPlate
    {
        public BomLogicItemSlab(LogicItemType nType, BomItem bomItem) : base(nType, bomItem) { }
    }
}
