// Stand-in for the native geometry kernel of the CAD host (see Module1.cs): lines, segments, rays,
// circular and elliptical arcs and composite curves, 2D and 3D. Every curve block starts with its
// kind (the Curve2d/Curve3d.EntityType value) in the first 8 bytes, then doubles:
//   line, ray:   point, unit direction          segment: start, end
//   circ. arc:   2D center, unit reference, radius, start, end angle, clockwise flag
//                3D center, unit normal, unit reference, radius, start, end angle
//   ellip. arc:  2D center, unit major axis, major, minor radius, start, end angle, clockwise flag
//                3D center, unit normal, unit major axis, major, minor radius, start, end angle
// Angles are measured from the reference (major) axis in the arc's running direction, end > start.
using System;

internal static unsafe partial class Module1
{
	private const double TwoPi = 2 * Math.PI;
	private static readonly int[] s_size2d = { 64, 88, 80, 112, 64, 72 }, s_size3d = { 72, 96, 120, 160, 72, 80 };

	/// <summary>Allocates a curve block of the given kind (what the curve constructors build on).</summary>
	internal static void* construct(ulong size, int kind)
	{
		void* p = @new(size);
		*(int*)p = kind;
		return p;
	}
	internal static int curveKind(void* curve) { return *(int*)curve; }

	private static void CopyBytes(void* d, void* s, int n) { for (int i = 0; i < n; i++) ((byte*)d)[i] = ((byte*)s)[i]; }
	internal static void AstGeomCurve2d_assign(AstGeomCurve2d* c, AstGeomCurve2d* s) { CopyBytes(c, s, s_size2d[*(int*)s]); }
	internal static void AstGeomCurve3d_assign(AstGeomCurve3d* c, AstGeomCurve3d* s) { CopyBytes(c, s, s_size3d[*(int*)s]); }
	internal static void AstGeomLine2d_assign(AstGeomLine2d* c, AstGeomLine2d* s) { CopyBytes(c, s, 64); }
	internal static void AstGeomLine3d_assign(AstGeomLine3d* c, AstGeomLine3d* s) { CopyBytes(c, s, 72); }
	internal static void AstGeomLineSeg2d_assign(AstGeomLineSeg2d* c, AstGeomLineSeg2d* s) { CopyBytes(c, s, 88); }
	internal static void AstGeomLineSeg3d_assign(AstGeomLineSeg3d* c, AstGeomLineSeg3d* s) { CopyBytes(c, s, 96); }
	internal static void AstGeomRay2d_assign(AstGeomRay2d* c, AstGeomRay2d* s) { CopyBytes(c, s, 64); }
	internal static void AstGeomRay3d_assign(AstGeomRay3d* c, AstGeomRay3d* s) { CopyBytes(c, s, 72); }
	internal static void AstGeomCircArc2d_assign(AstGeomCircArc2d* c, AstGeomCircArc2d* s) { CopyBytes(c, s, 80); }
	internal static void AstGeomCircArc3d_assign(AstGeomCircArc3d* c, AstGeomCircArc3d* s) { CopyBytes(c, s, 120); }
	internal static void AstGeomEllipArc2d_assign(AstGeomEllipArc2d* c, AstGeomEllipArc2d* s) { CopyBytes(c, s, 112); }
	internal static void AstGeomEllipArc3d_assign(AstGeomEllipArc3d* c, AstGeomEllipArc3d* s) { CopyBytes(c, s, 160); }
	internal static void AstGeomCompositeCurve2d_assign(AstGeomCompositeCurve2d* c, AstGeomCompositeCurve2d* s) { CopyBytes(c, s, 72); }
	internal static void AstGeomCompositeCurve3d_assign(AstGeomCompositeCurve3d* c, AstGeomCompositeCurve3d* s) { CopyBytes(c, s, 80); }

	#region lines, segments, rays
	private static void LineSet2(double* l, double* p, double dx, double dy)
	{
		double len = Math.Sqrt(dx * dx + dy * dy);
		l[1] = p[0]; l[2] = p[1]; l[3] = dx / len; l[4] = dy / len;
	}
	internal static void AstGeomLine2d_set(AstGeomLine2d* l, AstGeomPoint2d* a, AstGeomPoint2d* b)
	{
		double* p = (double*)a, q = (double*)b;
		LineSet2((double*)l, p, q[0] - p[0], q[1] - p[1]);
	}
	internal static void AstGeomLine2d_set(AstGeomLine2d* l, AstGeomPoint2d* a, AstGeomVector2d* d) { LineSet2((double*)l, (double*)a, ((double*)d)[0], ((double*)d)[1]); }
	internal static AstGeomPoint2d* AstGeomLine2d_pointOnLine(AstGeomLine2d* l) { return (AstGeomPoint2d*)((double*)l + 1); }
	internal static AstGeomVector2d* AstGeomLine2d_direction(AstGeomLine2d* l) { return (AstGeomVector2d*)((double*)l + 3); }
	internal static bool AstGeomLine2d_isColinearTo(AstGeomLine2d* l, AstGeomLine2d* o, AstGeomTol* tol)
	{
		double* a = (double*)l, b = (double*)o;
		double dist = Math.Abs((b[1] - a[1]) * a[4] - (b[2] - a[2]) * a[3]);
		return AstGeomVector2d_isParallelTo(AstGeomLine2d_direction(l), AstGeomLine2d_direction(o), tol) && dist <= EqPoint(tol);
	}
	internal static void AstGeomRay2d_set(AstGeomRay2d* r, AstGeomPoint2d* a, AstGeomPoint2d* b) { AstGeomLine2d_set((AstGeomLine2d*)r, a, b); }
	internal static void AstGeomRay2d_set(AstGeomRay2d* r, AstGeomPoint2d* a, AstGeomVector2d* d) { AstGeomLine2d_set((AstGeomLine2d*)r, a, d); }
	internal static void AstGeomLine3d_set(AstGeomLine3d* l, AstGeomPoint3d* a, AstGeomVector3d* d)
	{
		double* x = (double*)l;
		Copy(x + 1, (double*)a, 3);
		Unit(x + 4, (double*)d);
	}
	internal static void AstGeomLine3d_set(AstGeomLine3d* l, AstGeomPoint3d* a, AstGeomPoint3d* b)
	{
		double* p = (double*)a, q = (double*)b, d = stackalloc double[3];
		Set(d, q[0] - p[0], q[1] - p[1], q[2] - p[2]);
		AstGeomLine3d_set(l, a, (AstGeomVector3d*)d);
	}
	internal static AstGeomPoint3d* AstGeomLine3d_pointOnLine(AstGeomLine3d* l) { return (AstGeomPoint3d*)((double*)l + 1); }
	internal static AstGeomVector3d* AstGeomLine3d_direction(AstGeomLine3d* l) { return (AstGeomVector3d*)((double*)l + 4); }
	internal static void AstGeomLineSeg2d_set(AstGeomLineSeg2d* s, AstGeomPoint2d* a, AstGeomPoint2d* b)
	{
		double* x = (double*)s, p = (double*)a, q = (double*)b;
		x[1] = p[0]; x[2] = p[1]; x[3] = q[0]; x[4] = q[1];
	}
	internal static void AstGeomLineSeg2d_set(AstGeomLineSeg2d* s, AstGeomPoint2d* a, AstGeomVector2d* d)
	{
		double* x = (double*)s, p = (double*)a, v = (double*)d;
		x[1] = p[0]; x[2] = p[1]; x[3] = p[0] + v[0]; x[4] = p[1] + v[1];
	}
	internal static AstGeomPoint2d* AstGeomLineSeg2d_startPoint(AstGeomLineSeg2d* s) { return (AstGeomPoint2d*)((double*)s + 1); }
	internal static AstGeomPoint2d* AstGeomLineSeg2d_endPoint(AstGeomLineSeg2d* s) { return (AstGeomPoint2d*)((double*)s + 3); }
	internal static void AstGeomLineSeg3d_set(AstGeomLineSeg3d* s, AstGeomPoint3d* a, AstGeomPoint3d* b)
	{
		double* x = (double*)s;
		Copy(x + 1, (double*)a, 3);
		Copy(x + 4, (double*)b, 3);
	}
	internal static void AstGeomLineSeg3d_set(AstGeomLineSeg3d* s, AstGeomPoint3d* a, AstGeomVector3d* d)
	{
		double* x = (double*)s, p = (double*)a, v = (double*)d;
		Copy(x + 1, p, 3);
		Set(x + 4, p[0] + v[0], p[1] + v[1], p[2] + v[2]);
	}
	internal static AstGeomPoint3d* AstGeomLineSeg3d_startPoint(AstGeomLineSeg3d* s) { return (AstGeomPoint3d*)((double*)s + 1); }
	internal static AstGeomPoint3d* AstGeomLineSeg3d_endPoint(AstGeomLineSeg3d* s) { return (AstGeomPoint3d*)((double*)s + 4); }
	#endregion

	#region arc helpers
	private static int ArcType(double radius, double included)
	{
		if (!(radius > 0) || double.IsNaN(included)) return 2;
		return included >= TwoPi - 1e-12 ? 0 : 1;
	}
	/// <summary>Brings a into [start, start + 2pi).</summary>
	private static double Norm(double a, double start)
	{
		a = (a - start) % TwoPi;
		return (a < 0 ? a + TwoPi : a) + start;
	}
	/// <summary>Sets a 2D arc from center, radius, angles, unit reference and direction.</summary>
	private static void Arc2(double* a, double cx, double cy, double r, double s, double e, double rx, double ry, bool cw)
	{
		a[1] = cx; a[2] = cy; a[3] = rx; a[4] = ry; a[5] = r; a[6] = s; a[7] = e; a[8] = cw ? 1 : 0;
	}
	/// <summary>Unit direction at angle t of a 2D arc (center + radius * result is the point).</summary>
	private static void ArcDir2(double* a, int refAt, int cwAt, double t, out double x, out double y)
	{
		double rx = a[refAt], ry = a[refAt + 1], px = -ry, py = rx;
		if (a[cwAt] != 0) { px = -px; py = -py; }
		x = Math.Cos(t) * rx + Math.Sin(t) * px;
		y = Math.Cos(t) * ry + Math.Sin(t) * py;
	}
	/// <summary>Angle of the direction (x, y) on a 2D arc, measured like its angles.</summary>
	private static double ArcAngle2(double* a, int refAt, int cwAt, double x, double y)
	{
		double rx = a[refAt], ry = a[refAt + 1], px = -ry, py = rx;
		if (a[cwAt] != 0) { px = -px; py = -py; }
		return Math.Atan2(x * px + y * py, x * rx + y * ry);
	}
	#endregion

	#region 2D circular arcs
	/// <summary>Arc from start to end with a bulge: tan(angle / 4) when bulgeIsTangent, else the signed
	/// height of the arc over the chord's midpoint; positive bulges run counter-clockwise.</summary>
	internal static void AstGeomCircArc2d_set(AstGeomCircArc2d* arc, AstGeomPoint2d* ps, AstGeomPoint2d* pe, double bulge, bool bulgeIsTangent)
	{
		double* s = (double*)ps, e = (double*)pe;
		double dx = e[0] - s[0], dy = e[1] - s[1], c = Math.Sqrt(dx * dx + dy * dy);
		double theta = bulgeIsTangent ? 4 * Math.Atan(bulge) : 4 * Math.Atan(2 * bulge / c);
		double h = c / 2 / Math.Tan(theta / 2), r = Math.Abs(c / 2 / Math.Sin(theta / 2));
		double cx = (s[0] + e[0]) / 2 - h * dy / c, cy = (s[1] + e[1]) / 2 + h * dx / c;
		bool cw = theta < 0;
		double* a = (double*)arc;
		Arc2(a, cx, cy, r, 0, 0, 1, 0, cw);
		double st = ArcAngle2(a, 3, 8, s[0] - cx, s[1] - cy);
		a[6] = st; a[7] = st + Math.Abs(theta);
	}
	/// <summary>Arc through three points, running from start over the middle point to the end.</summary>
	internal static void AstGeomCircArc2d_set(AstGeomCircArc2d* arc, AstGeomPoint2d* p1, AstGeomPoint2d* p2, AstGeomPoint2d* p3)
	{
		double* a = (double*)p1, b = (double*)p2, c = (double*)p3, x = (double*)arc;
		double d = 2 * (a[0] * (b[1] - c[1]) + b[0] * (c[1] - a[1]) + c[0] * (a[1] - b[1]));
		double aa = a[0] * a[0] + a[1] * a[1], bb = b[0] * b[0] + b[1] * b[1], cc = c[0] * c[0] + c[1] * c[1];
		double cx = (aa * (b[1] - c[1]) + bb * (c[1] - a[1]) + cc * (a[1] - b[1])) / d;
		double cy = (aa * (c[0] - b[0]) + bb * (a[0] - c[0]) + cc * (b[0] - a[0])) / d;
		bool cw = (b[0] - a[0]) * (c[1] - b[1]) - (b[1] - a[1]) * (c[0] - b[0]) < 0;
		Arc2(x, cx, cy, Math.Sqrt((a[0] - cx) * (a[0] - cx) + (a[1] - cy) * (a[1] - cy)), 0, 0, 1, 0, cw);
		double st = ArcAngle2(x, 3, 8, a[0] - cx, a[1] - cy);
		x[6] = st;
		x[7] = Norm(ArcAngle2(x, 3, 8, c[0] - cx, c[1] - cy), st);
	}
	internal static void AstGeomCircArc2d_set(AstGeomCircArc2d* arc, AstGeomPoint2d* center, double r, double a1, double a2, AstGeomVector2d* reference, bool cw)
	{
		double* c = (double*)center, v = (double*)reference;
		double l = Math.Sqrt(v[0] * v[0] + v[1] * v[1]);
		if (a2 <= a1) a2 = Norm(a2, a1) == a1 ? a1 + TwoPi : Norm(a2, a1);
		Arc2((double*)arc, c[0], c[1], r, a1, a2, v[0] / l, v[1] / l, cw);
	}
	internal static AstGeomPoint2d* AstGeomCircArc2d_center(AstGeomCircArc2d* a) { return (AstGeomPoint2d*)((double*)a + 1); }
	internal static double AstGeomCircArc2d_radius(AstGeomCircArc2d* a) { return ((double*)a)[5]; }
	internal static void AstGeomCircArc2d_setRadius(AstGeomCircArc2d* a, double r) { ((double*)a)[5] = r; }
	internal static double AstGeomCircArc2d_startAngle(AstGeomCircArc2d* a) { return ((double*)a)[6]; }
	internal static double AstGeomCircArc2d_endAngle(AstGeomCircArc2d* a) { return ((double*)a)[7]; }
	internal static double AstGeomCircArc2d_includedAngle(AstGeomCircArc2d* a) { return ((double*)a)[7] - ((double*)a)[6]; }
	internal static bool AstGeomCircArc2d_isClockWise(AstGeomCircArc2d* a) { return ((double*)a)[8] != 0; }
	internal static int AstGeomCircArc2d_type(AstGeomCircArc2d* a) { return ArcType(AstGeomCircArc2d_radius(a), AstGeomCircArc2d_includedAngle(a)); }
	/// <summary>Unit vector from the center to the start point.</summary>
	internal static AstGeomVector2d* AstGeomCircArc2d_startVector(AstGeomCircArc2d* arc)
	{
		double x, y;
		ArcDir2((double*)arc, 3, 8, AstGeomCircArc2d_startAngle(arc), out x, out y);
		return (AstGeomVector2d*)Result(x, y);
	}
	#endregion

	#region 3D circular arcs
	/// <summary>Full circle around center in the plane of normal.</summary>
	internal static void AstGeomCircArc3d_set(AstGeomCircArc3d* arc, AstGeomPoint3d* center, AstGeomVector3d* normal, double r)
	{
		double* a = (double*)arc;
		Copy(a + 1, (double*)center, 3);
		Unit(a + 4, (double*)normal);
		Perp(a + 7, a + 4);
		a[10] = r; a[11] = 0; a[12] = TwoPi;
	}
	internal static AstGeomPoint3d* AstGeomCircArc3d_center(AstGeomCircArc3d* a) { return (AstGeomPoint3d*)((double*)a + 1); }
	internal static AstGeomVector3d* AstGeomCircArc3d_normal(AstGeomCircArc3d* a) { return (AstGeomVector3d*)((double*)a + 4); }
	internal static double AstGeomCircArc3d_radius(AstGeomCircArc3d* a) { return ((double*)a)[10]; }
	internal static void AstGeomCircArc3d_setRadius(AstGeomCircArc3d* a, double r) { ((double*)a)[10] = r; }
	internal static double AstGeomCircArc3d_includedAngle(AstGeomCircArc3d* a) { return ((double*)a)[12] - ((double*)a)[11]; }
	internal static int AstGeomCircArc3d_type(AstGeomCircArc3d* a) { return ArcType(AstGeomCircArc3d_radius(a), AstGeomCircArc3d_includedAngle(a)); }
	/// <summary>Unit vector from the center to the start point.</summary>
	internal static AstGeomVector3d* AstGeomCircArc3d_startVector(AstGeomCircArc3d* arc)
	{
		double* a = (double*)arc, v = Result(a[7], a[8], a[9]);
		Rotate(v, a[11], a + 4);
		return (AstGeomVector3d*)v;
	}
	/// <summary>Moves the start to the direction of v (projected into the arc's plane), keeping the
	/// included angle.</summary>
	internal static void AstGeomCircArc3d_setStartVector(AstGeomCircArc3d* arc, AstGeomVector3d* v)
	{
		double* a = (double*)arc, d = (double*)v;
		double k = Dot(d, a + 4), inc = AstGeomCircArc3d_includedAngle(arc);
		Set(a + 7, d[0] - k * a[4], d[1] - k * a[5], d[2] - k * a[6]);
		Unit(a + 7, a + 7);
		a[11] = 0; a[12] = inc;
	}
	#endregion

	#region elliptical arcs (angles are parametric: point = center + major cos t + minor sin t)
	internal static AstGeomPoint2d* AstGeomEllipArc2d_center(AstGeomEllipArc2d* a) { return (AstGeomPoint2d*)((double*)a + 1); }
	internal static AstGeomVector2d* AstGeomEllipArc2d_majorAxis(AstGeomEllipArc2d* a) { return (AstGeomVector2d*)((double*)a + 3); }
	internal static double AstGeomEllipArc2d_majorRadius(AstGeomEllipArc2d* a) { return ((double*)a)[5]; }
	internal static double AstGeomEllipArc2d_minorRadius(AstGeomEllipArc2d* a) { return ((double*)a)[6]; }
	internal static double AstGeomEllipArc2d_includedAngle(AstGeomEllipArc2d* a) { return ((double*)a)[8] - ((double*)a)[7]; }
	internal static bool AstGeomEllipArc2d_isClockwise(AstGeomEllipArc2d* a) { return ((double*)a)[9] != 0; }
	internal static int AstGeomEllipArc2d_type(AstGeomEllipArc2d* a) { return ArcType(Math.Min(AstGeomEllipArc2d_majorRadius(a), AstGeomEllipArc2d_minorRadius(a)), AstGeomEllipArc2d_includedAngle(a)); }
	internal static double AstGeomEllipArc2d_fullLength(AstGeomEllipArc2d* a) { return Perimeter(AstGeomEllipArc2d_majorRadius(a), AstGeomEllipArc2d_minorRadius(a)); }
	internal static AstGeomVector2d* AstGeomEllipArc2d_startVector(AstGeomEllipArc2d* arc)
	{
		double* a = (double*)arc;
		double c = Math.Cos(a[7]), s = Math.Sin(a[7]);
		double px = -a[4], py = a[3];
		if (a[9] != 0) { px = -px; py = -py; }
		double x = a[5] * c * a[3] + a[6] * s * px;
		double y = a[5] * c * a[4] + a[6] * s * py;
		double l = Math.Sqrt(x * x + y * y);
		return (AstGeomVector2d*)Result(x / l, y / l);
	}
	/// <summary>Parametric angle of the offset (x, y) from the center.</summary>
	private static double EllipParam2(double* a, double x, double y)
	{
		double px = -a[4], py = a[3];
		if (a[9] != 0) { px = -px; py = -py; }
		return Math.Atan2((x * px + y * py) / a[6], (x * a[3] + y * a[4]) / a[5]);
	}
	internal static bool AstGeomEllipArc2d_isInside(AstGeomEllipArc2d* arc, AstGeomPoint2d* pt, AstGeomTol* tol)
	{
		double* a = (double*)arc, p = (double*)pt;
		double x = p[0] - a[1], y = p[1] - a[2];
		double u = x * a[3] + y * a[4], v = -x * a[4] + y * a[3];
		double ru = a[5] + EqPoint(tol), rv = a[6] + EqPoint(tol);
		return u * u / (ru * ru) + v * v / (rv * rv) <= 1.0;
	}
	internal static bool AstGeomEllipArc2d_isInAngleInterval(AstGeomEllipArc2d* arc, AstGeomPoint2d* pt, AstGeomTol* tol)
	{
		double* a = (double*)arc, p = (double*)pt;
		return InInterval(EllipParam2(a, p[0] - a[1], p[1] - a[2]), a[7], a[8], tol);
	}
	internal static bool AstGeomEllipArc2d_isInAngleInterval(AstGeomEllipArc2d* arc, AstGeomVector2d* vec, AstGeomTol* tol)
	{
		double* a = (double*)arc, v = (double*)vec;
		return InInterval(EllipParam2(a, v[0], v[1]), a[7], a[8], tol);
	}
	private static bool InInterval(double t, double start, double end, AstGeomTol* tol)
	{
		double e = EqVector(tol);
		return Norm(t, start - e) <= end + e;
	}
	/// <summary>Perimeter of the full ellipse, by Simpson's rule.</summary>
	private static double Perimeter(double a, double b)
	{
		const int n = 2000;
		double h = TwoPi / n, sum = 0;
		for (int i = 0; i <= n; i++)
		{
			double t = i * h, f = Math.Sqrt(a * a * Math.Sin(t) * Math.Sin(t) + b * b * Math.Cos(t) * Math.Cos(t));
			sum += f * (i == 0 || i == n ? 1 : (i % 2 == 1 ? 4 : 2));
		}
		return sum * h / 3;
	}

	internal static AstGeomPoint3d* AstGeomEllipArc3d_center(AstGeomEllipArc3d* a) { return (AstGeomPoint3d*)((double*)a + 1); }
	internal static AstGeomVector3d* AstGeomEllipArc3d_majorAxis(AstGeomEllipArc3d* a) { return (AstGeomVector3d*)((double*)a + 7); }
	internal static double AstGeomEllipArc3d_majorRadius(AstGeomEllipArc3d* a) { return ((double*)a)[10]; }
	internal static double AstGeomEllipArc3d_minorRadius(AstGeomEllipArc3d* a) { return ((double*)a)[11]; }
	internal static double AstGeomEllipArc3d_includedAngle(AstGeomEllipArc3d* a) { return ((double*)a)[13] - ((double*)a)[12]; }
	internal static int AstGeomEllipArc3d_type(AstGeomEllipArc3d* a) { return ArcType(Math.Min(AstGeomEllipArc3d_majorRadius(a), AstGeomEllipArc3d_minorRadius(a)), AstGeomEllipArc3d_includedAngle(a)); }
	internal static double AstGeomEllipArc3d_fullLength(AstGeomEllipArc3d* a) { return Perimeter(AstGeomEllipArc3d_majorRadius(a), AstGeomEllipArc3d_minorRadius(a)); }
	internal static AstGeomVector3d* AstGeomEllipArc3d_startVector(AstGeomEllipArc3d* arc)
	{
		double* a = (double*)arc, minor = stackalloc double[3];
		Cross(minor, a + 4, a + 7);
		double c = Math.Cos(a[12]) * a[10], s = Math.Sin(a[12]) * a[11];
		double* v = Result(c * a[7] + s * minor[0], c * a[8] + s * minor[1], c * a[9] + s * minor[2]);
		Unit(v, v);
		return (AstGeomVector3d*)v;
	}
	/// <summary>Offset d from the center in the ellipse's axes, scaled to the unit circle.</summary>
	private static void EllipLocal3(double* a, double* d, out double u, out double v)
	{
		double* minor = stackalloc double[3];
		Cross(minor, a + 4, a + 7);
		u = Dot(d, a + 7) / a[10];
		v = Dot(d, minor) / a[11];
	}
	internal static bool AstGeomEllipArc3d_isInside(AstGeomEllipArc3d* arc, AstGeomPoint3d* pt, AstGeomTol* tol)
	{
		double* a = (double*)arc, p = (double*)pt, d = stackalloc double[3];
		Set(d, p[0] - a[1], p[1] - a[2], p[2] - a[3]);
		if (Math.Abs(Dot(d, a + 4)) > EqPoint(tol)) return false;
		double u, v;
		EllipLocal3(a, d, out u, out v);
		return u * u + v * v <= 1.0 + EqPoint(tol);
	}
	internal static bool AstGeomEllipArc3d_isInAngleInterval(AstGeomEllipArc3d* arc, AstGeomPoint3d* pt, AstGeomTol* tol)
	{
		double* a = (double*)arc, p = (double*)pt, d = stackalloc double[3];
		Set(d, p[0] - a[1], p[1] - a[2], p[2] - a[3]);
		return AstGeomEllipArc3d_isInAngleInterval(arc, (AstGeomVector3d*)d, tol);
	}
	internal static bool AstGeomEllipArc3d_isInAngleInterval(AstGeomEllipArc3d* arc, AstGeomVector3d* vec, AstGeomTol* tol)
	{
		double* a = (double*)arc;
		double u, v;
		EllipLocal3(a, (double*)vec, out u, out v);
		return InInterval(Math.Atan2(v, u), a[12], a[13], tol);
	}
	#endregion

	#region composite curves: members are parameterised on [0, 1] one after the other
	internal static double AstGeomCompositeCurve2d_localToGlobalParam(AstGeomCompositeCurve2d* c, double param, int curve) { return curve + param; }
	internal static double AstGeomCompositeCurve3d_localToGlobalParam(AstGeomCompositeCurve3d* c, double param, int curve) { return curve + param; }
	#endregion

	#region 2D curve queries (closest points, distances, parameters)
	/// <summary>Point at parameter t of a 2D curve.</summary>
	private static void Eval2(double* c, double t, out double x, out double y)
	{
		switch (*(int*)c)
		{
			case 0: case 4: x = c[1] + t * c[3]; y = c[2] + t * c[4]; return;
			case 1: x = c[1] + t * (c[3] - c[1]); y = c[2] + t * (c[4] - c[2]); return;
			case 2:
				ArcDir2(c, 3, 8, t, out x, out y);
				x = c[1] + c[5] * x; y = c[2] + c[5] * y; return;
			case 3:
				double px = -c[4], py = c[3];
				if (c[9] != 0) { px = -px; py = -py; }
				x = c[1] + c[5] * Math.Cos(t) * c[3] + c[6] * Math.Sin(t) * px;
				y = c[2] + c[5] * Math.Cos(t) * c[4] + c[6] * Math.Sin(t) * py;
				return;
			default: x = y = double.NaN; return;
		}
	}
	private static double D2(double* c, double t, double x, double y)
	{
		double u, v;
		Eval2(c, t, out u, out v);
		return (u - x) * (u - x) + (v - y) * (v - y);
	}
	/// <summary>Parameter of the point of a 2D curve closest to (x, y).</summary>
	private static double Closest2(double* c, double x, double y)
	{
		switch (*(int*)c)
		{
			case 0: return (x - c[1]) * c[3] + (y - c[2]) * c[4];
			case 4: return Math.Max(0.0, (x - c[1]) * c[3] + (y - c[2]) * c[4]);
			case 1:
				double dx = c[3] - c[1], dy = c[4] - c[2], ll = dx * dx + dy * dy;
				return ll == 0 ? 0 : Math.Max(0, Math.Min(1, ((x - c[1]) * dx + (y - c[2]) * dy) / ll));
			case 2:
				double t = Norm(ArcAngle2(c, 3, 8, x - c[1], y - c[2]), c[6]);
				if (t <= c[7]) return t;
				return D2(c, c[6], x, y) <= D2(c, c[7], x, y) ? c[6] : c[7];
			case 3:
				// Search the parameter range, then narrow in on the best sample.
				double best = c[7], step = (c[8] - c[7]) / 256;
				for (int i = 0; i <= 256; i++)
					if (D2(c, c[7] + i * step, x, y) < D2(c, best, x, y)) best = c[7] + i * step;
				for (int k = 0; k < 60; k++, step /= 2)
				{
					double lo = Math.Max(c[7], best - step), hi = Math.Min(c[8], best + step);
					if (D2(c, lo, x, y) < D2(c, best, x, y)) best = lo;
					if (D2(c, hi, x, y) < D2(c, best, x, y)) best = hi;
				}
				return best;
			default: return 0.0;
		}
	}
	private static bool Bounded(double* c) { int k = *(int*)c; return k != 0 && k != 4; }
	/// <summary>Closest points of two 2D curves: alternate projections from samples of both.</summary>
	private static double ClosestPair(double* a, double* b, out double ta, out double tb)
	{
		double best = double.MaxValue;
		ta = tb = 0;
		for (int side = 0; side < 2; side++)
		{
			double* p = side == 0 ? a : b, q = side == 0 ? b : a;
			for (int i = 0; i <= 32; i++)
			{
				double x, y, u, v, tp, tq = 0;
				if (Bounded(p))
				{
					double s0 = *(int*)p == 1 ? 0 : p[*(int*)p == 2 ? 6 : 7], s1 = *(int*)p == 1 ? 1 : p[*(int*)p == 2 ? 7 : 8];
					tp = s0 + (s1 - s0) * i / 32;
				}
				else
					tp = (i - 16) * 1000.0;
				for (int k = 0; k < 100; k++)
				{
					Eval2(p, tp, out x, out y);
					tq = Closest2(q, x, y);
					Eval2(q, tq, out u, out v);
					tp = Closest2(p, u, v);
				}
				Eval2(p, tp, out x, out y);
				Eval2(q, tq, out u, out v);
				double d = Math.Sqrt((x - u) * (x - u) + (y - v) * (y - v));
				if (d < best) { best = d; ta = side == 0 ? tp : tq; tb = side == 0 ? tq : tp; }
			}
		}
		return best;
	}
	internal static double distanceTo(AstGeomCurve2d* c, AstGeomPoint2d* pt, AstGeomTol* tol)
	{
		double* p = (double*)pt;
		return Math.Sqrt(D2((double*)c, Closest2((double*)c, p[0], p[1]), p[0], p[1]));
	}
	internal static double distanceTo(AstGeomCurve2d* c, AstGeomCurve2d* other, AstGeomTol* tol)
	{
		double ta, tb;
		double d = ClosestPair((double*)c, (double*)other, out ta, out tb);
		return d <= EqPoint(tol) ? 0.0 : d;
	}
	/// <summary>Point of c closest to other; the point of other goes to onOther.</summary>
	internal static AstGeomPoint2d* closestPointTo(AstGeomCurve2d* c, AstGeomCurve2d* other, AstGeomPoint2d* onOther, AstGeomTol* tol)
	{
		double ta, tb, x, y;
		ClosestPair((double*)c, (double*)other, out ta, out tb);
		Eval2((double*)other, tb, out x, out y);
		AstGeomPoint2d_set(onOther, x, y);
		Eval2((double*)c, ta, out x, out y);
		return (AstGeomPoint2d*)Result(x, y);
	}
	internal static double paramOf(AstGeomCurve2d* c, AstGeomPoint2d* pt, AstGeomTol* tol)
	{
		double* p = (double*)pt;
		return Closest2((double*)c, p[0], p[1]);
	}
	#endregion
}
