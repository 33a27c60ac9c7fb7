/*
 * Wraps a native 3D vector through m_pNative and forwards arithmetic, comparison and angle queries
 * to Module1 calls. TransformBy, RotateBy, Negate, Normalize and Set change the wrapped vector in
 * place and return this, so chained calls act on one object. The tolerance-based queries come in
 * pairs: the overload without a Tol reads the shared Tol.globalTol, and the other takes the
 * caller's Tol. The equality operators use the native exact comparison and involve no tolerance.
 */
using System;

namespace Autodesk.RenreDex.Geometry
{
    public partial class Vector3d : IDisposable
    {
        unsafe private AstGeomVector3d* m_pNative;

        /// <summary>
        /// The same reference, including two nulls, yields true, and one null side yields false.
        /// Only two distinct non-null vectors reach the native comparison.
        /// </summary>
        public static unsafe bool operator ==(Vector3d vThis, Vector3d vOther)
        {
            // The object casts keep ReferenceEquals and the null tests from re-entering this
            // operator.
            object thisRef = vThis;
            object otherRef = vOther;
            bool sameInstance = object.ReferenceEquals(thisRef, otherRef);
            bool result;
            if (sameInstance)
            {
                result = (true);
            }
            else
            {
                object thisForNullCheck = vThis;
                if (thisForNullCheck == null)
                {
                    result = (false);
                }
                else
                {
                    object otherForNullCheck = vOther;
                    if (otherForNullCheck == null)
                    {
                        result = (false);
                    }
                    else
                    {
                        AstGeomVector3d* vo = vOther.m_pNative;
                        result = (Module1.AstGeomVector3d_operatorEquals(vThis.m_pNative, vo));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Mirror of ==: the same reference gives false, exactly one null side gives true, and
        /// otherwise the native not-equals result is returned.
        /// </summary>
        public static unsafe bool operator !=(Vector3d vThis, Vector3d vOther)
        {
            object thisRef = vThis;
            object otherRef = vOther;
            bool sameInstance = object.ReferenceEquals(thisRef, otherRef);
            bool result;
            if (sameInstance)
            {
                result = (false);
            }
            else
            {
                object thisForNullCheck = vThis;
                if (thisForNullCheck == null)
                {
                    result = (true);
                }
                else
                {
                    object otherForNullCheck = vOther;
                    if (otherForNullCheck == null)
                    {
                        result = (true);
                    }
                    else
                    {
                        AstGeomVector3d* vo = vOther.m_pNative;
                        result = (Module1.AstGeomVector3d_operatorNotEquals(vThis.m_pNative, vo));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Applies matLeftSide to this vector in place through the native call; no new instance is
        /// created.
        /// </summary>
        public unsafe Vector3d TransformBy(Matrix3d matLeftSide)
        {
            Module1.AstGeomVector3d_transformBy(m_pNative, matLeftSide.Native);
            return this;
        }

        /// <summary>
        /// In-place native rotation by dAngle with vAxis; vAxis must be non-null because its
        /// private pointer is read directly.
        /// </summary>
        public unsafe Vector3d RotateBy(double dAngle, Vector3d vAxis)
        {
            Module1.AstGeomVector3d_rotateBy(m_pNative, dAngle, vAxis.m_pNative);
            return this;
        }

        public unsafe bool IsEqualTo(Vector3d vOther)
        {
            Tol tol = Tol.globalTol;
            AstGeomVector3d* vo = vOther.m_pNative;
            bool result = Module1.AstGeomVector3d_isEqualTo(m_pNative, vo, tol.Native);
            return result;
        }

        public unsafe bool IsEqualTo(Vector3d vOther, Tol tol)
        {
            AstGeomVector3d* vo = vOther.m_pNative;
            bool result = Module1.AstGeomVector3d_isEqualTo(m_pNative, vo, tol.Native);
            return result;
        }

        /// <summary>
        /// Casts the native return value to uint with no range check.
        /// </summary>
        public unsafe uint GetLargestElement()
        {
            uint result = (uint)Module1.AstGeomVector3d_largestElement(m_pNative);
            return result;
        }

        /// <summary>
        /// Changes this vector in place and returns this, not a negated copy.
        /// </summary>
        public unsafe Vector3d Negate()
        {
            Module1.AstGeomVector3d_negate(m_pNative);
            return this;
        }

        /// <summary>
        /// Uses the native angleTo overload that takes a plane pointer; pPlane must be non-null.
        /// </summary>
        public unsafe double GetAngleTo(Plane pPlane)
        {
            double result = Module1.AstGeomVector3d_angleTo(m_pNative, pPlane.Native);
            return result;
        }

        /// <summary>
        /// vOther and then vReference are passed to the native three-argument angleTo; both must be
        /// non-null.
        /// </summary>
        public unsafe double GetAngleTo(Vector3d vOther, Vector3d vReference)
        {
            AstGeomVector3d* vr = vReference.m_pNative;
            AstGeomVector3d* vo = vOther.m_pNative;
            double result = Module1.AstGeomVector3d_angleTo(m_pNative, vo, vr);
            return result;
        }

        public unsafe double GetAngleTo(Vector3d vOther)
        {
            AstGeomVector3d* vo = vOther.m_pNative;
            double result = Module1.AstGeomVector3d_angleTo(m_pNative, vo);
            return result;
        }

        public unsafe double GetAngleOnPlane(Plane pPlane)
        {
            double result = Module1.AstGeomVector3d_angleOnPlane(m_pNative, pPlane.Native);
            return result;
        }

        /// <summary>
        /// Delegates to GetNormal(Tol) with the shared Tol.globalTol; compare Normalize, which
        /// changes this vector in place and returns this.
        /// </summary>
        public Vector3d GetNormal()
        {
            Tol tol = Tol.globalTol;
            Vector3d result = GetNormal(tol);
            return result;
        }

        /// <summary>
        /// Uses the shared global tolerance, which is handed to the native normalize call together
        /// with this vector.
        /// </summary>
        public unsafe Vector3d Normalize()
        {
            Tol tol = Tol.globalTol;
            Module1.AstGeomVector3d_normalize(m_pNative, tol.Native);
            return this;
        }

        public unsafe Vector3d Normalize(Tol tol)
        {
            Module1.AstGeomVector3d_normalize(m_pNative, tol.Native);
            return this;
        }

        public unsafe double GetLength()
        {
            double result = Module1.AstGeomVector3d_length(m_pNative);
            return result;
        }

        /// <summary>
        /// The squared length comes from the native call; comparing squared values avoids a square
        /// root when only ordering matters.
        /// </summary>
        public unsafe double GetLengthSqrd()
        {
            double result = Module1.AstGeomVector3d_lengthSqrd(m_pNative);
            return result;
        }

        /// <summary>
        /// Checks against Tol.globalTol; use the Tol overload for a tolerance independent of global
        /// settings.
        /// </summary>
        public unsafe bool IsZeroLength()
        {
            Tol tol = Tol.globalTol;
            bool result = Module1.AstGeomVector3d_isZeroLength(m_pNative, tol.Native);
            return result;
        }

        public unsafe bool IsZeroLength(Tol tol)
        {
            bool result = Module1.AstGeomVector3d_isZeroLength(m_pNative, tol.Native);
            return result;
        }

        /// <summary>
        /// The parallel, codirectional and perpendicular tests below share one shape: read vOther's
        /// private pointer, pick a Tol, and return the native answer. vOther must be non-null.
        /// </summary>
        public unsafe bool IsParallelTo(Vector3d vOther)
        {
            Tol tol = Tol.globalTol;
            AstGeomVector3d* vo = vOther.m_pNative;
            bool result = Module1.AstGeomVector3d_isParallelTo(m_pNative, vo, tol.Native);
            return result;
        }

        public unsafe bool IsParallelTo(Vector3d vOther, Tol tol)
        {
            AstGeomVector3d* vo = vOther.m_pNative;
            bool result = Module1.AstGeomVector3d_isParallelTo(m_pNative, vo, tol.Native);
            return result;
        }

        public unsafe bool IsCodirectionalTo(Vector3d vOther)
        {
            Tol tol = Tol.globalTol;
            AstGeomVector3d* vo = vOther.m_pNative;
            bool result = Module1.AstGeomVector3d_isCodirectionalTo(m_pNative, vo, tol.Native);
            return result;
        }

        public unsafe bool IsCodirectionalTo(Vector3d vOther, Tol tol)
        {
            AstGeomVector3d* vo = vOther.m_pNative;
            bool result = Module1.AstGeomVector3d_isCodirectionalTo(m_pNative, vo, tol.Native);
            return result;
        }

        public unsafe bool IsPerpendicularTo(Vector3d vOther)
        {
            Tol tol = Tol.globalTol;
            AstGeomVector3d* vo = vOther.m_pNative;
            bool result = Module1.AstGeomVector3d_isPerpendicularTo(m_pNative, vo, tol.Native);
            return result;
        }

        public unsafe bool IsPerpendicularTo(Vector3d vOther, Tol tol)
        {
            AstGeomVector3d* vo = vOther.m_pNative;
            bool result = Module1.AstGeomVector3d_isPerpendicularTo(m_pNative, vo, tol.Native);
            return result;
        }

        /// <summary>
        /// Computed natively from both native vectors, with no tolerance involved.
        /// </summary>
        public unsafe double DotProduct(Vector3d vOther)
        {
            AstGeomVector3d* vo = vOther.m_pNative;
            double result = Module1.AstGeomVector3d_dotProduct(m_pNative, vo);
            return result;
        }

        /// <summary>
        /// Sets the native vector from x, y and z and returns this for chaining.
        /// </summary>
        public unsafe Vector3d Set(double x, double y, double z)
        {
            Module1.AstGeomVector3d_set(m_pNative, x, y, z);
            return this;
        }

        /// <summary>
        /// The setter passes the current and new pointers to the native assign call and leaves
        /// m_pNative itself unchanged.
        /// </summary>
        public unsafe AstGeomVector3d* Native { get { return m_pNative; } set { Module1.AstGeomVector3d_assign(m_pNative, value); } }

        /// <summary>
        /// ReleaseNative runs only when disposing is true, which is the path Dispose() takes before
        /// suppressing finalization.
        /// </summary>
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
