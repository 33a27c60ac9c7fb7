/*
 * Wraps a native 2D point held through a private pointer. The equality operators handle
 * same-reference and null cases in managed code and only reach XG when both sides are distinct
 * objects. Methods pass this point's pointer and their arguments' pointers to XG and return this
 * for chaining. Overloads without a Tol or a pivot fill in Tol.globalTol or a freshly constructed
 * Point2d.
 */
using System;

namespace Autodesk.RenreDex.Geometry
{
	public partial class Point2d : IDisposable
    {
        unsafe AstGeomPoint2d* m_pNative;


        #region Operators

        /// <summary>
        /// Trace: the same reference, including null == null, returns true, and exactly one null
        /// returns false. Otherwise the result is whatever XG.AstGeomPoint2d_operatorEquals
        /// returns.
        /// </summary>
        public static bool operator == (Point2d ptThis, Point2d ptOther)
        {
            if (Object.ReferenceEquals(ptThis, ptOther))
               return true;
            if (Object.ReferenceEquals(ptThis, null) || Object.ReferenceEquals(ptOther, null))
                return false;
            unsafe
            {
                AstGeomPoint2d* pNativeOther = ptOther.m_pNative;
                return XG.AstGeomPoint2d_operatorEquals(ptThis.m_pNative, pNativeOther);
            }
        }
        /// <summary>
        /// Mirror of ==: the same reference gives false and one null gives true. Otherwise it
        /// returns the XG not-equals result directly rather than negating ==.
        /// </summary>
        public static bool operator != (Point2d ptThis, Point2d ptOther)
        {
            if (Object.ReferenceEquals(ptThis, ptOther))
                return false;
            if (Object.ReferenceEquals(ptThis, null) || Object.ReferenceEquals(ptOther, null))
                return true;
            unsafe
            {
                AstGeomPoint2d* pNativeOther = ptOther.m_pNative;
                return XG.AstGeomPoint2d_operatorNotEquals(ptThis.m_pNative, pNativeOther);
            }
        }
        #endregion

        #region Methods


        /// <summary>
        /// ptOther.m_pNative is read without a null check, so a null argument throws
        /// NullReferenceException.
        /// </summary>
        public double DistanceTo(Point2d ptOther)
        {
            unsafe
            {
                AstGeomPoint2d* pNativeOther = ptOther.m_pNative;
                return XG.AstGeomPoint2d_distanceTo(m_pNative, pNativeOther);
            }
        }

        /// <summary>
        /// Tol.globalTol is read at call time, so a change to it affects later calls.
        /// </summary>
        public bool IsEqualTo(Point2d ptOther)
        {
            unsafe
            {
                AstGeomPoint2d* pNativeOther = ptOther.m_pNative;
                Tol tol = Tol.globalTol;
                return XG.AstGeomPoint2d_isEqualTo(m_pNative, pNativeOther, tol.Native);
            }
        }

        public bool IsEqualTo(Point2d ptOther, Tol tol)
        {
            unsafe
            {
                AstGeomPoint2d* pNativeOther = ptOther.m_pNative;
                return XG.AstGeomPoint2d_isEqualTo(m_pNative, pNativeOther, tol.Native);
            }
        }

        public Point2d Set(Double x, Double y)
        {
            unsafe { XG.AstGeomPoint2d_set(m_pNative, x, y); }
            return this;
        }

        public unsafe Point2d SetToSum(Point2d pnt, Vector2d vec)
        {
            unsafe
            {
                AstGeomPoint2d* pNativeOther = pnt.m_pNative;
                XG.AstGeomPoint2d_setToSum(m_pNative, pNativeOther, vec.Native);
            }
            return this;
        }

        public Point2d SetToProduct(Matrix2d mat, Point2d pnt)
        {
            unsafe
            {
                AstGeomPoint2d* pNativeOther = pnt.m_pNative;
                XG.AstGeomPoint2d_setToProduct(m_pNative, mat.Native, pNativeOther);
            }
            return this;
        }

        public Point2d TransformBy(Matrix2d matLeftSide)
        {
            unsafe { XG.AstGeomPoint2d_transformBy(m_pNative, matLeftSide.Native); }
            return this;
        }

        /// <summary>
        /// Uses a new Point2d, the same value kOrigin returns, as the pivot. So RotateBy(a) passes
        /// the same pivot value as RotateBy(a, Point2d.kOrigin).
        /// </summary>
        public Point2d RotateBy(Double angle)
        {
            unsafe
            {
                Point2d ptOrg = new Point2d();
                XG.AstGeomPoint2d_rotateBy(m_pNative, angle, ptOrg.m_pNative);
            }
            return this;
        }

        public Point2d RotateBy(Double angle, Point2d ptWrt)
        {
            unsafe { XG.AstGeomPoint2d_rotateBy(m_pNative, angle, ptWrt.m_pNative); }
            return this;
        }

        /// <summary>
        /// Same default-pivot pattern as RotateBy: a fresh Point2d is passed as ptWrt.
        /// </summary>
        public Point2d ScaleBy(Double scaleFactor)
        {
            unsafe
            {
                Point2d ptOrg = new Point2d();
                XG.AstGeomPoint2d_scaleBy(m_pNative, scaleFactor, ptOrg.m_pNative);
            }
            return this;
        }

        public Point2d ScaleBy(Double scaleFactor, Point2d ptWrt)
        {
            unsafe { XG.AstGeomPoint2d_scaleBy(m_pNative, scaleFactor, ptWrt.m_pNative); }
            return this;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Builds a new instance on each read, so each caller gets its own object and never shares
        /// one with other readers.
        /// </summary>
        public static Point2d kOrigin
        {
            get
            {
                return new Point2d();
            }
        }

        /// <summary>
        /// The getter returns the private field. The setter passes it and the new value to
        /// XG.AstGeomPoint2d_assign without replacing it.
        /// </summary>
        public unsafe AstGeomPoint2d* Native
        {
            get
            {
                return m_pNative;
            }
            set
            {
                unsafe { XG.AstGeomPoint2d_assign(m_pNative, value); }
            }
        }
        #endregion

        

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseNative();
            }
        }

        /// <summary>
        /// Runs the virtual overload, then suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
