/*
 * Wraps a native tolerance object whose point-equality and vector-equality settings are read and
 * written through native getter and setter calls. The values are not cached in managed fields.
 */
using System;

namespace Autodesk.RenreDex.Geometry
{
    public partial class Tol : IDisposable
    {
        unsafe private AstGeomTol* m_pNative;

        public unsafe double EqualPoint
        {
            get
            {
                double result = Module1.AstGeomTol_equalPoint(m_pNative);
                return result;
            }
            // Writes go straight to the native object with no checks on the managed side, so any
            // Tol sharing this native pointer sees the change.
            set
            {
                Module1.AstGeomTol_setEqualPoint(m_pNative, value);
            }
        }

        public unsafe double EqualVector
        {
            get
            {
                double result = Module1.AstGeomTol_equalVector(m_pNative);
                return result;
            }
            set
            {
                // The same direct write-through applies to the vector setting.
                Module1.AstGeomTol_setEqualVector(m_pNative, value);
            }
        }

        public unsafe AstGeomTol* Native { get { return m_pNative; } set { Module1.AstGeomTol_assign(m_pNative, value); } }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
