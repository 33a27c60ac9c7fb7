/*
 * A plate logic item for isolated footings; all behaviour comes from the plate base.
 */
namespace Autodesk.RenreDex.AstBomReport
{
    class BomLogicItemFootingIsolated : BomLogicItemPlate
    {
        public BomLogicItemFootingIsolated(LogicItemType nType, BomItem bomItem) : base(nType, bomItem) { }
    }
}
