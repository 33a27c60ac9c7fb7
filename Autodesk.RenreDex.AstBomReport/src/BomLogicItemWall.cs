/*
 * A plate logic item for walls; all behaviour comes from the plate base.
 */
namespace Autodesk.RenreDex.AstBomReport
{
    class BomLogicItemWall : BomLogicItemPlate
    {
        public BomLogicItemWall(LogicItemType nType, BomItem bomItem) : base(nType, bomItem) { }
    }
}
