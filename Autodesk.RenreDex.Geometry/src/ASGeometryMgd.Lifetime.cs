/*
 * Gives the managed geometry wrappers their native memory. Parameterless constructors request a
 * block of fixed byte size, with @new for plain values or construct plus an EntityType value for
 * curves, and the pointer-taking constructors chain to them and then assign the native source into
 * that block. Where a class's constructor is shown, its release calls delete or destruct on the
 * same name, XG or Module1, that the constructor's @new or construct is called on. Tol keeps one
 * shared instance built from Module1's default point and vector tolerances. GeInteropServices goes
 * the other way, turning a native curve, point array or vertex array into managed objects.
 */
using System;

namespace Autodesk.RenreDex.Geometry
{
    // Constructors, native release and the few members that the other halves of these partial
    // classes call but no file defined. Each constructor builds its native object through the
    // kernel; each release frees it once and clears the pointer.

    public partial class Point3d
    {
        /// <summary>
        /// Returns a new instance on every call, like Point2d.kOrigin.
        /// </summary>
        public static Point3d kOrigin { get { return new Point3d(0.0, 0.0, 0.0); } }

        /// <summary>
        /// Releases through Module1; setting m_pNative to null afterwards leaves null rather than a
        /// freed address in the field.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            Module1.delete(m_pNative);
            m_pNative = null;
        }
    }

    public partial class Point2d
    {
        public unsafe Point2d()
        {
            m_pNative = (AstGeomPoint2d*)XG.@new(24uL);
        }

        /// <summary>
        /// The : this() chain allocates the 24-byte block first, so assign writes pt's value into
        /// memory owned by this wrapper and the caller keeps pt.
        /// </summary>
        public unsafe Point2d(AstGeomPoint2d* pt) : this()
        {
            XG.AstGeomPoint2d_assign(m_pNative, pt);
        }

        private unsafe void ReleaseNative()
        {
            XG.delete(m_pNative);
            m_pNative = null;
        }
    }

    public partial class Vector2d
    {
        public unsafe Vector2d()
        {
            m_pNative = (AstGeomVector2d*)XG.@new(24uL);
        }

        /// <summary>
        /// The block exists through this() before x and y are set into it.
        /// </summary>
        public unsafe Vector2d(Double x, Double y) : this()
        {
            XG.AstGeomVector2d_set(m_pNative, x, y);
        }

        public unsafe Vector2d(AstGeomVector2d* vec) : this()
        {
            XG.AstGeomVector2d_assign(m_pNative, vec);
        }

        /// <summary>
        /// Returns a new unit vector; this vector stays as it is.
        /// </summary>
        public unsafe Vector2d GetNormal(Tol tol)
        {
            // The pointer constructor allocates a fresh block and assigns this vector into it, so
            // Normalize works on that copy and not on m_pNative.
            return new Vector2d(m_pNative).Normalize(tol);
        }

        private unsafe void ReleaseNative()
        {
            XG.delete(m_pNative);
            m_pNative = null;
        }
    }

    public partial class Vector3d
    {
        public unsafe Vector3d()
        {
            m_pNative = (AstGeomVector3d*)Module1.@new(32uL);
        }

        public unsafe Vector3d(AstGeomVector3d* vec) : this()
        {
            Module1.AstGeomVector3d_assign(m_pNative, vec);
        }

        /// <summary>
        /// Returns a new unit vector; this vector stays as it is.
        /// </summary>
        public unsafe Vector3d GetNormal(Tol tol)
        {
            // Same copy-then-normalize path as Vector2d.GetNormal, with the block requested from
            // Module1.
            return new Vector3d(m_pNative).Normalize(tol);
        }

        private unsafe void ReleaseNative()
        {
            Module1.delete(m_pNative);
            m_pNative = null;
        }
    }

    public partial class Tol
    {
        /// <summary>
        /// Shared tolerance of every overload that takes none.
        /// </summary>
        public static Tol globalTol { get; } = new Tol();

        /// <summary>
        /// globalTol is built by this constructor once, when the class is initialized, so it starts
        /// with Module1's default point and vector tolerances, and a change to its values is seen
        /// by every caller that reads globalTol.
        /// </summary>
        public Tol() : this(Module1.DefaultEqualPoint, Module1.DefaultEqualVector) { }

        public unsafe Tol(double equalPoint, double equalVector)
        {
            m_pNative = (AstGeomTol*)Module1.@new(16uL);
            EqualPoint = equalPoint;
            EqualVector = equalVector;
        }

        private unsafe void ReleaseNative()
        {
            Module1.delete(m_pNative);
            m_pNative = null;
        }
    }

    public partial class Plane
    {
        /// <summary>
        /// The XY plane through the origin.
        /// </summary>
        public unsafe Plane()
        {
            m_pNative = (AstGeomPlane*)XG.@new(128uL);
            // Set runs on the block allocated on the line before, so the new plane is never left
            // without values.
            Set(0.0, 0.0, 1.0, 0.0);
        }

        private unsafe void ReleaseNative()
        {
            XG.delete(m_pNative);
            m_pNative = null;
        }
    }

    public partial class Matrix2d
    {
        private unsafe void ReleaseNative()
        {
            Module1.delete(m_pNative);
            m_pNative = null;
        }
    }

    public partial class Matrix3d
    {
        private unsafe void ReleaseNative()
        {
            Module1.delete(m_pNative);
            m_pNative = null;
        }
    }

    public partial class BoundBlock2d
    {
        public unsafe BoundBlock2d()
        {
            m_pNative = (AstGeomBoundBlock2d*)Module1.@new(80uL);
        }

        private unsafe void ReleaseNative()
        {
            Module1.delete(m_pNative);
            m_pNative = null;
        }
    }

    public partial class BoundBlock3d
    {
        public unsafe BoundBlock3d()
        {
            m_pNative = (AstGeomBoundBlock3d*)Module1.@new(128uL);
        }

        private unsafe void ReleaseNative()
        {
            Module1.delete(m_pNative);
            m_pNative = null;
        }
    }

    public partial class Extents
    {
        /// <summary>
        /// Empty (not valid) until the first Extend or Set.
        /// </summary>
        public unsafe Extents()
        {
            m_pNative = (AstGeomExtents*)Module1.@new(64uL);
        }

        private unsafe void ReleaseNative()
        {
            Module1.delete(m_pNative);
            m_pNative = null;
        }
    }

    public partial class VertexInfo
    {
        /// <summary>
        /// A straight vertex (kNoProcessings) until Set makes it an arc.
        /// </summary>
        public unsafe VertexInfo()
        {
            m_pNative = (AstGeomVertexInfo*)Module1.@new(72uL);
        }

        private unsafe void ReleaseNative()
        {
            Module1.delete(m_pNative);
            m_pNative = null;
        }
    }

    public partial class Polyline3d
    {
        public unsafe Polyline3d()
        {
            m_pNative = (AstGeomPolyline3d*)Module1.@new(144uL);
        }

        private unsafe void ReleaseNative()
        {
            // This is the one class here freed with destruct instead of delete, and the null check
            // makes a second release do nothing.
            if (m_pNative != null)
                Module1.destruct(m_pNative);
            m_pNative = null;
        }
    }

    public partial class Line2d
    {
        /// <summary>
        /// Each curve constructor hands construct both its byte size and its EntityType value cast
        /// to int; the 2d and 3d forms of a kind use different sizes, e.g. Line2d 64 and Line3d 72,
        /// CircArc2d 80 and CircArc3d 120.
        /// </summary>
        public unsafe Line2d() { m_pNative = (AstGeomCurve2d*)XG.construct(64uL, (int)EntityType.Line); }

        private unsafe void ReleaseNative() { XG.delete(m_pNative); m_pNative = null; }
    }

    public partial class LineSeg2d
    {
        public unsafe LineSeg2d() { m_pNative = (AstGeomCurve2d*)Module1.construct(88uL, (int)EntityType.LineSeg); }

        private unsafe void ReleaseNative() { Module1.delete(m_pNative); m_pNative = null; }
    }

    public partial class Ray2d
    {
        public unsafe Ray2d() { m_pNative = (AstGeomCurve2d*)Module1.construct(64uL, (int)EntityType.Ray); }

        private unsafe void ReleaseNative() { Module1.delete(m_pNative); m_pNative = null; }
    }

    public partial class CircArc2d
    {
        public unsafe CircArc2d() { m_pNative = (AstGeomCurve2d*)XG.construct(80uL, (int)EntityType.CircArc); }

        private unsafe void ReleaseNative() { XG.delete(m_pNative); m_pNative = null; }
    }

    public partial class EllipArc2d
    {
        public unsafe EllipArc2d() { m_pNative = (AstGeomCurve2d*)Module1.construct(112uL, (int)EntityType.EllipArc); }

        private unsafe void ReleaseNative() { Module1.delete(m_pNative); m_pNative = null; }
    }

    public partial class CompositeCurve2d
    {
        public unsafe CompositeCurve2d() { m_pNative = (AstGeomCurve2d*)XG.construct(72uL, (int)EntityType.CompCurve); }

        private unsafe void ReleaseNative() { XG.delete(m_pNative); m_pNative = null; }
    }

    public partial class Line3d
    {
        public unsafe Line3d() { m_pNative = (AstGeomCurve3d*)XG.construct(72uL, (int)EntityType.Line); }

        private unsafe void ReleaseNative() { XG.delete(m_pNative); m_pNative = null; }
    }

    public partial class LineSeg3d
    {
        public unsafe LineSeg3d() { m_pNative = (AstGeomCurve3d*)Module1.construct(96uL, (int)EntityType.LineSeg); }

        private unsafe void ReleaseNative() { Module1.delete(m_pNative); m_pNative = null; }
    }

    public partial class Ray3d
    {
        public unsafe Ray3d() { m_pNative = (AstGeomCurve3d*)Module1.construct(72uL, (int)EntityType.Ray); }

        private unsafe void ReleaseNative() { Module1.delete(m_pNative); m_pNative = null; }
    }

    public partial class CircArc3d
    {
        public unsafe CircArc3d() { m_pNative = (AstGeomCurve3d*)XG.construct(120uL, (int)EntityType.CircArc); }

        private unsafe void ReleaseNative() { XG.delete(m_pNative); m_pNative = null; }
    }

    public partial class EllipArc3d
    {
        public unsafe EllipArc3d() { m_pNative = (AstGeomCurve3d*)XG.construct(160uL, (int)EntityType.EllipArc); }

        private unsafe void ReleaseNative() { XG.delete(m_pNative); m_pNative = null; }
    }

    public partial class CompositeCurve3d
    {
        public unsafe CompositeCurve3d() { m_pNative = (AstGeomCurve3d*)Module1.construct(80uL, (int)EntityType.CompCurve); }

        private unsafe void ReleaseNative() { Module1.delete(m_pNative); m_pNative = null; }
    }

    public abstract partial class Curve2d
    {
        public unsafe double DistanceTo(Curve2d crvTo, Tol tol)
        {
            // Both curves and the tolerance go to the kernel as native pointers; crvTo's m_pNative
            // can be read directly because the code belongs to Curve2d itself.
            return Module1.distanceTo(m_pNative, crvTo.m_pNative, tol.Native);
        }

        public unsafe double DistanceTo(Point2d ptTo, Tol tol)
        {
            return Module1.distanceTo(m_pNative, ptTo.Native, tol.Native);
        }

        /// <summary>
        /// Returns the point of this curve nearest to crvTo; the nearest point of crvTo comes back
        /// in ptOnOtherCrv.
        /// </summary>
        public unsafe Point2d GetClosestPointTo(Curve2d crvTo, out Point2d ptOnOtherCrv, Tol tol)
        {
            // ptOnOtherCrv gets its block before the call, because its Native pointer is passed
            // for the kernel to fill.
            ptOnOtherCrv = new Point2d();
            // The point the kernel returns goes through Point2d(AstGeomPoint2d*), which allocates
            // a new block and assigns it there.
            return new Point2d(Module1.closestPointTo(m_pNative, crvTo.m_pNative, ptOnOtherCrv.Native, tol.Native));
        }

        public unsafe double GetParamOf(Point2d ptOf, Tol tol)
        {
            return Module1.paramOf(m_pNative, ptOf.Native, tol.Native);
        }
    }

    public sealed partial class GeInteropServices
    {
        /// <summary>
        /// Wraps a new native curve in the managed class of its kind; the native curve is freed.
        /// </summary>
        public static unsafe Curve3d MgdCurve(AstGeomCurve3d* curve)
        {
            // A null native curve yields null, not an empty wrapper.
            if (curve == null)
                return null;
            Curve3d result;
            // The kind from curveKind is cast to Curve3d.EntityType, the same values the 3d curve
            // constructors pass to construct, and picks the managed class; e.g. EntityType.Ray
            // yields a Ray3d.
            switch ((Curve3d.EntityType)Module1.curveKind(curve))
            {
                case Curve3d.EntityType.Line: result = new Line3d { Native = (AstGeomLine3d*)curve }; break;
                case Curve3d.EntityType.LineSeg: result = new LineSeg3d { Native = (AstGeomLineSeg3d*)curve }; break;
                case Curve3d.EntityType.CircArc: result = new CircArc3d { Native = (AstGeomCircArc3d*)curve }; break;
                case Curve3d.EntityType.EllipArc: result = new EllipArc3d { Native = (AstGeomEllipArc3d*)curve }; break;
                case Curve3d.EntityType.Ray: result = new Ray3d { Native = (AstGeomRay3d*)curve }; break;
                // Any kind not named above, CompCurve included, becomes a CompositeCurve3d.
                default: result = new CompositeCurve3d { Native = (AstGeomCompositeCurve3d*)curve }; break;
            }
            // The delete comes after the switch, once the chosen wrapper's Native has been set
            // from curve; the caller's curve pointer is freed from here on.
            Module1.delete(curve);
            return result;
        }

        /// <summary>
        /// Copies the points of a native point array.
        /// </summary>
        public static unsafe Point3d[] MgdPointArray(void* astPoints)
        {
            // ArrayCount sizes the result, so an empty native array gives an empty managed array.
            Point3d[] points = new Point3d[Module1.ArrayCount(astPoints)];
            // Entry i is read at ArrayData + 24 * i, e.g. i = 2 at offset 48, and ArrayData is
            // called again on each pass.
            for (int i = 0; i < points.Length; i++)
                points[i] = new Point3d((AstGeomPoint3d*)(Module1.ArrayData(astPoints) + 24 * i));
            return points;
        }

        /// <summary>
        /// Copies the entries of a native vertex data array.
        /// </summary>
        public static unsafe VertexInfo[] MgdVertexArray(void* astVertices)
        {
            VertexInfo[] infos = new VertexInfo[Module1.ArrayCount(astVertices)];
            // Entries are 72 apart, the same size the VertexInfo constructor requests; the object
            // initializer runs that constructor first and only then sets Native to entry i.
            for (int i = 0; i < infos.Length; i++)
                infos[i] = new VertexInfo { Native = (AstGeomVertexInfo*)(Module1.ArrayData(astVertices) + 72 * i) };
            return infos;
        }
    }
}
