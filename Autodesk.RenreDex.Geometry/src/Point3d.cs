/*
 * Wraps a native 3D point held through m_pNative, and forwards geometry operations to Module1
 * calls. Every constructor follows one pattern: allocate raw memory, run the matching native
 * construct overload, and free the raw block only if construction throws. TransformBy, RotateBy,
 * ScaleBy, Set and Add change the wrapped point in place and return this for chaining. Equality
 * comes in two forms: the operators use the native exact comparison, while IsEqualTo compares
 * within a Tol, the shared global one by default.
 */
using System;

namespace Autodesk.RenreDex.Geometry
{
    public partial class Point3d : IDisposable
    {
        unsafe private AstGeomPoint3d* m_pNative;

        /// <summary>
        /// Builds a new native point from pt through the native construct overload that takes a
        /// source pointer.
        /// </summary>
        public unsafe Point3d(AstGeomPoint3d* pt)
        {
            AstGeomPoint3d* pointer = (AstGeomPoint3d*) global::Module1.@new(24uL);
            bool constructed = false;
            AstGeomPoint3d* result;
            try
            {
                // If the allocation returned null, the native constructor is skipped and m_pNative
                // ends up null; constructed is still set, so the finally block does not call
                // delete.
                bool allocated = pointer != null;
                if (allocated)
                {
                    result = global::Module1.AstGeomPoint3d_construct(pointer, pt);
                    constructed = true;
                }
                else
                {
                    result = (AstGeomPoint3d*)0;
                    constructed = true;
                }
            }
            finally
            {
                // Runs only when AstGeomPoint3d_construct threw; the raw block is released so it does not leak, and the
                // exception still propagates.
                bool constructionFailed = !constructed;
                if (constructionFailed)
                {
                    global::Module1.delete((void*)pointer);
                }
            }
            m_pNative = result;
        }

        /// <summary>
        /// Gives this object its own native allocation, constructed from source's native point;
        /// source must be non-null because its private pointer is read directly.
        /// </summary>
        public unsafe Point3d(Point3d source)
        {
            AstGeomPoint3d* pointer = (AstGeomPoint3d*) global::Module1.@new(24uL);
            bool constructed = false;
            AstGeomPoint3d* result;
            try
            {
                bool allocated = pointer != null;
                if (allocated)
                {
                    AstGeomPoint3d* pt = source.m_pNative;
                    result = global::Module1.AstGeomPoint3d_construct(pointer, pt);
                    constructed = true;
                }
                else
                {
                    result = (AstGeomPoint3d*)0;
                    constructed = true;
                }
            }
            finally
            {
                // Same cleanup rule as the other constructors: delete runs only when construction
                // threw.
                bool constructionFailed = !constructed;
                if (constructionFailed)
                {
                    global::Module1.delete((void*)pointer);
                }
            }
            m_pNative = result;
        }

        /// <summary>
        /// The three coordinates are passed unchanged to the native construct overload.
        /// </summary>
        public unsafe Point3d(double x, double y, double z)
        {
            AstGeomPoint3d* pointer = (AstGeomPoint3d*)global::Module1.@new(24uL);
            bool constructed = false;
            AstGeomPoint3d* result;
            try
            {
                bool allocated = pointer != null;
                if (allocated)
                {
                    result = global::Module1.AstGeomPoint3d_construct(pointer, x, y, z);
                    constructed = true;
                }
                else
                {
                    result = (AstGeomPoint3d*)0;
                    constructed = true;
                }
            }
            finally
            {
                bool constructionFailed = !constructed;
                if (constructionFailed)
                {
                    global::Module1.delete((void*)pointer);
                }
            }
            m_pNative = result;
        }

        /// <summary>
        /// Default construction leaves the coordinate values to the native AstGeomPoint3d_construct overload.
        /// </summary>
        public unsafe Point3d()
        {
            AstGeomPoint3d* pointer = (AstGeomPoint3d*) global::Module1.@new(24uL);
            bool constructed = false;
            AstGeomPoint3d* result;
            try
            {
                bool allocated = pointer != null;
                if (allocated)
                {
                    result = global::Module1.AstGeomPoint3d_construct(pointer);
                    constructed = true;
                }
                else
                {
                    result = (AstGeomPoint3d*)0;
                    constructed = true;
                }
            }
            finally
            {
                bool constructionFailed = !constructed;
                if (constructionFailed)
                {
                    global::Module1.delete((void*)pointer);
                }
            }
            m_pNative = result;
        }

        /// <summary>
        /// Computed natively from this point's native value and the vector's native value.
        /// </summary>
        public unsafe double DotProduct(Vector3d vector3d)
        {
            double result = global::Module1.AstGeomPoint3d_dotProduct(m_pNative, vector3d.Native);
            return result;
        }

        /// <summary>
        /// Changes this point in place; take a copy with the Point3d(Point3d) constructor first if
        /// the old value must be kept.
        /// </summary>
        public unsafe Point3d TransformBy(Matrix3d matrix3d)
        {
            global::Module1.AstGeomPoint3d_transformBy(m_pNative, matrix3d.Native);
            return this;
        }

        /// <summary>
        /// Changes this point in place through the native rotate call with angle, vRot and ptWrt's
        /// pointer; ptWrt must be non-null because its private pointer is read directly.
        /// </summary>
        public unsafe Point3d RotateBy(double angle, Vector3d vRot, Point3d ptWrt)
        {
            AstGeomPoint3d* pt = ptWrt.m_pNative;
            global::Module1.AstGeomPoint3d_rotateBy(m_pNative, angle, vRot.Native, pt);
            return this;
        }

        /// <summary>
        /// Same in-place pattern as RotateBy, with ptWrt's pointer passed to the native scale call.
        /// </summary>
        public unsafe Point3d ScaleBy(double dScaleFactor, Point3d ptWrt)
        {
            global::Module1.AstGeomPoint3d_scaleBy(m_pNative, dScaleFactor, ptWrt.m_pNative);
            return this;
        }

        public unsafe double DistanceTo(Point3d ptOther)
        {
            AstGeomPoint3d* pt = ptOther.m_pNative;
            double result = global::Module1.AstGeomPoint3d_distanceTo(m_pNative, pt);
            return result;
        }

        /// <summary>
        /// Uses the shared Tol.globalTol, so a change to the global tolerance changes this result;
        /// pass a Tol to the other overload for a fixed one.
        /// </summary>
        public unsafe bool IsEqualTo(Point3d ptOther)
        {
            Tol tol = Tol.globalTol;
            AstGeomPoint3d* pt = ptOther.m_pNative;
            bool result = global::Module1.AstGeomPoint3d_isEqualTo(m_pNative, pt, tol.Native);
            return result;
        }

        public unsafe bool IsEqualTo(Point3d ptOther, Tol tol)
        {
            AstGeomPoint3d* pt = ptOther.m_pNative;
            bool result = global::Module1.AstGeomPoint3d_isEqualTo(m_pNative, pt, tol.Native);
            return result;
        }

        /// <summary>
        /// Passes x, y and z to the native set call on this point and returns the same instance.
        /// </summary>
        public unsafe Point3d Set(double x, double y, double z)
        {
            global::Module1.AstGeomPoint3d_set(m_pNative, x, y, z);
            return this;
        }

        /// <summary>
        /// Moves this point by addVector in place rather than producing a new point.
        /// </summary>
        public unsafe Point3d Add(Vector3d addVector)
        {
            global::Module1.AstGeomPoint3d_add(m_pNative, addVector.Native);
            return this;
        }

        /// <summary>
        /// Checks run in order: the same reference (including two nulls) gives true, then either
        /// side being null gives false. Only two distinct non-null points reach the native exact
        /// comparison, which takes no Tol. Example: p == p is true without a native call, and p ==
        /// null is false.
        /// </summary>
        public static unsafe bool operator ==(Point3d ptThis, Point3d ptOther)
        {
            // Casting to object makes ReferenceEquals and the null checks compare references, so
            // they do not call this operator recursively.
            object thisRef = ptThis;
            object otherRef = ptOther;
            bool sameInstance = object.ReferenceEquals(thisRef, otherRef);
            bool result;
            if (sameInstance)
            {
                result = (true);
            }
            else
            {
                object thisForNullCheck = ptThis;
                if (thisForNullCheck == null)
                {
                    result = (false);
                }
                else
                {
                    object otherForNullCheck = ptOther;
                    if (otherForNullCheck == null)
                    {
                        result = (false);
                    }
                    else
                    {
                        AstGeomPoint3d* pt = ptOther.m_pNative;
                        result = (global::Module1.AstGeomPoint3d_operatorEquals(ptThis.m_pNative, pt));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Mirror of ==: the same reference gives false, exactly one null side gives true, and
        /// otherwise the native not-equals result is returned as is.
        /// </summary>
        public static unsafe bool operator !=(Point3d ptThis, Point3d ptOther)
        {
            object thisRef = ptThis;
            object otherRef = ptOther;
            bool sameInstance = object.ReferenceEquals(thisRef, otherRef);
            bool result;
            if (sameInstance)
            {
                result = (false);
            }
            else
            {
                object thisForNullCheck = ptThis;
                if (thisForNullCheck == null)
                {
                    result = (true);
                }
                else
                {
                    object otherForNullCheck = ptOther;
                    if (otherForNullCheck == null)
                    {
                        result = (true);
                    }
                    else
                    {
                        AstGeomPoint3d* pt = ptOther.m_pNative;
                        result = (global::Module1.AstGeomPoint3d_operatorNotEquals(ptThis.m_pNative, pt));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Reads and writes the first double at the native address directly instead of calling into
        /// Module1, so it relies on m_pNative being non-null.
        /// </summary>
        public unsafe double x { get { return *(double*)m_pNative; } set { *(double*)m_pNative = value; } }
        /// <summary>
        /// The setter calls native assign with the current and new pointers and does not replace
        /// m_pNative.
        /// </summary>
        public unsafe AstGeomPoint3d* Native { get { return m_pNative; } set { Module1.AstGeomPoint3d_assign(m_pNative, value); } }

        /// <summary>
        /// ReleaseNative runs only on the disposing path; Dispose() calls it and then suppresses
        /// finalization.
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
