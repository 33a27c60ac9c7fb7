namespace Autodesk.RenreDex.Modeler
{
    public partial class ModelerBody
    {
        /// <summary>
        /// Wraps the host modeler's body; the wrapper owns it from here on.
        /// </summary>
        public unsafe ModelerBody(AstModeler* pNative)
        {
            m_pNative = pNative;
        }

        /// <summary>
        /// The body vertex nearest to pt, or null when the body has none within dMaxDistance
        /// (0 means any distance).
        /// </summary>
        public unsafe Autodesk.RenreDex.Geometry.Point3d ClosestVertexTo(Autodesk.RenreDex.Geometry.Point3d pt, double dMaxDistance)
        {
            Autodesk.RenreDex.Geometry.Point3d vertex = new Autodesk.RenreDex.Geometry.Point3d();
            if (AstModelerKernel.ClosestVertex(m_pNative, (double*)pt.Native, dMaxDistance, (double*)vertex.Native) < 0)
            {
                vertex.Dispose();
                return null;
            }
            return vertex;
        }

        private unsafe void DestroyNative()
        {
            AstModelerKernel.Destroy(m_pNative);
            m_pNative = null;
        }
    }
}
