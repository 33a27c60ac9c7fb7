using Autodesk.RenreDex.Geometry;

namespace Autodesk.RenreDex.Modelling
{
    public partial class Wall
    {
        /// <summary>
        /// Gets the start and end of the wall's linear base line.
        /// </summary>
        public unsafe void GetLinearEnds(out Point3d ptStart, out Point3d ptEnd, bool bGetVerticalEnds)
        {
            ptStart = new Point3d();
            ptEnd = new Point3d();
            if (m_pFilerObject != null)
                Module1.Wall_GetLinearEnds((ASAPI.Wall*)m_pFilerObject, (AstGeomPoint3d*)ptStart.Native, (AstGeomPoint3d*)ptEnd.Native, bGetVerticalEnds);
        }
    }
}
