/*
 * Holds a pointer to native modeler state and frees it through the standard dispose pattern, and
 * forwards the one-argument closest-vertex lookup to an overload that takes 0.0 as its second
 * argument.
 */
using Autodesk.RenreDex.Geometry;
using System;
using System.Runtime.InteropServices;

namespace Autodesk.RenreDex.Modeler
{
    public partial class ModelerBody : IDisposable
    {
        private unsafe AstModeler* m_pNative;

        public Autodesk.RenreDex.Geometry.Point3d ClosestVertexTo(Autodesk.RenreDex.Geometry.Point3d pt)
        {
            return ClosestVertexTo(pt, 0.0);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // When the flag is false, nothing is released here, so the native pointer is freed
            // only on the explicit Dispose path.
            if (disposing)
            {
                DestroyNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
