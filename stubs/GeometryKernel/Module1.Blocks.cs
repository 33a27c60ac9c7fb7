// Stand-in for the native geometry kernel of the CAD host (see Module1.cs): bounding blocks
// (base point and 2 or 3 edge vectors), axis-aligned extents (min point, max point, valid flag as
// an int at byte 48) and polyline vertex arc data (arc flag as an int at byte 0, then center,
// unit normal, radius and absolute error as doubles from byte 8).
using System;

internal static unsafe partial class Module1
{
	#region bounding blocks
	/// <summary>Corner i of the block with base b and the n edge vectors following it.</summary>
	private static void Corner(double* blk, int dim, int n, int i, double* r)
	{
		for (int k = 0; k < dim; k++)
		{
			r[k] = blk[k];
			for (int e = 0; e < n; e++)
				if ((i >> e & 1) != 0) r[k] += blk[dim * (e + 1) + k];
		}
	}
	/// <summary>Makes the block the axis-aligned box from lo to hi.</summary>
	private static void Box(double* blk, int dim, double* lo, double* hi)
	{
		for (int k = 0; k < dim * (dim + 1); k++) blk[k] = 0;
		for (int k = 0; k < dim; k++) { blk[k] = Math.Min(lo[k], hi[k]); blk[dim * (k + 1) + k] = Math.Abs(hi[k] - lo[k]); }
	}
	private static void Bounds(double* blk, int dim, double* lo, double* hi)
	{
		double* c = stackalloc double[3];
		for (int k = 0; k < dim; k++) { lo[k] = double.MaxValue; hi[k] = double.MinValue; }
		for (int i = 0; i < 1 << dim; i++)
		{
			Corner(blk, dim, dim, i, c);
			for (int k = 0; k < dim; k++) { lo[k] = Math.Min(lo[k], c[k]); hi[k] = Math.Max(hi[k], c[k]); }
		}
	}
	/// <summary>Grows the block to its axis-aligned box extended by p.</summary>
	private static void BlockExtend(double* blk, int dim, double* p)
	{
		double* lo = stackalloc double[3], hi = stackalloc double[3];
		Bounds(blk, dim, lo, hi);
		for (int k = 0; k < dim; k++) { lo[k] = Math.Min(lo[k], p[k]); hi[k] = Math.Max(hi[k], p[k]); }
		Box(blk, dim, lo, hi);
	}
	/// <summary>Moves every face out by d.</summary>
	private static void Swell(double* blk, int dim, double d)
	{
		double* u = stackalloc double[3];
		for (int e = 0; e < dim; e++)
		{
			double* v = blk + dim * (e + 1);
			double l = 0;
			for (int k = 0; k < dim; k++) l += v[k] * v[k];
			l = Math.Sqrt(l);
			for (int k = 0; k < dim; k++) u[k] = l == 0 ? (k == e ? 1 : 0) : v[k] / l;
			for (int k = 0; k < dim; k++) { blk[k] -= d * u[k]; v[k] += 2 * d * u[k]; }
		}
	}
	/// <summary>Separating axis test of two blocks on the given axis.</summary>
	private static bool Separated(double* a, double* b, int dim, double* axis)
	{
		double* c = stackalloc double[3];
		double amin = double.MaxValue, amax = double.MinValue, bmin = double.MaxValue, bmax = double.MinValue;
		for (int i = 0; i < 1 << dim; i++)
		{
			Corner(a, dim, dim, i, c);
			double s = c[0] * axis[0] + c[1] * axis[1] + (dim == 3 ? c[2] * axis[2] : 0);
			amin = Math.Min(amin, s); amax = Math.Max(amax, s);
			Corner(b, dim, dim, i, c);
			s = c[0] * axis[0] + c[1] * axis[1] + (dim == 3 ? c[2] * axis[2] : 0);
			bmin = Math.Min(bmin, s); bmax = Math.Max(bmax, s);
		}
		return amax < bmin || bmax < amin;
	}
	private static bool Disjoint(double* a, double* b, int dim)
	{
		double* axis = stackalloc double[3];
		for (int k = 0; k < dim; k++)
		{
			Set(axis, k == 0 ? 1 : 0, k == 1 ? 1 : 0, k == 2 ? 1 : 0);
			if (Separated(a, b, dim, axis)) return true;
		}
		double** edges = stackalloc double*[6];
		for (int e = 0; e < dim; e++) { edges[e] = a + dim * (e + 1); edges[dim + e] = b + dim * (e + 1); }
		for (int i = 0; i < 2 * dim; i++)
		{
			if (dim == 2) { Set(axis, -edges[i][1], edges[i][0], 0); if (Separated(a, b, dim, axis)) return true; continue; }
			for (int j = i + 1; j < 2 * dim; j++)
			{
				Cross(axis, edges[i], edges[j]);
				if (Len(axis) > 0 && Separated(a, b, dim, axis)) return true;
			}
		}
		return false;
	}
	/// <summary>Whether p lies in the block: its coordinates along each edge are within [0, 1]
	/// (edges of zero length ask for no offset along their own axis).</summary>
	private static bool BlockContains(double* blk, int dim, double* p)
	{
		double* d = stackalloc double[3], m = stackalloc double[9];
		for (int k = 0; k < dim; k++) d[k] = p[k] - blk[k];
		for (int r = 0; r < dim; r++)
			for (int e = 0; e < dim; e++) m[r * dim + e] = blk[dim * (e + 1) + r];
		for (int e = 0; e < dim; e++)
		{
			double ll = 0;
			for (int k = 0; k < dim; k++) ll += m[k * dim + e] * m[k * dim + e];
			if (ll == 0) m[e * dim + e] = 1;
		}
		if (!Invert(m, dim)) return false;
		for (int e = 0; e < dim; e++)
		{
			double t = 0;
			for (int k = 0; k < dim; k++) t += m[e * dim + k] * d[k];
			if (t < -1e-12 || t > 1 + 1e-12) return false;
		}
		return true;
	}
	internal static void AstGeomBoundBlock2d_set(AstGeomBoundBlock2d* b, AstGeomPoint2d* p1, AstGeomPoint2d* p2) { Box((double*)b, 2, (double*)p1, (double*)p2); }
	internal static void AstGeomBoundBlock2d_set(AstGeomBoundBlock2d* b, AstGeomPoint2d* p, AstGeomVector2d* d1, AstGeomVector2d* d2)
	{
		double* x = (double*)b;
		Copy(x, (double*)p, 2); Copy(x + 2, (double*)d1, 2); Copy(x + 4, (double*)d2, 2);
	}
	internal static void AstGeomBoundBlock2d_extend(AstGeomBoundBlock2d* b, AstGeomPoint2d* p) { BlockExtend((double*)b, 2, (double*)p); }
	internal static void AstGeomBoundBlock2d_swell(AstGeomBoundBlock2d* b, double d) { Swell((double*)b, 2, d); }
	internal static bool AstGeomBoundBlock2d_contains(AstGeomBoundBlock2d* b, AstGeomPoint2d* p) { return BlockContains((double*)b, 2, (double*)p); }
	internal static bool AstGeomBoundBlock2d_isDisjoint(AstGeomBoundBlock2d* b, AstGeomBoundBlock2d* o) { return Disjoint((double*)b, (double*)o, 2); }
	internal static void AstGeomBoundBlock2d_assign(AstGeomBoundBlock2d* b, AstGeomBoundBlock2d* s) { Copy((double*)b, (double*)s, 6); }
	internal static void AstGeomBoundBlock3d_set(AstGeomBoundBlock3d* b, AstGeomPoint3d* p1, AstGeomPoint3d* p2) { Box((double*)b, 3, (double*)p1, (double*)p2); }
	internal static void AstGeomBoundBlock3d_set(AstGeomBoundBlock3d* b, AstGeomPoint3d* p, AstGeomVector3d* d1, AstGeomVector3d* d2, AstGeomVector3d* d3)
	{
		double* x = (double*)b;
		Copy(x, (double*)p, 3); Copy(x + 3, (double*)d1, 3); Copy(x + 6, (double*)d2, 3); Copy(x + 9, (double*)d3, 3);
	}
	internal static void AstGeomBoundBlock3d_extend(AstGeomBoundBlock3d* b, AstGeomPoint3d* p) { BlockExtend((double*)b, 3, (double*)p); }
	internal static void AstGeomBoundBlock3d_swell(AstGeomBoundBlock3d* b, double d) { Swell((double*)b, 3, d); }
	internal static bool AstGeomBoundBlock3d_contains(AstGeomBoundBlock3d* b, AstGeomPoint3d* p) { return BlockContains((double*)b, 3, (double*)p); }
	internal static bool AstGeomBoundBlock3d_isDisjoint(AstGeomBoundBlock3d* b, AstGeomBoundBlock3d* o) { return Disjoint((double*)b, (double*)o, 3); }
	internal static void AstGeomBoundBlock3d_assign(AstGeomBoundBlock3d* b, AstGeomBoundBlock3d* s) { Copy((double*)b, (double*)s, 12); }
	#endregion

	#region extents
	private static int* Valid(AstGeomExtents* e) { return (int*)((byte*)e + 48); }
	internal static void AstGeomExtents_assign(AstGeomExtents* e, AstGeomExtents* s) { Copy((double*)e, (double*)s, 6); *Valid(e) = *Valid(s); }
	internal static AstGeomPoint3d* AstGeomExtents_minPoint(AstGeomExtents* e) { return (AstGeomPoint3d*)e; }
	internal static AstGeomPoint3d* AstGeomExtents_maxPoint(AstGeomExtents* e) { return (AstGeomPoint3d*)((double*)e + 3); }
	internal static int AstGeomExtents_isValid(AstGeomExtents* e) { return *Valid(e); }
	internal static void AstGeomExtents_extend(AstGeomExtents* e, double x, double y, double z)
	{
		double* a = (double*)e;
		if (*Valid(e) == 0) { Set(a, x, y, z); Set(a + 3, x, y, z); *Valid(e) = 1; return; }
		Set(a, Math.Min(a[0], x), Math.Min(a[1], y), Math.Min(a[2], z));
		Set(a + 3, Math.Max(a[3], x), Math.Max(a[4], y), Math.Max(a[5], z));
	}
	internal static void AstGeomExtents_extend(AstGeomExtents* e, AstGeomPoint3d* p) { double* a = (double*)p; AstGeomExtents_extend(e, a[0], a[1], a[2]); }
	internal static void AstGeomExtents_extend(AstGeomExtents* e, AstGeomExtents* o)
	{
		if (*Valid(o) == 0) return;
		AstGeomExtents_extend(e, AstGeomExtents_minPoint(o));
		AstGeomExtents_extend(e, AstGeomExtents_maxPoint(o));
	}
	/// <summary>Extends by the segment from start to end, or by the arc that the vertex data gives it:
	/// the end points and the arc's extreme points along each axis within its sweep.</summary>
	internal static void AstGeomExtents_extend(AstGeomExtents* e, AstGeomVertexInfo* vi, AstGeomPoint3d* start, AstGeomPoint3d* end)
	{
		AstGeomExtents_extend(e, start);
		AstGeomExtents_extend(e, end);
		if (AstGeomVertexInfo_type(vi) != 0) return;
		double* c = (double*)AstGeomVertexInfo_center(vi), n = (double*)AstGeomVertexInfo_normal(vi), s = (double*)start, x = (double*)end;
		double* a = stackalloc double[3], b = stackalloc double[3], ax = stackalloc double[3], dir = stackalloc double[3];
		Set(a, s[0] - c[0], s[1] - c[1], s[2] - c[2]);
		Set(b, x[0] - c[0], x[1] - c[1], x[2] - c[2]);
		double sweep = AngleAbout(a, b, n), r = AstGeomVertexInfo_radius(vi);
		if (sweep == 0) sweep = TwoPi;
		for (int k = 0; k < 6; k++)
		{
			Set(ax, k == 0 ? 1 : k == 3 ? -1 : 0, k == 1 ? 1 : k == 4 ? -1 : 0, k == 2 ? 1 : k == 5 ? -1 : 0);
			double d = Dot(ax, n);
			Set(dir, ax[0] - d * n[0], ax[1] - d * n[1], ax[2] - d * n[2]);
			if (!Unit(dir, dir) || AngleAbout(a, dir, n) > sweep) continue;
			AstGeomExtents_extend(e, c[0] + r * dir[0], c[1] + r * dir[1], c[2] + r * dir[2]);
		}
	}
	internal static void AstGeomExtents_inflate(AstGeomExtents* e, double v)
	{
		double* a = (double*)e;
		for (int k = 0; k < 3; k++) { a[k] -= v; a[k + 3] += v; }
	}
	internal static void AstGeomExtents_set(AstGeomExtents* e, double x0, double y0, double z0, double x1, double y1, double z1)
	{
		double* a = (double*)e;
		Set(a, x0, y0, z0); Set(a + 3, x1, y1, z1);
		*Valid(e) = 1;
	}
	internal static void AstGeomExtents_set(AstGeomExtents* e, AstGeomPoint3d* p1, AstGeomPoint3d* p2)
	{
		*Valid(e) = 0;
		AstGeomExtents_extend(e, p1);
		AstGeomExtents_extend(e, p2);
	}
	internal static void AstGeomExtents_set(AstGeomExtents* e, AstGeomPoint3d* p, AstGeomVector3d* d1, AstGeomVector3d* d2, AstGeomVector3d* d3)
	{
		double* blk = stackalloc double[12], c = stackalloc double[3];
		AstGeomBoundBlock3d_set((AstGeomBoundBlock3d*)blk, p, d1, d2, d3);
		*Valid(e) = 0;
		for (int i = 0; i < 8; i++) { Corner(blk, 3, 3, i, c); AstGeomExtents_extend(e, (AstGeomPoint3d*)c); }
	}
	internal static int AstGeomExtents_contains(AstGeomExtents* e, AstGeomPoint3d* pt)
	{
		double* a = (double*)e, p = (double*)pt;
		if (*Valid(e) == 0) return 0;
		for (int k = 0; k < 3; k++) if (p[k] < a[k] || p[k] > a[k + 3]) return 0;
		return 1;
	}
	internal static int AstGeomExtents_isDisjoint(AstGeomExtents* e, AstGeomExtents* o)
	{
		double* a = (double*)e, b = (double*)o;
		if (*Valid(e) == 0 || *Valid(o) == 0) return 1;
		for (int k = 0; k < 3; k++) if (a[k + 3] < b[k] || b[k + 3] < a[k]) return 1;
		return 0;
	}
	internal static int AstGeomExtents_isInsideOrIntersecting(AstGeomExtents* e, AstGeomExtents* o) { return AstGeomExtents_isDisjoint(e, o) == 0 ? 1 : 0; }
	internal static void AstGeomExtents_transformBy(AstGeomExtents* e, AstGeomMatrix3d* m)
	{
		if (*Valid(e) == 0) return;
		double* a = (double*)e, blk = stackalloc double[12], c = stackalloc double[3];
		Box(blk, 3, a, a + 3);
		*Valid(e) = 0;
		for (int i = 0; i < 8; i++)
		{
			Corner(blk, 3, 3, i, c);
			XformPoint((double*)m, c);
			AstGeomExtents_extend(e, (AstGeomPoint3d*)c);
		}
	}
	#endregion

	#region polyline vertex arc data
	internal static void AstGeomVertexInfo_assign(AstGeomVertexInfo* v, AstGeomVertexInfo* s) { CopyBytes(v, s, 72); }
	/// <summary>-1 (no processing) or 0 (arc).</summary>
	internal static int AstGeomVertexInfo_type(AstGeomVertexInfo* v) { return *(int*)v - 1; }
	internal static AstGeomPoint3d* AstGeomVertexInfo_center(AstGeomVertexInfo* v) { return (AstGeomPoint3d*)((double*)v + 1); }
	internal static void AstGeomVertexInfo_setCenter(AstGeomVertexInfo* v, AstGeomPoint3d* c) { Copy((double*)v + 1, (double*)c, 3); }
	internal static AstGeomVector3d* AstGeomVertexInfo_normal(AstGeomVertexInfo* v) { return (AstGeomVector3d*)((double*)v + 4); }
	internal static double AstGeomVertexInfo_radius(AstGeomVertexInfo* v) { return ((double*)v)[7]; }
	internal static void AstGeomVertexInfo_setRadius(AstGeomVertexInfo* v, double r) { ((double*)v)[7] = r; }
	internal static double AstGeomVertexInfo_absError(AstGeomVertexInfo* v) { return ((double*)v)[8]; }
	internal static void AstGeomVertexInfo_setAbsError(AstGeomVertexInfo* v, double e) { ((double*)v)[8] = e; }
	internal static void AstGeomVertexInfo_set(AstGeomVertexInfo* v, AstGeomPoint3d* c, AstGeomVector3d* n, double r, double err, int type)
	{
		double* a = (double*)v;
		*(int*)v = type + 1;
		Copy(a + 1, (double*)c, 3);
		Unit(a + 4, (double*)n);
		a[7] = r; a[8] = err;
	}
	internal static void AstGeomVertexInfo_reverseNormal(AstGeomVertexInfo* v) { AstGeomVector3d_negate(AstGeomVertexInfo_normal(v)); }
	internal static int AstGeomVertexInfo_transformBy(AstGeomVertexInfo* v, AstGeomMatrix3d* m)
	{
		double* a = (double*)v, r = stackalloc double[3];
		if (AstGeomVertexInfo_type(v) != 0) return 0;
		XformPoint((double*)m, a + 1);
		Perp(r, a + 4);
		XformVector((double*)m, r);
		double s = Len(r);
		XformVector((double*)m, a + 4);
		Unit(a + 4, a + 4);
		if (Det((double*)m, 4) < 0) AstGeomVector3d_negate(AstGeomVertexInfo_normal(v));
		a[7] *= s;
		return 0;
	}
	/// <summary>Projects the arc along direction onto the plane: the center moves, the normal
	/// becomes the plane's (the arc stays a circle only for a direction along its normal).</summary>
	internal static int AstGeomVertexInfo_project(AstGeomVertexInfo* v, AstGeomPlane* pl, AstGeomVector3d* dir)
	{
		if (AstGeomVertexInfo_type(v) != 0) return 0;
		double* a = (double*)v, n = stackalloc double[3];
		if (!ProjectAlong(pl, a + 1, (double*)dir)) return 1;
		bool flip = Dot(a + 4, (double*)pl) < 0;
		Unit(a + 4, (double*)pl);
		if (flip) AstGeomVector3d_negate(AstGeomVertexInfo_normal(v));
		return 0;
	}
	/// <summary>Moves p along dir onto the plane; false when dir runs parallel to it.</summary>
	internal static bool ProjectAlong(AstGeomPlane* pl, double* p, double* dir)
	{
		double* a = (double*)pl;
		double den = Dot(a, dir);
		if (Math.Abs(den) < 1e-15) return false;
		double t = -(Dot(a, p) + a[3]) / den;
		Set(p, p[0] + t * dir[0], p[1] + t * dir[1], p[2] + t * dir[2]);
		return true;
	}
	#endregion
}
