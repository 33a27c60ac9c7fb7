/*
 * Wraps a native 3D bounding block held through m_pNative and forwards each operation to a Module1
 * native call. Set, Extend and Swell change the wrapped block in place and return the same
 * instance, so calls can be chained on one object. Contains and IsDisjoint only query the block
 * and return the native answer.
 */
using System;

namespace Autodesk.RenreDex.Geometry
{
    public partial class BoundBlock3d : IDisposable
    {
        unsafe private AstGeomBoundBlock3d* m_pNative;

        public unsafe BoundBlock3d Set(Point3d ptBase, Vector3d vDir1, Vector3d vDir2, Vector3d vDir3)
        {
            Module1.AstGeomBoundBlock3d_set(m_pNative, ptBase.Native, vDir1.Native, vDir2.Native, vDir3.Native);
            return this;
        }

        public unsafe BoundBlock3d Set(Point3d ptPoint1, Point3d ptPoint2)
        {
            Module1.AstGeomBoundBlock3d_set(m_pNative, ptPoint1.Native, ptPoint2.Native);
            return this;
        }

        public unsafe BoundBlock3d Extend(Point3d ptToPoint)
        {
            Module1.AstGeomBoundBlock3d_extend(m_pNative, ptToPoint.Native);
            return this;
        }

        public unsafe BoundBlock3d Swell(double dDistance)
        {
            Module1.AstGeomBoundBlock3d_swell(m_pNative, dDistance);
            return this;
        }

        public unsafe bool Contains(Point3d ptToCheck)
        {
            bool result = Module1.AstGeomBoundBlock3d_contains(m_pNative, ptToCheck.Native);
            return result;
        }

        public unsafe bool IsDisjoint(BoundBlock3d bbOther)
        {
            // IsDisjoint reads the other block's private pointer directly, so bbOther must be
            // non-null or the access throws before the native call is made.
            AstGeomBoundBlock3d* bb = bbOther.m_pNative;
            bool result = Module1.AstGeomBoundBlock3d_isDisjoint(m_pNative, bb);
            return result;
        }

        /// <summary>
        /// The setter keeps m_pNative unchanged and hands both the current pointer and the new one
        /// to the native assign call, so the managed object keeps the same native address.
        /// </summary>
        public unsafe AstGeomBoundBlock3d* Native { get { return m_pNative; } set { Module1.AstGeomBoundBlock3d_assign(m_pNative, value); } }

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
