// Stand-in for the native geometry kernel of the CAD host (see Module1.cs): 3D polylines whose
// segments are straight or arcs. Block layout: native point array of the vertices (bytes 0-31, as
// GeInteropServices reads it), array of vertex arc data (bytes 32-63; entry i belongs to the
// segment from vertex i to the next), closed flag (int, 64), validity (int, 68), normal (72-95),
// normal-set flag (int, 96).
using System;

internal static unsafe partial class Module1
{
	private static int PCount(AstGeomPolyline3d* p) { return *(int*)p; }
	private static double* PVert(AstGeomPolyline3d* p, int i) { return (double*)(ArrayData(p) + 24 * i); }
	private static AstGeomVertexInfo* PInfo(AstGeomPolyline3d* p, int i) { return (AstGeomVertexInfo*)(ArrayData((byte*)p + 32) + 72 * i); }
	private static int* PInt(AstGeomPolyline3d* p, int at) { return (int*)((byte*)p + at); }
	private static double* PNormal(AstGeomPolyline3d* p) { return (double*)((byte*)p + 72); }
	private static int PSegments(AstGeomPolyline3d* p) { int n = PCount(p); return n < 2 ? 0 : *PInt(p, 64) != 0 ? n : n - 1; }
	private static bool IsArc(AstGeomPolyline3d* p, int seg) { return AstGeomVertexInfo_type(PInfo(p, seg)) == 0; }

	/// <summary>Frees the arrays and the block.</summary>
	internal static void destruct(AstGeomPolyline3d* p)
	{
		delete(ArrayData(p));
		delete(ArrayData((byte*)p + 32));
		delete(p);
	}
	internal static int AstGeomPolyline3d_vertexCount(AstGeomPolyline3d* p) { return PCount(p); }
	internal static void* AstGeomPolyline3d_vertices(AstGeomPolyline3d* p) { return p; }
	internal static void* AstGeomPolyline3d_vertexInfo(AstGeomPolyline3d* p) { return (byte*)p + 32; }
	internal static bool AstGeomPolyline3d_isClosed(AstGeomPolyline3d* p) { return *PInt(p, 64) != 0; }
	internal static void AstGeomPolyline3d_setClosed(AstGeomPolyline3d* p, bool closed) { *PInt(p, 64) = closed ? 1 : 0; }
	internal static int AstGeomPolyline3d_validity(AstGeomPolyline3d* p) { return *PInt(p, 68) != 0 ? *PInt(p, 68) : ComputeValidity(p); }
	internal static void AstGeomPolyline3d_setValidity(AstGeomPolyline3d* p, AstGeomPolyline3d.eValidity v) { *PInt(p, 68) = (int)v; }
	internal static bool AstGeomPolyline3d_isValid(AstGeomPolyline3d* p) { return (AstGeomPolyline3d_validity(p) & (int)AstGeomPolyline3d.eValidity.Valid) != 0; }
	internal static void AstGeomPolyline3d_setNormal(AstGeomPolyline3d* p, AstGeomVector3d* n) { Unit(PNormal(p), (double*)n); *PInt(p, 96) = 1; }
	internal static AstGeomVector3d* AstGeomPolyline3d_normal(AstGeomPolyline3d* p)
	{
		if (*PInt(p, 96) != 0) return (AstGeomVector3d*)PNormal(p);
		double* r = Result(0, 0, 0);
		ComputeNormal(p, r);
		return (AstGeomVector3d*)r;
	}
	internal static void AstGeomPolyline3d_reinitializeNormal(AstGeomPolyline3d* p) { ComputeNormal(p, PNormal(p)); *PInt(p, 96) = 1; }
	internal static void AstGeomPolyline3d_reinitializeValidity(AstGeomPolyline3d* p) { *PInt(p, 68) = ComputeValidity(p); }

	internal static void AstGeomPolyline3d_reset(AstGeomPolyline3d* p)
	{
		*(int*)p = 0;
		*(int*)((byte*)p + 32) = 0;
		*PInt(p, 64) = *PInt(p, 68) = *PInt(p, 96) = 0;
	}
	internal static int AstGeomPolyline3d_append(AstGeomPolyline3d* p, AstGeomPoint3d* v, AstGeomVertexInfo* vi, bool reinit)
	{
		int n = PCount(p);
		double* none = stackalloc double[9];
		for (int i = 0; i < 9; i++) none[i] = 0;
		ArrayPut(p, n, (double*)v, 24);
		ArrayPut((byte*)p + 32, n, vi == null ? none : (double*)vi, 72);
		if (reinit) AstGeomPolyline3d_reinitialize(p, 1, 0L);
		return 0;
	}
	internal static void AstGeomPolyline3d_createFrom(AstGeomPolyline3d* p, AstGeomPoint3d* a, AstGeomPoint3d* b, AstGeomVertexInfo* vi, long reserved)
	{
		AstGeomPolyline3d_reset(p);
		AstGeomPolyline3d_append(p, a, vi, false);
		AstGeomPolyline3d_append(p, b, null, true);
	}
	internal static void AstGeomPolyline3d_removeLast(AstGeomPolyline3d* p, bool reinit)
	{
		if (PCount(p) == 0) return;
		(*(int*)p)--;
		(*(int*)((byte*)p + 32))--;
		if (reinit) AstGeomPolyline3d_reinitialize(p, 1, 0L);
	}
	internal static int AstGeomPolyline3d_setVertexAt(AstGeomPolyline3d* p, int i, AstGeomPoint3d* v)
	{
		if (i < 0 || i >= PCount(p)) return 1;
		Copy(PVert(p, i), (double*)v, 3);
		return 0;
	}
	internal static int AstGeomPolyline3d_setVertexInfoAt(AstGeomPolyline3d* p, int i, AstGeomVertexInfo* vi)
	{
		if (i < 0 || i >= PCount(p)) return 1;
		AstGeomVertexInfo_assign(PInfo(p, i), vi);
		return 0;
	}
	internal static void AstGeomPolyline3d_assign(AstGeomPolyline3d* p, AstGeomPolyline3d* s)
	{
		if (p == s) return;
		AstGeomPolyline3d_reset(p);
		for (int i = 0; i < PCount(s); i++) AstGeomPolyline3d_append(p, (AstGeomPoint3d*)PVert(s, i), PInfo(s, i), false);
		*PInt(p, 64) = *PInt(s, 64); *PInt(p, 68) = *PInt(s, 68); *PInt(p, 96) = *PInt(s, 96);
		Copy(PNormal(p), PNormal(s), 3);
	}

	/// <summary>Drops repeated vertices when allowed, then works out normal and validity again.</summary>
	internal static void AstGeomPolyline3d_reinitialize(AstGeomPolyline3d* p, int changeVertexAllowed, long reserved)
	{
		if (changeVertexAllowed != 0)
		{
			for (int i = PCount(p) - 1; i > 0; i--)
				if (Dist(PVert(p, i), PVert(p, i - 1)) <= DefaultEqualPoint) RemoveAt(p, i);
			if (AstGeomPolyline3d_isClosed(p) && PCount(p) > 1 && Dist(PVert(p, PCount(p) - 1), PVert(p, 0)) <= DefaultEqualPoint) RemoveAt(p, PCount(p) - 1);
		}
		AstGeomPolyline3d_reinitializeNormal(p);
		AstGeomPolyline3d_reinitializeValidity(p);
	}
	private static void RemoveAt(AstGeomPolyline3d* p, int i)
	{
		int n = PCount(p);
		for (int k = i; k < n - 1; k++) { Copy(PVert(p, k), PVert(p, k + 1), 3); AstGeomVertexInfo_assign(PInfo(p, k), PInfo(p, k + 1)); }
		(*(int*)p)--;
		(*(int*)((byte*)p + 32))--;
	}

	#region measures
	/// <summary>Sweep of the arc segment, counter-clockwise about its normal.</summary>
	private static double Sweep(AstGeomPolyline3d* p, int seg, double* a, double* b)
	{
		AstGeomVertexInfo* vi = PInfo(p, seg);
		double* c = (double*)AstGeomVertexInfo_center(vi), u = stackalloc double[3], v = stackalloc double[3];
		Set(u, a[0] - c[0], a[1] - c[1], a[2] - c[2]);
		Set(v, b[0] - c[0], b[1] - c[1], b[2] - c[2]);
		return AngleAbout(u, v, (double*)AstGeomVertexInfo_normal(vi));
	}
	private static void Ends(AstGeomPolyline3d* p, int seg, out double* a, out double* b)
	{
		a = PVert(p, seg);
		b = PVert(p, (seg + 1) % PCount(p));
	}
	internal static double AstGeomPolyline3d_length(AstGeomPolyline3d* p)
	{
		double len = 0;
		for (int s = 0; s < PSegments(p); s++)
		{
			double* a, b;
			Ends(p, s, out a, out b);
			len += IsArc(p, s) ? AstGeomVertexInfo_radius(PInfo(p, s)) * Sweep(p, s, a, b) : Dist(a, b);
		}
		return len;
	}
	/// <summary>Newell's normal of the vertices; when they span no area, the normal of the first
	/// two edges that are not parallel, else of an arc.</summary>
	private static void ComputeNormal(AstGeomPolyline3d* p, double* n)
	{
		int cnt = PCount(p);
		Set(n, 0, 0, 0);
		for (int i = 0; i < cnt; i++)
		{
			double* a = PVert(p, i), b = PVert(p, (i + 1) % cnt);
			n[0] += (a[1] - b[1]) * (a[2] + b[2]);
			n[1] += (a[2] - b[2]) * (a[0] + b[0]);
			n[2] += (a[0] - b[0]) * (a[1] + b[1]);
		}
		if (Len(n) > 1e-12) { Unit(n, n); return; }
		double* e1 = stackalloc double[3], e2 = stackalloc double[3];
		for (int i = 0; i + 2 < cnt; i++)
		{
			double* a = PVert(p, i), b = PVert(p, i + 1), c = PVert(p, i + 2);
			Set(e1, b[0] - a[0], b[1] - a[1], b[2] - a[2]);
			Set(e2, c[0] - b[0], c[1] - b[1], c[2] - b[2]);
			Cross(n, e1, e2);
			if (Len(n) > 1e-12) { Unit(n, n); return; }
		}
		for (int s = 0; s < PSegments(p); s++)
			if (IsArc(p, s)) { Copy(n, (double*)AstGeomVertexInfo_normal(PInfo(p, s)), 3); return; }
	}
	/// <summary>Signed area about n: the vertex polygon plus the circular segments of the arcs.</summary>
	private static double SignedArea(AstGeomPolyline3d* p, double* n)
	{
		double sum = 0;
		double* c = stackalloc double[3];
		int cnt = PCount(p);
		for (int i = 0; i < cnt; i++)
		{
			Cross(c, PVert(p, i), PVert(p, (i + 1) % cnt));
			sum += Dot(c, n) / 2;
		}
		for (int s = 0; s < PSegments(p); s++)
		{
			if (!IsArc(p, s)) continue;
			double* a, b;
			Ends(p, s, out a, out b);
			double t = Sweep(p, s, a, b), r = AstGeomVertexInfo_radius(PInfo(p, s));
			sum += Math.Sign(Dot((double*)AstGeomVertexInfo_normal(PInfo(p, s)), n)) * r * r / 2 * (t - Math.Sin(t));
		}
		return sum;
	}
	internal static double AstGeomPolyline3d_area(AstGeomPolyline3d* p)
	{
		if (!AstGeomPolyline3d_isClosed(p)) return 0.0;
		double* n = stackalloc double[3];
		Copy(n, (double*)AstGeomPolyline3d_normal(p), 3);
		return Math.Abs(SignedArea(p, n));
	}
	/// <summary>In-plane frame (u, v) of the polyline for 2D tests.</summary>
	private static void Frame(AstGeomPolyline3d* p, double* u, double* v)
	{
		double* n = stackalloc double[3];
		Copy(n, (double*)AstGeomPolyline3d_normal(p), 3);
		Perp(u, n);
		Cross(v, n, u);
	}
	private static int ComputeValidity(AstGeomPolyline3d* p)
	{
		double* n = stackalloc double[3], u = stackalloc double[3], v = stackalloc double[3];
		int flags = 0, cnt = PCount(p);
		ComputeNormal(p, n);
		if (Len(n) > 0) flags |= (int)AstGeomPolyline3d.eValidity.NormalOk;
		if (cnt < (AstGeomPolyline3d_isClosed(p) ? 3 : 2)) return flags | (int)AstGeomPolyline3d.eValidity.LessVertices;
		Frame(p, u, v);
		int segs = PSegments(p);
		for (int i = 0; i < segs; i++)
			for (int j = i + 2; j < segs; j++)
			{
				if (AstGeomPolyline3d_isClosed(p) && i == 0 && j == segs - 1) continue;
				double* a, b, c, d;
				Ends(p, i, out a, out b);
				Ends(p, j, out c, out d);
				if (SegmentsCross(a, b, c, d, u, v)) return flags | (int)AstGeomPolyline3d.eValidity.SelfIntersecting;
			}
		return flags | (int)AstGeomPolyline3d.eValidity.Valid;
	}
	private static bool SegmentsCross(double* a, double* b, double* c, double* d, double* u, double* v)
	{
		double ax = Dot(a, u), ay = Dot(a, v), bx = Dot(b, u), by = Dot(b, v);
		double cx = Dot(c, u), cy = Dot(c, v), dx = Dot(d, u), dy = Dot(d, v);
		double d1 = (bx - ax) * (cy - ay) - (by - ay) * (cx - ax), d2 = (bx - ax) * (dy - ay) - (by - ay) * (dx - ax);
		double d3 = (dx - cx) * (ay - cy) - (dy - cy) * (ax - cx), d4 = (dx - cx) * (by - cy) - (dy - cy) * (bx - cx);
		return d1 * d2 <= 0 && d3 * d4 <= 0 && !(d1 == 0 && d2 == 0);
	}
	/// <summary>Concave: some vertex turns against the polyline's running sense.</summary>
	internal static bool AstGeomPolyline3d_isConcave(AstGeomPolyline3d* p)
	{
		int cnt = PCount(p);
		if (cnt < 3) return false;
		double* n = stackalloc double[3], e1 = stackalloc double[3], e2 = stackalloc double[3], c = stackalloc double[3];
		Copy(n, (double*)AstGeomPolyline3d_normal(p), 3);
		double sense = Math.Sign(SignedArea(p, n));
		for (int i = 0; i < cnt; i++)
		{
			if (!AstGeomPolyline3d_isClosed(p) && (i == 0 || i == cnt - 1)) continue;
			double* a = PVert(p, (i + cnt - 1) % cnt), b = PVert(p, i), d = PVert(p, (i + 1) % cnt);
			Set(e1, b[0] - a[0], b[1] - a[1], b[2] - a[2]);
			Set(e2, d[0] - b[0], d[1] - b[1], d[2] - b[2]);
			Cross(c, e1, e2);
			if (Dot(c, n) * sense < -1e-12) return true;
		}
		return false;
	}
	internal static double AstGeomPolyline3d_distanceTo(AstGeomPolyline3d* p, AstGeomPoint3d* pt)
	{
		double* q = (double*)pt;
		if (PCount(p) == 1) return Dist(PVert(p, 0), q);
		double best = double.MaxValue;
		double* d = stackalloc double[3], e = stackalloc double[3];
		for (int s = 0; s < PSegments(p); s++)
		{
			double* a, b;
			Ends(p, s, out a, out b);
			best = Math.Min(best, Math.Min(Dist(a, q), Dist(b, q)));
			if (IsArc(p, s))
			{
				AstGeomVertexInfo* vi = PInfo(p, s);
				double* c = (double*)AstGeomVertexInfo_center(vi), n = (double*)AstGeomVertexInfo_normal(vi), u = stackalloc double[3];
				Set(d, q[0] - c[0], q[1] - c[1], q[2] - c[2]);
				double h = Dot(d, n);
				Set(d, d[0] - h * n[0], d[1] - h * n[1], d[2] - h * n[2]);
				Set(u, a[0] - c[0], a[1] - c[1], a[2] - c[2]);
				if (Unit(d, d) && AngleAbout(u, d, n) <= Sweep(p, s, a, b))
				{
					double r = AstGeomVertexInfo_radius(vi);
					Set(e, c[0] + r * d[0], c[1] + r * d[1], c[2] + r * d[2]);
					best = Math.Min(best, Dist(e, q));
				}
				continue;
			}
			Set(d, b[0] - a[0], b[1] - a[1], b[2] - a[2]);
			double ll = Dot(d, d);
			if (ll == 0) continue;
			Set(e, q[0] - a[0], q[1] - a[1], q[2] - a[2]);
			double t = Math.Max(0, Math.Min(1, Dot(e, d) / ll));
			Set(e, a[0] + t * d[0], a[1] + t * d[1], a[2] + t * d[2]);
			best = Math.Min(best, Dist(e, q));
		}
		return best;
	}
	internal static bool AstGeomPolyline3d_isEqualTo(AstGeomPolyline3d* p, AstGeomPolyline3d* o, AstGeomTol* tol)
	{
		if (PCount(p) != PCount(o) || AstGeomPolyline3d_isClosed(p) != AstGeomPolyline3d_isClosed(o)) return false;
		for (int i = 0; i < PCount(p); i++)
		{
			if (Dist(PVert(p, i), PVert(o, i)) > EqPoint(tol)) return false;
			AstGeomVertexInfo* a = PInfo(p, i), b = PInfo(o, i);
			if (AstGeomVertexInfo_type(a) != AstGeomVertexInfo_type(b)) return false;
			if (AstGeomVertexInfo_type(a) == 0 && (Dist((double*)AstGeomVertexInfo_center(a), (double*)AstGeomVertexInfo_center(b)) > EqPoint(tol) || Dot((double*)AstGeomVertexInfo_normal(a), (double*)AstGeomVertexInfo_normal(b)) < 0)) return false;
		}
		return true;
	}
	#endregion

	#region changes
	internal static void AstGeomPolyline3d_transformBy(AstGeomPolyline3d* p, AstGeomMatrix3d* m)
	{
		for (int i = 0; i < PCount(p); i++) { XformPoint((double*)m, PVert(p, i)); AstGeomVertexInfo_transformBy(PInfo(p, i), m); }
		if (*PInt(p, 96) != 0) AstGeomPolyline3d_reinitializeNormal(p);
	}
	internal static void AstGeomPolyline3d_project(AstGeomPolyline3d* p, AstGeomPlane* pl, AstGeomVector3d* dir)
	{
		for (int i = 0; i < PCount(p); i++) { ProjectAlong(pl, PVert(p, i), (double*)dir); AstGeomVertexInfo_project(PInfo(p, i), pl, dir); }
		*PInt(p, 96) = 0; *PInt(p, 68) = 0;
	}
	/// <summary>Projects onto the plane along its normal; segments whose ends lie equally far from
	/// the (projected) center become arcs around it, on the side nearer to the location hint.</summary>
	internal static void AstGeomPolyline3d_arcProject(AstGeomPolyline3d* p, AstGeomPlane* pl, AstGeomPoint3d* center, AstGeomVector3d* normal, AstGeomPoint3d* hint, AstGeomTol* tol)
	{
		AstGeomPolyline3d_project(p, pl, (AstGeomVector3d*)pl);
		double* c = stackalloc double[3], n = stackalloc double[3], m = stackalloc double[3], u = stackalloc double[3], w = stackalloc double[3];
		Copy(c, (double*)center, 3);
		ProjectAlong(pl, c, (double*)pl);
		Unit(n, (double*)normal);
		for (int s = 0; s < PSegments(p); s++)
		{
			double* a, b;
			Ends(p, s, out a, out b);
			double r = Dist(a, c);
			if (Math.Abs(Dist(b, c) - r) > EqPoint(tol) || r <= EqPoint(tol)) continue;
			AstGeomVertexInfo_set(PInfo(p, s), (AstGeomPoint3d*)c, (AstGeomVector3d*)n, r, 0.0, 0);
			// The arc's middle point; the other way round passes on the opposite side.
			Set(u, a[0] - c[0], a[1] - c[1], a[2] - c[2]);
			Rotate(u, Sweep(p, s, a, b) / 2, n);
			Set(m, c[0] + u[0], c[1] + u[1], c[2] + u[2]);
			Set(w, 2 * c[0] - m[0], 2 * c[1] - m[1], 2 * c[2] - m[2]);
			if (Dist(w, (double*)hint) < Dist(m, (double*)hint)) AstGeomVertexInfo_reverseNormal(PInfo(p, s));
		}
	}
	internal static void AstGeomPolyline3d_reverse(AstGeomPolyline3d* p)
	{
		int n = PCount(p), segs = PSegments(p);
		if (n < 2) return;
		double* pts = stackalloc double[3 * n];
		long* infos = stackalloc long[9 * n];
		for (int i = 0; i < n; i++) { Copy(pts + 3 * i, PVert(p, i), 3); CopyBytes(infos + 9 * i, PInfo(p, i), 72); }
		for (int j = 0; j < n; j++)
		{
			Copy(PVert(p, j), pts + 3 * (n - 1 - j), 3);
			int old = j < n - 1 ? n - 2 - j : (AstGeomPolyline3d_isClosed(p) ? n - 1 : -1);
			if (old < 0) { *(int*)PInfo(p, j) = 0; continue; }
			CopyBytes(PInfo(p, j), infos + 9 * old, 72);
			if (AstGeomVertexInfo_type(PInfo(p, j)) == 0) AstGeomVertexInfo_reverseNormal(PInfo(p, j));
		}
		if (*PInt(p, 96) != 0) AstGeomVector3d_negate((AstGeomVector3d*)PNormal(p));
	}
	internal static int AstGeomPolyline3d_makeCCW(AstGeomPolyline3d* p, AstGeomVector3d* desired, bool reserved)
	{
		double* n = stackalloc double[3];
		ComputeNormal(p, n);
		if (Dot(n, (double*)desired) * SignedArea(p, n) >= 0) return 0;
		AstGeomPolyline3d_reverse(p);
		return 1;
	}
	/// <summary>Offsets the polyline by gap to the outside (to the right of its counter-clockwise
	/// run about the normal); arcs keep their centers.</summary>
	internal static int AstGeomPolyline3d_expand(AstGeomPolyline3d* p, double gap)
	{
		int cnt = PCount(p), segs = PSegments(p);
		if (segs == 0) return 1;
		double* n = stackalloc double[3];
		Copy(n, (double*)AstGeomPolyline3d_normal(p), 3);
		if (SignedArea(p, n) < 0) AstGeomVector3d_negate((AstGeomVector3d*)n);
		double* moved = stackalloc double[3 * cnt], o1 = stackalloc double[3], o2 = stackalloc double[3], d = stackalloc double[3];
		for (int i = 0; i < cnt; i++)
		{
			int prev = i > 0 ? i - 1 : (AstGeomPolyline3d_isClosed(p) ? segs - 1 : -1), next = i < segs ? i : -1;
			double* v = PVert(p, i), r = moved + 3 * i;
			int arc = next >= 0 && IsArc(p, next) ? next : prev >= 0 && IsArc(p, prev) ? prev : -1;
			if (arc >= 0)
			{
				AstGeomVertexInfo* vi = PInfo(p, arc);
				double* c = (double*)AstGeomVertexInfo_center(vi);
				double rad = AstGeomVertexInfo_radius(vi), nr = rad + (Dot((double*)AstGeomVertexInfo_normal(vi), n) > 0 ? gap : -gap);
				Set(r, c[0] + (v[0] - c[0]) * nr / rad, c[1] + (v[1] - c[1]) * nr / rad, c[2] + (v[2] - c[2]) * nr / rad);
				continue;
			}
			Outward(p, prev, n, o1);
			Outward(p, next, n, o2);
			if (prev < 0) Copy(o1, o2, 3);
			if (next < 0) Copy(o2, o1, 3);
			double k = gap / (1 + Dot(o1, o2));
			Set(r, v[0] + k * (o1[0] + o2[0]), v[1] + k * (o1[1] + o2[1]), v[2] + k * (o1[2] + o2[2]));
		}
		for (int s = 0; s < segs; s++)
			if (IsArc(p, s))
			{
				AstGeomVertexInfo* vi = PInfo(p, s);
				AstGeomVertexInfo_setRadius(vi, AstGeomVertexInfo_radius(vi) + (Dot((double*)AstGeomVertexInfo_normal(vi), n) > 0 ? gap : -gap));
			}
		for (int i = 0; i < cnt; i++) Copy(PVert(p, i), moved + 3 * i, 3);
		return 0;
	}
	private static void Outward(AstGeomPolyline3d* p, int seg, double* n, double* o)
	{
		if (seg < 0) return;
		double* a, b, d = stackalloc double[3];
		Ends(p, seg, out a, out b);
		Set(d, b[0] - a[0], b[1] - a[1], b[2] - a[2]);
		Cross(o, d, n);
		Unit(o, o);
	}
	/// <summary>Lengthens an open polyline by value at its start or end, along its first or last
	/// segment (round the arc for an arc segment).</summary>
	internal static int AstGeomPolyline3d_elongate(AstGeomPolyline3d* p, double value, bool start, bool reserved1, bool reserved2, double reserved3)
	{
		int cnt = PCount(p);
		if (AstGeomPolyline3d_isClosed(p) || cnt < 2) return 1;
		int seg = start ? 0 : cnt - 2;
		double* a = PVert(p, seg), b = PVert(p, seg + 1), end = start ? a : b, d = stackalloc double[3];
		if (IsArc(p, seg))
		{
			AstGeomVertexInfo* vi = PInfo(p, seg);
			double* c = (double*)AstGeomVertexInfo_center(vi), k = stackalloc double[3];
			Copy(k, (double*)AstGeomVertexInfo_normal(vi), 3);
			Set(d, end[0] - c[0], end[1] - c[1], end[2] - c[2]);
			Rotate(d, (start ? -value : value) / AstGeomVertexInfo_radius(vi), k);
			Set(end, c[0] + d[0], c[1] + d[1], c[2] + d[2]);
			return 0;
		}
		Set(d, b[0] - a[0], b[1] - a[1], b[2] - a[2]);
		Unit(d, d);
		double s = start ? -value : value;
		Set(end, end[0] + s * d[0], end[1] + s * d[1], end[2] + s * d[2]);
		return 0;
	}
	/// <summary>New native curve of segment index: a line segment or a circular arc.</summary>
	internal static AstGeomCurve3d* AstGeomPolyline3d_curveAt(AstGeomPolyline3d* p, int index)
	{
		if (index < 0 || index >= PSegments(p)) return null;
		double* a, b;
		Ends(p, index, out a, out b);
		if (!IsArc(p, index))
		{
			AstGeomLineSeg3d* s = (AstGeomLineSeg3d*)construct(96, 1);
			AstGeomLineSeg3d_set(s, (AstGeomPoint3d*)a, (AstGeomPoint3d*)b);
			return (AstGeomCurve3d*)s;
		}
		AstGeomVertexInfo* vi = PInfo(p, index);
		double* arc = (double*)construct(120, 2), c = (double*)AstGeomVertexInfo_center(vi);
		Copy(arc + 1, c, 3);
		Copy(arc + 4, (double*)AstGeomVertexInfo_normal(vi), 3);
		Set(arc + 7, a[0] - c[0], a[1] - c[1], a[2] - c[2]);
		Unit(arc + 7, arc + 7);
		arc[10] = AstGeomVertexInfo_radius(vi); arc[11] = 0; arc[12] = Sweep(p, index, a, b);
		return (AstGeomCurve3d*)arc;
	}
	#endregion
}
