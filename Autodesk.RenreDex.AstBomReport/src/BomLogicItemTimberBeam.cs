/*
 * A beam logic item for timber members; all behaviour comes from the beam base.
 */
namespace Autodesk.RenreDex.AstBomReport
{
    class BomLogicItemTimberBeam : BomLogicItemBeam
    {
        public BomLogicItemTimberBeam(LogicItemType nType, BomItem bomItem):base(nType, bomItem){ }
    }
}
