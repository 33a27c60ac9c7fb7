/*
 * Wraps a native 2D vector held through a private pointer. Operators and every method pass this
 * vector's pointer, and the pointers of any vector, matrix or Tol arguments, to XG. Methods that
 * don't return an XG bool or double return this, so calls chain. Overloads without a Tol delegate
 * with Tol.globalTol, read anew on each call, and the static axis properties build new instances
 * on every read.
 */
using System;

namespace Autodesk.RenreDex.Geometry
{
    public partial class Vector2d : IDisposable
    {
        unsafe AstGeomVector2d* m_pNative;

        #region Properties

        /// <summary>
        /// Returns a vector from the parameterless constructor, not one built from components.
        /// </summary>
        public static Vector2d kIdentity
        {
            get
            {
                return new Vector2d();
            }
        }
        /// <summary>
        /// Built as (1.0, 0.0) on each read. CircArc2d.Set uses it as its default reference vector,
        /// and a fresh instance per call keeps one caller's object separate from the next.
        /// </summary>
        public static Vector2d kXAxis
        {
            get
            {
                return new Vector2d(1.0, 0.0);
            }
        }
        /// <summary>
        /// Built as (0.0, 1.0) on each read, in the same way as kXAxis.
        /// </summary>
        public static Vector2d kYAxis
        {
            get
            {
                return new Vector2d(0.0, 1.0);
            }
        }


        #endregion

        #region Operators

        /// <summary>
        /// Trace: the same reference, null == null included, gives true, and one null gives false.
        /// Two distinct objects get the XG equals result.
        /// </summary>
        public static bool operator == (Vector2d vThis, Vector2d vOther)
        {
            if (Object.ReferenceEquals(vThis, vOther))
                return true;
            if (Object.ReferenceEquals(vThis, null) || Object.ReferenceEquals(vOther, null))
                return false;
            unsafe
            {
                AstGeomVector2d* pNativeOther = vOther.m_pNative;
                return XG.AstGeomVector2d_operatorEquals(vThis.m_pNative, pNativeOther);
            }
        }
        /// <summary>
        /// Mirror of ==, calling the XG not-equals function instead of negating ==; one null gives
        /// true.
        /// </summary>
        public static bool operator != (Vector2d vThis, Vector2d vOther)
        {
            if (Object.ReferenceEquals(vThis, vOther))
                return false;
            if (Object.ReferenceEquals(vThis, null) || Object.ReferenceEquals(vOther, null))
                return true;
            unsafe
            {
                AstGeomVector2d* pNativeOther = vOther.m_pNative;
                return XG.AstGeomVector2d_operatorNotEquals(vThis.m_pNative, pNativeOther);
            }
        }
        #endregion

        #region Methods


        /// <summary>
        /// The overloads differ by argument types. (Vector2d, Double) forwards the vector and then
        /// the scale, while (Matrix2d, Vector2d) forwards the matrix first and then the vector.
        /// </summary>
        public Vector2d SetToProduct(Vector2d vec, Double dScale)
        {
            unsafe { XG.AstGeomVector2d_setToProduct(m_pNative, vec.m_pNative, dScale); }
            return this;
        }

        public Vector2d SetToProduct(Matrix2d mat, Vector2d vec)
        {
            unsafe
            {
                AstGeomVector2d* pNativeOther = vec.m_pNative;
                XG.AstGeomVector2d_setToProduct(m_pNative, mat.Native, pNativeOther);
            }
            return this;
        }

        /// <summary>
        /// Returns this, not a transformed copy.
        /// </summary>
        public Vector2d TransformBy(Matrix2d leftSide)
        {
            unsafe { XG.AstGeomVector2d_transformBy(m_pNative, leftSide.Native); }
            return this;
        }

        /// <summary>
        /// Only the angle is passed; unlike Point2d.RotateBy, there is no pivot argument.
        /// </summary>
        public Vector2d RotateBy(Double dAngle)
        {
            unsafe { XG.AstGeomVector2d_rotateBy(m_pNative, dAngle); }
            return this;
        }

        public Vector2d Mirror(Vector2d vLine)
        {

            unsafe { XG.AstGeomVector2d_mirror(m_pNative, vLine.m_pNative); }
            return this;
        }

        /// <summary>
        /// Uses Tol.globalTol as it stands at the time of the call.
        /// </summary>
        public bool IsEqualTo(Vector2d vOther)
        {
            unsafe
            {
                AstGeomVector2d* pNativeOther = vOther.m_pNative;
                Tol tol = Tol.globalTol;
                return XG.AstGeomVector2d_isEqualTo(m_pNative, pNativeOther, tol.Native);
            }
        }

        public bool IsEqualTo(Vector2d vOther, Tol tol)
        {
            unsafe
            {
                AstGeomVector2d* pNativeOther = vOther.m_pNative;
                return XG.AstGeomVector2d_isEqualTo(m_pNative, pNativeOther, tol.Native);
            }
        }

        public Vector2d SetToSum(Vector2d vec1, Vector2d vec2)
        {
            unsafe { XG.AstGeomVector2d_setToSum(m_pNative, vec1.m_pNative, vec2.m_pNative); }
            return this;
        }

        public Vector2d Negate()
        {
            unsafe { XG.AstGeomVector2d_negate(m_pNative); }
            return this;
        }

        /// <summary>
        /// Returns the XG double as is, with no conversion here.
        /// </summary>
        public double GetAngle()
        {
            unsafe { return XG.AstGeomVector2d_angle(m_pNative); }
        }

        /// <summary>
        /// Two fixed flags, true then false, go to XG after the pointers; callers can't change them
        /// through this method.
        /// </summary>
        public double GetAngleTo(Vector2d vec)
        {
            unsafe
            {
                AstGeomVector2d* pNativeOther = vec.m_pNative;
                return XG.AstGeomVector2d_angleTo(m_pNative, pNativeOther, true, false);
            }
        }

        /// <summary>
        /// Delegates to the Tol overload with Tol.globalTol.
        /// </summary>
        public Vector2d GetNormal()
        {
            return GetNormal(Tol.globalTol);
        }

        /// <summary>
        /// Same as Normalize(Tol.globalTol): the global tolerance is read here and passed as
        /// tol.Native.
        /// </summary>
        public Vector2d Normalize()
        {

            unsafe
            {
                Tol tol = Tol.globalTol;
                XG.AstGeomVector2d_normalize(m_pNative, tol.Native);
            }
            return this;
        }

        public Vector2d Normalize(Tol tol)
        {
            unsafe { XG.AstGeomVector2d_normalize(m_pNative, tol.Native); }
            return this;
        }

        public double GetLength()
        {
            unsafe { return XG.AstGeomVector2d_length(m_pNative); }
        }

        public double GetLengthSqrd()
        {
            unsafe { return XG.AstGeomVector2d_lengthSqrd(m_pNative); }
        }
        /// <summary>
        /// The if/else copies the XG bool into tmp unchanged, so the result equals the XG call's
        /// value. This parameterless form fixes the tolerance to Tol.globalTol.
        /// </summary>
        public bool IsUnitLength()
        {
            unsafe
            {
                Tol tol = Tol.globalTol;
                bool tmp;
                
                if (XG.AstGeomVector2d_isUnitLength(m_pNative, tol.Native))
                    tmp = true;
                else
                    tmp = false;
                
                return tmp;
            }
        }

        /// <summary>
        /// Same pass-through as the parameterless form, with the caller's tolerance instead of the
        /// global one.
        /// </summary>
        public bool IsUnitLength(Tol tol)
        {
            unsafe
            {
                bool tmp;
                
                if (XG.AstGeomVector2d_isUnitLength(m_pNative, tol.Native))
                    tmp = true;
                else
                    tmp = false;
                
                return tmp;
            }
        }

        /// <summary>
        /// Same shape as IsUnitLength: the tmp branch passes the XG answer through unchanged, using
        /// Tol.globalTol.
        /// </summary>
        public bool IsZeroLength()
        {
            unsafe
            {
                Tol tol = Tol.globalTol;
                bool tmp;
                
                if (XG.AstGeomVector2d_isZeroLength(m_pNative, tol.Native))
                    tmp = true;
                else
                    tmp = false;
                
                return tmp;
            }
        }

        public bool IsZeroLength(Tol tol)
        {
            unsafe
            {
                bool tmp;
                
                if (XG.AstGeomVector2d_isZeroLength(m_pNative, tol.Native))
                    tmp = true;
                else
                    tmp = false;
                
                return tmp;
            }
        }

        /// <summary>
        /// Delegates with Tol.globalTol, as do the parameterless IsCodirectionalTo and
        /// IsPerpendicularTo.
        /// </summary>
        public bool IsParallelTo(Vector2d vec)
        {
            return IsParallelTo(vec, Tol.globalTol);
        }
        /// <summary>
        /// vec.m_pNative is read without a null check, so a null vec throws NullReferenceException
        /// before XG is called.
        /// </summary>
        public bool IsParallelTo(Vector2d vec, Tol tol)
        {
            unsafe
            {
                bool tmp;
                
                AstGeomVector2d* pNativeOther = vec.m_pNative;
                if (XG.AstGeomVector2d_isParallelTo(m_pNative, pNativeOther, tol.Native))
                    tmp = true;
                else
                    tmp = false;
                
                return tmp;
            }
        }

        public bool IsCodirectionalTo(Vector2d vec)
        {
            return IsCodirectionalTo(vec, Tol.globalTol);
        }

        /// <summary>
        /// Same tmp pass-through as IsParallelTo, with this vector's pointer first and vec's
        /// second.
        /// </summary>
        public bool IsCodirectionalTo(Vector2d vec, Tol tol)
        {
            unsafe
            {
                bool tmp;
                
                AstGeomVector2d* pNativeOther = vec.m_pNative;
                if (XG.AstGeomVector2d_isCodirectionalTo(m_pNative, pNativeOther, tol.Native))
                    tmp = true;
                else
                    tmp = false;
                
                return tmp;
            }
        }

        public bool IsPerpendicularTo(Vector2d vec)
        {
            return IsPerpendicularTo(vec, Tol.globalTol);
        }

        /// <summary>
        /// Passes the XG result through unchanged; as elsewhere, a null vec fails on its field
        /// read.
        /// </summary>
        public bool IsPerpendicularTo(Vector2d vec, Tol tol)
        {
            unsafe
            {
                bool tmp;
                
                AstGeomVector2d* pNativeOther = vec.m_pNative;
                if (XG.AstGeomVector2d_isPerpendicularTo(m_pNative, pNativeOther, tol.Native))
                    tmp = true;
                else
                    tmp = false;
                
                return tmp;
            }
        }

        /// <summary>
        /// The result is the XG double for the two native pointers, with this vector first.
        /// </summary>
        public double DotProduct(Vector2d vec)
        {
            unsafe
            {
                AstGeomVector2d* pNativeOther = vec.m_pNative;
                return XG.AstGeomVector2d_dotProduct(m_pNative, pNativeOther);
            }
        }
        
        /// <summary>
        /// Returns this, so a Set can start a chain such as v.Set(3, 4).Normalize().
        /// </summary>
        public Vector2d Set(Double x, Double y)
        {
            unsafe { XG.AstGeomVector2d_set(m_pNative, x, y); }
            return this;
        }
        #endregion

        /// <summary>
        /// The getter returns the private field. The setter keeps the field and passes it with the
        /// new value to XG.AstGeomVector2d_assign.
        /// </summary>
        public unsafe AstGeomVector2d* Native
        {
            get
            {
                return m_pNative;
            }
            set
            {
                unsafe
                {
                    XG.AstGeomVector2d_assign(m_pNative, value);
                }
            }
        }

        /// <summary>
        /// Only an explicit Dispose reaches ReleaseNative; Dispose(false) does nothing here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseNative();
            }
        }

        /// <summary>
        /// Calls the virtual overload, so a derived override runs, then suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
