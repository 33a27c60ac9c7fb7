/*
 * Abstract base for 2D curve wrappers around a native curve pointer, with extension kinds and
 * entity kinds named as enums. The shown overloads that take no tolerance read the shared
 * Tol.globalTol and pass it to same-named overloads that accept a Tol. Changing the global
 * tolerance therefore changes their results.
 */
using System;

namespace Autodesk.RenreDex.Geometry
{
    public abstract partial class Curve2d : IDisposable
    {
        protected unsafe AstGeomCurve2d* m_pNative;

        protected Curve2d() { }

        public enum ExtType { Fillet = 0, Chamfer = 1, Extend = 2 };

        public enum EntityType { Line = 0, LineSeg = 1, CircArc = 2, EllipArc = 3, Ray = 4, CompCurve = 5, Unknown = 6 };

        private unsafe void ReleaseNative() { }

        public double DistanceTo(Curve2d crvTo)
        {
            double result = DistanceTo(crvTo, Tol.globalTol);
            return result;
        }

        public double DistanceTo(Point2d ptTo)
        {
            double result = DistanceTo(ptTo, Tol.globalTol);
            return result;
        }

        /// <summary>
        /// ptOnOtherCrv is filled by the Tol overload this call delegates to, so it is assigned
        /// whenever that overload returns normally.
        /// </summary>
        public Point2d GetClosestPointTo(Curve2d crvTo, out Point2d ptOnOtherCrv)
        {
            Tol tol = Tol.globalTol;
            Point2d result = GetClosestPointTo(crvTo, out ptOnOtherCrv, tol);
            return result;
        }

        public double GetParamOf(Point2d ptOf)
        {
            double result = GetParamOf(ptOf, Tol.globalTol);
            return result;
        }

        /// <summary>
        /// As in the other wrappers, the setter leaves m_pNative in place and passes the current
        /// and new pointers to the native assign call.
        /// </summary>
        public unsafe AstGeomCurve2d* Native { get { return m_pNative; } set { Module1.AstGeomCurve2d_assign(m_pNative, value); } }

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
