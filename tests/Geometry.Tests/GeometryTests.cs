/*
 * Tests for the geometry kernel types: points, vectors, matrices, planes, lines, arcs, polylines,
 * extents and bound blocks. Each test compares results with values worked out by hand. The helpers
 * V and P build their values inline because Set returns the object it filled.
 */
using System;
using Autodesk.RenreDex.Geometry;
using Xunit;

// The kernels, like the host's, hand results back in shared buffers: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Geometry.Tests
{
    public class GeometryTests
    {
        private static Vector3d V(double x, double y, double z) { return new Vector3d().Set(x, y, z); }
        private static Point2d P(double x, double y) { return new Point2d().Set(x, y); }

        [Fact]
        public void PointsAndVectors()
        {
            Point3d a = new Point3d(1, 2, 2), b = new Point3d(4, 6, 2);
            // nearlyX is off from x by 1e-7 in y, which fails the default tolerance but passes a
            // tolerance of 1e-6.
            Vector3d v = V(3, 4, 0), x = V(1, 0, 0), y = V(0, 2, 0), nearlyX = V(1, 1e-7, 0);
            Assert.Equal(5.0, a.DistanceTo(b), 12);
            // (1,2,2)·(3,4,0) = 3 + 8 = 11.
            Assert.Equal(11.0, a.DotProduct(v), 12);
            Assert.True(new Point3d(a).Add(v) == b);
            Assert.Equal(1.0, v.GetNormal().GetLength(), 12);
            Assert.Equal(5.0, v.GetLength(), 12);
            Assert.Equal(Math.PI / 2, x.GetAngleTo(y), 12);
            // Measured about +z from y to x, the angle goes three quarters of the way round,
            // giving 3π/2.
            Assert.Equal(3 * Math.PI / 2, y.GetAngleTo(x, V(0, 0, 1)), 12);
            Assert.False(x.IsParallelTo(nearlyX));
            Assert.True(x.IsParallelTo(nearlyX, new Tol(1e-6, 1e-6)));
            Assert.False(x.IsCodirectionalTo(V(-2, 0, 0)));
            Assert.True(x.IsPerpendicularTo(y));
            // The dot product of y and nearlyX is 2e-7, which is not zero under the default
            // tolerance.
            Assert.False(y.IsPerpendicularTo(nearlyX));
        }

        [Fact]
        public void Matrices()
        {
            Matrix3d rotation = new Matrix3d().SetToRotation(Math.PI / 2, V(0, 0, 1));
            Matrix3d move = new Matrix3d().SetToTranslation(V(1, 2, 3));
            // Each PreMultBy applies its matrix after those already held, so (1,0,0) is rotated to
            // (0,1,0), moved to (1,3,3) and scaled to (2,6,6); the determinant is 1 × 1 × 8 = 8.
            Matrix3d all = new Matrix3d(rotation).PreMultBy(move).PreMultBy(new Matrix3d().SetToScaling(2.0));
            Assert.True(new Point3d(1, 0, 0).TransformBy(all).IsEqualTo(new Point3d(2, 6, 6)));
            Assert.Equal(8.0, all.GetDet(), 9);
            Assert.True(new Point3d(2, 6, 6).TransformBy(new Matrix3d(all).Invert()).IsEqualTo(new Point3d(1, 0, 0)));
            Assert.True(new Matrix3d(all).PostMultBy(new Matrix3d(all).Invert()).IsEqualTo(new Matrix3d(), new Tol(1e-9, 1e-9)));
            Plane x1 = new Plane().Set(new Point3d(1, 0, 0), V(1, 0, 0));
            // Mirroring in the plane x = 1 takes x = 3 to x = -1.
            Assert.True(new Point3d(3, 1, 0).TransformBy(new Matrix3d().SetToMirroring(x1)).IsEqualTo(new Point3d(-1, 1, 0)));
            // Axes at right angles, scaled 2 and 3: scaled orthogonal, not uniformly.
            Matrix2d stretch = new Matrix2d().SetCoordSystem(P(0, 0), new Vector2d(2, 0), new Vector2d(0, 3));
            Assert.Equal((true, false), (stretch.IsScaledOrtho(), stretch.IsUniScaledOrtho()));
        }

        [Fact]
        public void PlanesAndLines()
        {
            Plane xy = new Plane().Set(new Point3d(1, 0, 0), new Point3d(0, 0, 0), new Point3d(0, 1, 0));
            // A point at z = -2 lies at signed distance -2, so the normal built from the three
            // points faces +z.
            Assert.Equal(-2.0, xy.GetSignedDistanceTo(new Point3d(5, 5, -2)), 12);
            // The coefficients give 2z - 10 = 0, the plane z = 5, which is 4 from (1,1,1) and has
            // its origin at (0,0,5).
            Plane z5 = new Plane().Set(0, 0, 2, -10);
            Assert.Equal(4.0, z5.DistanceTo(new Point3d(1, 1, 1)), 12);
            Assert.True(z5.Origin.IsEqualTo(new Point3d(0, 0, 5)));
            Line3d line = new Line3d().Set(new Point3d(1, 1, 0), new Point3d(3, 1, 0));
            Assert.True(line.PointOnLine.IsEqualTo(new Point3d(1, 1, 0)));
            // The direction from (1,1,0) to (3,1,0) comes back as unit length (1,0,0).
            Assert.True(line.Direction.IsEqualTo(V(1, 0, 0)));
            Assert.True(xy.IsOn(line, Tol.globalTol));
            Assert.False(z5.IsOn(line, Tol.globalTol));
        }

        [Fact]
        public void ArcsAndPolylines()
        {
            // All three points lie 5 from (2,3); going from (7,3) through (2,8) to (-3,3) covers a
            // counterclockwise half circle of π, and the reverse order is clockwise.
            CircArc2d arc = new CircArc2d().Set(P(7, 3), P(2, 8), P(-3, 3));
            Assert.True(arc.Center.IsEqualTo(P(2, 3)));
            Assert.Equal(5.0, arc.Radius, 12);
            Assert.Equal(Math.PI, arc.IncludedAngle, 12);
            Assert.False(arc.IsClockWise);
            Assert.True(new CircArc2d().Set(P(-3, 3), P(2, 8), P(7, 3)).IsClockWise);

            // A 10 x 10 square whose right side bulges out in a half circle.
            Polyline3d poly = new Polyline3d();
            VertexInfo bulge = new VertexInfo().Set(new Point3d(10, 5, 0), V(0, 0, 1), 5.0, 0.0);
            poly.Append(new Point3d(0, 0, 0), VertexInfo.kNone, false);
            poly.Append(new Point3d(10, 0, 0), bulge, false);
            poly.Append(new Point3d(10, 10, 0), VertexInfo.kNone, false);
            poly.Append(new Point3d(0, 10, 0), VertexInfo.kNone, false);
            poly.IsClosed = true;
            // Called after the vertices and the closing flag are set, and before Length, Area and
            // Validity are read.
            poly.Reinitialize();
            // Three straight sides of 10 plus a half circle of radius 5 (length 5π) give 30 + 5π;
            // the area is the square of 100 plus half a disc, 25π/2 = 12.5π.
            Assert.Equal(30 + 5 * Math.PI, poly.Length, 9);
            Assert.Equal(100 + 12.5 * Math.PI, poly.Area, 9);
            Assert.Equal(Polyline3d.eValidity.Ok, poly.Validity);
            // Segment 1 starts at the vertex that carries the bulge, so it comes back as an arc of
            // radius 5.
            Assert.Equal(5.0, Assert.IsType<CircArc3d>(poly.GetCurveAt(1)).Radius, 12);
        }

        [Fact]
        public void ExtentsAndBoundBlocks()
        {
            Extents ext = new Extents();
            // A new Extents reports 0 from IsValid, and Contains reports containment as 1 or 0.
            Assert.Equal(0, ext.IsValid);
            ext.Extend(new Point3d(1, 2, 3));
            ext.Extend(-1, 5, 0);
            // The minimum of (1,2,3) and (-1,5,0) taken per axis is (-1,2,0), and the maximum is
            // (1,5,3); (0,6,1) lies outside because 6 > 5.
            Assert.True(ext.MinPoint.IsEqualTo(new Point3d(-1, 2, 0)));
            Assert.Equal(1, ext.Contains(new Point3d(0, 3, 1)));
            Assert.Equal(0, ext.Contains(new Point3d(0, 6, 1)));

            BoundBlock3d block = new BoundBlock3d().Set(new Point3d(0, 0, 0), new Point3d(2, 2, 2));
            Assert.True(block.Contains(new Point3d(1, 1, 1)));
            Assert.False(block.Contains(new Point3d(3, 1, 1)));
            // Extend returns the block, so the grown block can be tested in the same expression.
            Assert.True(block.Extend(new Point3d(3, 1, 1)).Contains(new Point3d(3, 1, 1)));
        }
    }
}
