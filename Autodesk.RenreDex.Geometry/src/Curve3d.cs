/*
 * Abstract base for the 3D curve wrappers. It owns the single native pointer field that derived
 * classes reinterpret through their own Native properties, and it implements the Dispose pattern
 * they override.
 */
using System;

namespace Autodesk.RenreDex.Geometry
{
    public abstract class Curve3d : IDisposable
    {
        public enum EntityType
        {
            Line,
            LineSeg,
            CircArc,
            EllipArc,
            Ray,
            CompCurve,
            Unknown
        }

        protected unsafe AstGeomCurve3d* m_pNative;

        protected Curve3d()
        { }

        public unsafe AstGeomCurve3d* Native
        {
            get
            {
                return m_pNative;
            }
            set
            {
                unsafe
                {
                    XG.AstGeomCurve3d_assign(m_pNative, value);
                }
            }
        }

        private void ReleaseNative()
        { }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseNative();
            }

        }


        /// <summary>
        /// Calls the virtual overload, so the most derived Dispose(bool) runs, then suppresses
        /// finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
