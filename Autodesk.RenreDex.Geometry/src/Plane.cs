/*
 * Wraps a native plane through a private pointer. Set overloads define it from coefficients, from
 * an origin and two axes, from three points, or from an origin and a normal, and each returns
 * this. Queries pass this plane's pointer, plus argument pointers and a Tol, to XG and return its
 * result.
 */
using System;

namespace Autodesk.RenreDex.Geometry
{
    public partial class Plane : IDisposable
    {
        unsafe AstGeomPlane* m_pNative;

        public double GetSignedDistanceTo(Point3d ptTo)
        {
            unsafe { return XG.AstGeomPlane_signedDistanceTo(m_pNative, ptTo.Native); }
        }

        /// <summary>
        /// Writes a, b, c and d, in that order, through the four coefficient pointers XG returns
        /// instead of through one set call.
        /// </summary>
        public Plane Set(Double a, Double b, Double c, Double d)
        {
            unsafe
            {
                *XG.AstGeomPlane_coefficientA(m_pNative) = a;
                *XG.AstGeomPlane_coefficientB(m_pNative) = b;
                *XG.AstGeomPlane_coefficientC(m_pNative) = c;
                *XG.AstGeomPlane_coefficientD(m_pNative) = d;
            }
            return this;
        }

        public Plane Set(Point3d ptOrigin, Vector3d vAxisU, Vector3d vAxisV)
        {
            unsafe { XG.AstGeomPlane_set(m_pNative, ptOrigin.Native, vAxisU.Native, vAxisV.Native); }
            return this;
        }

        /// <summary>
        /// Arguments are forwarded in the given order, ptU then ptOrigin then ptV, so the origin
        /// sits in the middle.
        /// </summary>
        public Plane Set(Point3d ptU, Point3d ptOrigin, Point3d ptV)
        {
            unsafe { XG.AstGeomPlane_set(m_pNative, ptU.Native, ptOrigin.Native, ptV.Native); }
            return this;
        }

        public Plane Set(Point3d ptOrigin, Vector3d vNormal)
        {
            unsafe { XG.AstGeomPlane_set(m_pNative, ptOrigin.Native, vNormal.Native); }
            return this;
        }

        public double DistanceTo(Point3d point)
        {
            unsafe { return XG.AstGeomPlane_distanceTo(m_pNative, point.Native); }
        }

        public bool IsOn(Line3d line, Tol tol)
        {
            unsafe { return XG.AstGeomPlane_isOn(m_pNative, line.Native, tol.Native); }
        }

        public bool IsOn(Point3d pt, Tol tol)
        {
            unsafe { return XG.AstGeomPlane_isOn(m_pNative, pt.Native, tol.Native); }
        }

        /// <summary>
        /// Reads the other plane's private field directly, which C# allows within the same class.
        /// </summary>
        public bool IsParallel(Plane plane, Tol tol)
        {
            unsafe
            {
                AstGeomPlane* pNativeOther = plane.m_pNative;
                return XG.AstGeomPlane_isParallelTo(m_pNative, pNativeOther, tol.Native);
            }
        }

        public bool IsCoplanarTo(Plane other, Tol tol)
        {
            unsafe
            {
                AstGeomPlane* pNative = other.m_pNative;
                return XG.AstGeomPlane_isCoplanarTo(m_pNative, pNative, tol.Native);
            }
        }

        /// <summary>
        /// Returns this, not a new plane.
        /// </summary>
        public Plane TransformBy(Matrix3d matrix)
        {
            unsafe { XG.AstGeomPlane_transformBy(m_pNative, matrix.Native); }
            return this;
        }

        public Point3d Origin
        {
            get
            {
                unsafe
                {
                    return new Point3d(XG.AstGeomPlane_origin(m_pNative));
                }
            }
        }

        /// <summary>
        /// The getter returns the private field itself. The setter keeps the field and passes it
        /// with the new value to XG.AstGeomPlane_assign.
        /// </summary>
        public unsafe AstGeomPlane* Native {
            get
            {
                return m_pNative;
            }
            set
            {
                unsafe {XG.AstGeomPlane_assign(m_pNative, value);}
            }
        }
        /// <summary>
        /// Dispose(false) does nothing; only an explicit Dispose reaches ReleaseNative.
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
            System.GC.SuppressFinalize(this);
        }
    }
}
