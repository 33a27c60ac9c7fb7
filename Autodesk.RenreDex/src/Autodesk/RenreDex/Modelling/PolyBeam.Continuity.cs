using Autodesk.RenreDex.Geometry;

namespace Autodesk.RenreDex.Modelling
{
    public partial class PolyBeam
    {
        /// <summary>
        /// True when the poly beam's segments join without kinks, within the given tolerance.
        /// </summary>
        public unsafe bool IsContinuous(Tol tol)
        {
            ASAPI.PolyBeam* pPB = (ASAPI.PolyBeam*)m_pFilerObject;
            return pPB != null && pPB->IsContinuous(tol.Native);
        }
    }
}
