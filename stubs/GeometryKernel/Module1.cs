// Stand-in for the native geometry kernel of the CAD host: the functions that 002 calls as Module1
// (and as XG, the same class under a second name). Plain math over the native blocks, whose
// contents are laid out here: points and vectors are x, y[, z] doubles at offset 0, matrices are
// row-major doubles (3x3 for Matrix2d, 4x4 for Matrix3d), a tolerance is (equalPoint, equalVector).
// This file: memory, points, vectors, tolerances, matrices and planes.
global using XG = Module1;
using System;
using System.Runtime.InteropServices;

internal static unsafe partial class Module1
{
	/// <summary>Default tolerances of a new Tol.</summary>
	internal const double DefaultEqualPoint = 1e-10, DefaultEqualVector = 1e-12;

	/// <summary>Zero-filled native block.</summary>
	internal static void* @new(ulong size)
	{
		byte* p = (byte*)Marshal.AllocHGlobal((IntPtr)(long)size);
		for (ulong i = 0; i < size; i++)
			p[i] = 0;
		return p;
	}

	internal static void delete(void* p)
	{
		if (p != null)
			Marshal.FreeHGlobal((IntPtr)p);
	}

	/// <summary>Result buffer for functions that return a pointer to a computed value; the callers
	/// copy it at once.</summary>
	[ThreadStatic] private static double* s_result;

	private static double* Result(double x, double y, double z = 0.0)
	{
		if (s_result == null)
			s_result = (double*)@new(32);
		s_result[0] = x; s_result[1] = y; s_result[2] = z;
		return s_result;
	}

	#region vector helpers on double*
	internal static double Dot(double* a, double* b) { return a[0] * b[0] + a[1] * b[1] + a[2] * b[2]; }
	internal static double Len(double* a) { return Math.Sqrt(Dot(a, a)); }
	internal static void Copy(double* d, double* s, int n) { for (int i = 0; i < n; i++) d[i] = s[i]; }
	internal static void Set(double* d, double x, double y, double z) { d[0] = x; d[1] = y; d[2] = z; }
	internal static void Cross(double* r, double* a, double* b)
	{
		double x = a[1] * b[2] - a[2] * b[1], y = a[2] * b[0] - a[0] * b[2], z = a[0] * b[1] - a[1] * b[0];
		Set(r, x, y, z);
	}
	internal static bool Unit(double* r, double* a)
	{
		double l = Len(a);
		if (l == 0.0) { Set(r, 0, 0, 0); return false; }
		Set(r, a[0] / l, a[1] / l, a[2] / l);
		return true;
	}
	internal static double Dist(double* a, double* b)
	{
		double x = a[0] - b[0], y = a[1] - b[1], z = a[2] - b[2];
		return Math.Sqrt(x * x + y * y + z * z);
	}
	internal static double Dist2(double* a, double* b)
	{
		double x = a[0] - b[0], y = a[1] - b[1];
		return Math.Sqrt(x * x + y * y);
	}
	/// <summary>Unit vector perpendicular to n: the world axis least along n, made perpendicular
	/// (the x axis for a normal along z).</summary>
	internal static void Perp(double* r, double* n)
	{
		double* u = stackalloc double[3];
		Unit(u, n);
		double x = Math.Abs(u[0]), y = Math.Abs(u[1]), z = Math.Abs(u[2]);
		if (x <= y && x <= z) Set(r, 1, 0, 0); else if (y <= z) Set(r, 0, 1, 0); else Set(r, 0, 0, 1);
		double d = Dot(r, u);
		Set(r, r[0] - d * u[0], r[1] - d * u[1], r[2] - d * u[2]);
		Unit(r, r);
	}
	/// <summary>Rotates v by angle about the unit axis k (Rodrigues).</summary>
	internal static void Rotate(double* v, double angle, double* k)
	{
		double c = Math.Cos(angle), s = Math.Sin(angle), d = Dot(k, v);
		double* kv = stackalloc double[3];
		Cross(kv, k, v);
		for (int i = 0; i < 3; i++)
			v[i] = v[i] * c + kv[i] * s + k[i] * d * (1 - c);
	}
	/// <summary>Angle from a to b, counter-clockwise about n, in [0, 2pi).</summary>
	internal static double AngleAbout(double* a, double* b, double* n)
	{
		double* c = stackalloc double[3];
		Cross(c, a, b);
		double ang = Math.Atan2(Dot(c, n) / Math.Max(Len(n), double.Epsilon), Dot(a, b));
		return ang < 0 ? ang + 2 * Math.PI : ang;
	}
	internal static double Angle(double* a, double* b)
	{
		double* c = stackalloc double[3];
		Cross(c, a, b);
		return Math.Atan2(Len(c), Dot(a, b));
	}
	internal static double EqPoint(AstGeomTol* tol) { return tol == null ? DefaultEqualPoint : ((double*)tol)[0]; }
	internal static double EqVector(AstGeomTol* tol) { return tol == null ? DefaultEqualVector : ((double*)tol)[1]; }
	#endregion

	#region tolerance
	internal static double AstGeomTol_equalPoint(AstGeomTol* t) { return ((double*)t)[0]; }
	internal static void AstGeomTol_setEqualPoint(AstGeomTol* t, double v) { ((double*)t)[0] = v; }
	internal static double AstGeomTol_equalVector(AstGeomTol* t) { return ((double*)t)[1]; }
	internal static void AstGeomTol_setEqualVector(AstGeomTol* t, double v) { ((double*)t)[1] = v; }
	internal static void AstGeomTol_assign(AstGeomTol* t, AstGeomTol* s) { Copy((double*)t, (double*)s, 2); }
	#endregion

	#region 3D points
	internal static AstGeomPoint3d* AstGeomPoint3d_construct(AstGeomPoint3d* p) { Set((double*)p, 0, 0, 0); return p; }
	internal static AstGeomPoint3d* AstGeomPoint3d_construct(AstGeomPoint3d* p, AstGeomPoint3d* s) { Copy((double*)p, (double*)s, 3); return p; }
	internal static AstGeomPoint3d* AstGeomPoint3d_construct(AstGeomPoint3d* p, double x, double y, double z) { Set((double*)p, x, y, z); return p; }
	internal static void AstGeomPoint3d_assign(AstGeomPoint3d* p, AstGeomPoint3d* s) { Copy((double*)p, (double*)s, 3); }
	internal static bool AstGeomPoint3d_isEqualTo(AstGeomPoint3d* a, AstGeomPoint3d* b, AstGeomTol* tol) { return Dist((double*)a, (double*)b) <= EqPoint(tol); }
	internal static bool AstGeomPoint3d_operatorEquals(AstGeomPoint3d* a, AstGeomPoint3d* b) { return AstGeomPoint3d_isEqualTo(a, b, null); }
	internal static bool AstGeomPoint3d_operatorNotEquals(AstGeomPoint3d* a, AstGeomPoint3d* b) { return !AstGeomPoint3d_isEqualTo(a, b, null); }
	internal static double AstGeomPoint3d_distanceTo(AstGeomPoint3d* a, AstGeomPoint3d* b) { return Dist((double*)a, (double*)b); }
	internal static double AstGeomPoint3d_dotProduct(AstGeomPoint3d* p, AstGeomVector3d* v) { return Dot((double*)p, (double*)v); }
	internal static void AstGeomPoint3d_add(AstGeomPoint3d* p, AstGeomVector3d* v)
	{
		double* a = (double*)p, b = (double*)v;
		Set(a, a[0] + b[0], a[1] + b[1], a[2] + b[2]);
	}
	internal static void AstGeomPoint3d_set(AstGeomPoint3d* p, double x, double y, double z) { Set((double*)p, x, y, z); }
	internal static void AstGeomPoint3d_scaleBy(AstGeomPoint3d* p, double f, AstGeomPoint3d* wrt)
	{
		double* a = (double*)p, c = (double*)wrt;
		Set(a, c[0] + (a[0] - c[0]) * f, c[1] + (a[1] - c[1]) * f, c[2] + (a[2] - c[2]) * f);
	}
	internal static void AstGeomPoint3d_rotateBy(AstGeomPoint3d* p, double angle, AstGeomVector3d* axis, AstGeomPoint3d* wrt)
	{
		double* a = (double*)p, c = (double*)wrt, k = stackalloc double[3];
		Unit(k, (double*)axis);
		Set(a, a[0] - c[0], a[1] - c[1], a[2] - c[2]);
		Rotate(a, angle, k);
		Set(a, a[0] + c[0], a[1] + c[1], a[2] + c[2]);
	}
	internal static void AstGeomPoint3d_transformBy(AstGeomPoint3d* p, AstGeomMatrix3d* m) { XformPoint((double*)m, (double*)p); }
	#endregion

	#region 2D points
	internal static void AstGeomPoint2d_set(AstGeomPoint2d* p, double x, double y) { double* a = (double*)p; a[0] = x; a[1] = y; }
	internal static void AstGeomPoint2d_assign(AstGeomPoint2d* p, AstGeomPoint2d* s) { Copy((double*)p, (double*)s, 2); }
	internal static double AstGeomPoint2d_distanceTo(AstGeomPoint2d* a, AstGeomPoint2d* b) { return Dist2((double*)a, (double*)b); }
	internal static bool AstGeomPoint2d_isEqualTo(AstGeomPoint2d* a, AstGeomPoint2d* b, AstGeomTol* tol) { return AstGeomPoint2d_distanceTo(a, b) <= EqPoint(tol); }
	internal static bool AstGeomPoint2d_operatorEquals(AstGeomPoint2d* a, AstGeomPoint2d* b) { return AstGeomPoint2d_isEqualTo(a, b, null); }
	internal static bool AstGeomPoint2d_operatorNotEquals(AstGeomPoint2d* a, AstGeomPoint2d* b) { return !AstGeomPoint2d_isEqualTo(a, b, null); }
	internal static void AstGeomPoint2d_scaleBy(AstGeomPoint2d* p, double f, AstGeomPoint2d* wrt)
	{
		double* a = (double*)p, c = (double*)wrt;
		a[0] = c[0] + (a[0] - c[0]) * f; a[1] = c[1] + (a[1] - c[1]) * f;
	}
	internal static void AstGeomPoint2d_rotateBy(AstGeomPoint2d* p, double angle, AstGeomPoint2d* wrt)
	{
		double* a = (double*)p, c = (double*)wrt;
		double x = a[0] - c[0], y = a[1] - c[1], cs = Math.Cos(angle), sn = Math.Sin(angle);
		a[0] = c[0] + x * cs - y * sn; a[1] = c[1] + x * sn + y * cs;
	}
	internal static void AstGeomPoint2d_transformBy(AstGeomPoint2d* p, AstGeomMatrix2d* m) { Xform2((double*)m, (double*)p, 1.0); }
	internal static void AstGeomPoint2d_setToProduct(AstGeomPoint2d* p, AstGeomMatrix2d* m, AstGeomPoint2d* s) { AstGeomPoint2d_assign(p, s); AstGeomPoint2d_transformBy(p, m); }
	internal static void AstGeomPoint2d_setToSum(AstGeomPoint2d* p, AstGeomPoint2d* s, AstGeomVector2d* v)
	{
		double* a = (double*)p, b = (double*)s, c = (double*)v;
		a[0] = b[0] + c[0]; a[1] = b[1] + c[1];
	}
	#endregion

	#region 3D vectors
	internal static void AstGeomVector3d_assign(AstGeomVector3d* v, AstGeomVector3d* s) { Copy((double*)v, (double*)s, 3); }
	internal static void AstGeomVector3d_set(AstGeomVector3d* v, double x, double y, double z) { Set((double*)v, x, y, z); }
	internal static double AstGeomVector3d_dotProduct(AstGeomVector3d* a, AstGeomVector3d* b) { return Dot((double*)a, (double*)b); }
	internal static double AstGeomVector3d_lengthSqrd(AstGeomVector3d* v) { return Dot((double*)v, (double*)v); }
	internal static double AstGeomVector3d_length(AstGeomVector3d* v) { return Len((double*)v); }
	internal static void AstGeomVector3d_normalize(AstGeomVector3d* v, AstGeomTol* tol) { if (Len((double*)v) > EqVector(tol)) Unit((double*)v, (double*)v); }
	internal static void AstGeomVector3d_negate(AstGeomVector3d* v) { double* a = (double*)v; Set(a, -a[0], -a[1], -a[2]); }
	internal static bool AstGeomVector3d_isZeroLength(AstGeomVector3d* v, AstGeomTol* tol) { return Len((double*)v) <= EqVector(tol); }
	internal static bool AstGeomVector3d_isEqualTo(AstGeomVector3d* a, AstGeomVector3d* b, AstGeomTol* tol)
	{
		double* d = stackalloc double[3];
		double* x = (double*)a, y = (double*)b;
		Set(d, x[0] - y[0], x[1] - y[1], x[2] - y[2]);
		return Len(d) <= EqVector(tol);
	}
	internal static bool AstGeomVector3d_operatorEquals(AstGeomVector3d* a, AstGeomVector3d* b) { return AstGeomVector3d_isEqualTo(a, b, null); }
	internal static bool AstGeomVector3d_operatorNotEquals(AstGeomVector3d* a, AstGeomVector3d* b) { return !AstGeomVector3d_isEqualTo(a, b, null); }
	/// <summary>Sine of the angle between the directions is within the tolerance.</summary>
	internal static bool AstGeomVector3d_isParallelTo(AstGeomVector3d* a, AstGeomVector3d* b, AstGeomTol* tol)
	{
		double* ua = stackalloc double[3], ub = stackalloc double[3], c = stackalloc double[3];
		if (!Unit(ua, (double*)a) || !Unit(ub, (double*)b)) return false;
		Cross(c, ua, ub);
		return Len(c) <= EqVector(tol);
	}
	internal static bool AstGeomVector3d_isCodirectionalTo(AstGeomVector3d* a, AstGeomVector3d* b, AstGeomTol* tol) { return AstGeomVector3d_isParallelTo(a, b, tol) && AstGeomVector3d_dotProduct(a, b) > 0; }
	internal static bool AstGeomVector3d_isPerpendicularTo(AstGeomVector3d* a, AstGeomVector3d* b, AstGeomTol* tol)
	{
		double* ua = stackalloc double[3], ub = stackalloc double[3];
		if (!Unit(ua, (double*)a) || !Unit(ub, (double*)b)) return false;
		return Math.Abs(Dot(ua, ub)) <= EqVector(tol);
	}
	internal static int AstGeomVector3d_largestElement(AstGeomVector3d* v)
	{
		double* a = (double*)v;
		int i = Math.Abs(a[1]) > Math.Abs(a[0]) ? 1 : 0;
		return Math.Abs(a[2]) > Math.Abs(a[i]) ? 2 : i;
	}
	internal static double AstGeomVector3d_angleTo(AstGeomVector3d* a, AstGeomVector3d* b) { return Angle((double*)a, (double*)b); }
	internal static double AstGeomVector3d_angleTo(AstGeomVector3d* a, AstGeomVector3d* b, AstGeomVector3d* reference) { return AngleAbout((double*)a, (double*)b, (double*)reference); }
	/// <summary>Angle between the vector and the plane, in [0, pi/2].</summary>
	internal static double AstGeomVector3d_angleTo(AstGeomVector3d* a, AstGeomPlane* pl)
	{
		double ang = Angle((double*)a, (double*)pl);
		return Math.Abs(Math.PI / 2 - ang);
	}
	/// <summary>Angle of the vector projected into the plane, from the plane's x axis about its normal.</summary>
	internal static double AstGeomVector3d_angleOnPlane(AstGeomVector3d* a, AstGeomPlane* pl)
	{
		double* n = stackalloc double[3], x = stackalloc double[3];
		Unit(n, (double*)pl);
		Perp(x, n);
		return AngleAbout(x, (double*)a, n);
	}
	internal static void AstGeomVector3d_rotateBy(AstGeomVector3d* v, double angle, AstGeomVector3d* axis)
	{
		double* k = stackalloc double[3];
		Unit(k, (double*)axis);
		Rotate((double*)v, angle, k);
	}
	internal static void AstGeomVector3d_transformBy(AstGeomVector3d* v, AstGeomMatrix3d* m) { XformVector((double*)m, (double*)v); }
	#endregion

	#region 2D vectors
	internal static void AstGeomVector2d_assign(AstGeomVector2d* v, AstGeomVector2d* s) { Copy((double*)v, (double*)s, 2); }
	internal static void AstGeomVector2d_set(AstGeomVector2d* v, double x, double y) { double* a = (double*)v; a[0] = x; a[1] = y; }
	internal static double AstGeomVector2d_dotProduct(AstGeomVector2d* a, AstGeomVector2d* b) { double* x = (double*)a, y = (double*)b; return x[0] * y[0] + x[1] * y[1]; }
	internal static double AstGeomVector2d_lengthSqrd(AstGeomVector2d* v) { return AstGeomVector2d_dotProduct(v, v); }
	internal static double AstGeomVector2d_length(AstGeomVector2d* v) { return Math.Sqrt(AstGeomVector2d_dotProduct(v, v)); }
	private static double Cross2(double* a, double* b) { return a[0] * b[1] - a[1] * b[0]; }
	internal static bool AstGeomVector2d_isZeroLength(AstGeomVector2d* v, AstGeomTol* tol) { return AstGeomVector2d_length(v) <= EqVector(tol); }
	internal static bool AstGeomVector2d_isUnitLength(AstGeomVector2d* v, AstGeomTol* tol) { return Math.Abs(AstGeomVector2d_length(v) - 1.0) <= EqVector(tol); }
	internal static bool AstGeomVector2d_isEqualTo(AstGeomVector2d* a, AstGeomVector2d* b, AstGeomTol* tol)
	{
		double* x = (double*)a, y = (double*)b;
		return Math.Sqrt((x[0] - y[0]) * (x[0] - y[0]) + (x[1] - y[1]) * (x[1] - y[1])) <= EqVector(tol);
	}
	internal static bool AstGeomVector2d_operatorEquals(AstGeomVector2d* a, AstGeomVector2d* b) { return AstGeomVector2d_isEqualTo(a, b, null); }
	internal static bool AstGeomVector2d_operatorNotEquals(AstGeomVector2d* a, AstGeomVector2d* b) { return !AstGeomVector2d_isEqualTo(a, b, null); }
	internal static bool AstGeomVector2d_isParallelTo(AstGeomVector2d* a, AstGeomVector2d* b, AstGeomTol* tol)
	{
		double la = AstGeomVector2d_length(a), lb = AstGeomVector2d_length(b);
		if (la == 0 || lb == 0) return false;
		return Math.Abs(Cross2((double*)a, (double*)b)) / (la * lb) <= EqVector(tol);
	}
	internal static bool AstGeomVector2d_isCodirectionalTo(AstGeomVector2d* a, AstGeomVector2d* b, AstGeomTol* tol) { return AstGeomVector2d_isParallelTo(a, b, tol) && AstGeomVector2d_dotProduct(a, b) > 0; }
	internal static bool AstGeomVector2d_isPerpendicularTo(AstGeomVector2d* a, AstGeomVector2d* b, AstGeomTol* tol)
	{
		double la = AstGeomVector2d_length(a), lb = AstGeomVector2d_length(b);
		if (la == 0 || lb == 0) return false;
		return Math.Abs(AstGeomVector2d_dotProduct(a, b)) / (la * lb) <= EqVector(tol);
	}
	internal static void AstGeomVector2d_normalize(AstGeomVector2d* v, AstGeomTol* tol)
	{
		double l = AstGeomVector2d_length(v);
		if (l > EqVector(tol)) { double* a = (double*)v; a[0] /= l; a[1] /= l; }
	}
	internal static void AstGeomVector2d_negate(AstGeomVector2d* v) { double* a = (double*)v; a[0] = -a[0]; a[1] = -a[1]; }
	internal static void AstGeomVector2d_setToSum(AstGeomVector2d* v, AstGeomVector2d* a, AstGeomVector2d* b)
	{
		double* r = (double*)v, x = (double*)a, y = (double*)b;
		double rx = x[0] + y[0], ry = x[1] + y[1];
		r[0] = rx; r[1] = ry;
	}
	internal static void AstGeomVector2d_setToProduct(AstGeomVector2d* v, AstGeomVector2d* a, double f)
	{
		double* r = (double*)v, x = (double*)a;
		double rx = x[0] * f, ry = x[1] * f;
		r[0] = rx; r[1] = ry;
	}
	internal static void AstGeomVector2d_setToProduct(AstGeomVector2d* v, AstGeomMatrix2d* m, AstGeomVector2d* a) { AstGeomVector2d_assign(v, a); AstGeomVector2d_transformBy(v, m); }
	/// <summary>Reflects v in the line of direction l.</summary>
	internal static void AstGeomVector2d_mirror(AstGeomVector2d* v, AstGeomVector2d* l)
	{
		double* a = (double*)v, u = (double*)l;
		double ll = u[0] * u[0] + u[1] * u[1];
		if (ll == 0) return;
		double d = 2 * (a[0] * u[0] + a[1] * u[1]) / ll;
		a[0] = d * u[0] - a[0]; a[1] = d * u[1] - a[1];
	}
	internal static void AstGeomVector2d_rotateBy(AstGeomVector2d* v, double angle)
	{
		double* a = (double*)v;
		double cs = Math.Cos(angle), sn = Math.Sin(angle), x = a[0], y = a[1];
		a[0] = x * cs - y * sn; a[1] = x * sn + y * cs;
	}
	internal static void AstGeomVector2d_transformBy(AstGeomVector2d* v, AstGeomMatrix2d* m) { Xform2((double*)m, (double*)v, 0.0); }
	/// <summary>Angle of the vector from the x axis, in [0, 2pi).</summary>
	internal static double AstGeomVector2d_angle(AstGeomVector2d* v)
	{
		double* a = (double*)v;
		double ang = Math.Atan2(a[1], a[0]);
		return ang < 0 ? ang + 2 * Math.PI : ang;
	}
	/// <summary>Angle between the two vectors; unsigned in [0, pi], or counter-clockwise in [0, 2pi)
	/// when the first flag is false.</summary>
	internal static double AstGeomVector2d_angleTo(AstGeomVector2d* a, AstGeomVector2d* b, bool unsigned, bool clockwise)
	{
		double* x = (double*)a, y = (double*)b;
		double ang = Math.Atan2(Cross2(x, y), x[0] * y[0] + x[1] * y[1]);
		if (unsigned) return Math.Abs(ang);
		if (clockwise) ang = -ang;
		return ang < 0 ? ang + 2 * Math.PI : ang;
	}
	#endregion

	#region 4x4 matrices (row-major, points as columns)
	internal static void Identity(double* m, int n)
	{
		for (int i = 0; i < n * n; i++) m[i] = (i % (n + 1) == 0) ? 1.0 : 0.0;
	}
	internal static void XformPoint(double* m, double* p)
	{
		double x = p[0], y = p[1], z = p[2];
		for (int r = 0; r < 3; r++) p[r] = m[r * 4] * x + m[r * 4 + 1] * y + m[r * 4 + 2] * z + m[r * 4 + 3];
	}
	internal static void XformVector(double* m, double* p)
	{
		double x = p[0], y = p[1], z = p[2];
		for (int r = 0; r < 3; r++) p[r] = m[r * 4] * x + m[r * 4 + 1] * y + m[r * 4 + 2] * z;
	}
	private static void Xform2(double* m, double* p, double w)
	{
		double x = p[0], y = p[1];
		p[0] = m[0] * x + m[1] * y + m[2] * w;
		p[1] = m[3] * x + m[4] * y + m[5] * w;
	}
	/// <summary>r = a * b for n x n matrices; r may be a or b.</summary>
	internal static void Mult(double* r, double* a, double* b, int n)
	{
		double* t = stackalloc double[16];
		for (int i = 0; i < n; i++)
			for (int j = 0; j < n; j++)
			{
				double s = 0;
				for (int k = 0; k < n; k++) s += a[i * n + k] * b[k * n + j];
				t[i * n + j] = s;
			}
		Copy(r, t, n * n);
	}
	/// <summary>Gauss-Jordan inverse in place; returns false (matrix unchanged) when singular.</summary>
	internal static bool Invert(double* m, int n)
	{
		double* a = stackalloc double[16], inv = stackalloc double[16];
		Copy(a, m, n * n);
		Identity(inv, n);
		for (int c = 0; c < n; c++)
		{
			int p = c;
			for (int r = c + 1; r < n; r++) if (Math.Abs(a[r * n + c]) > Math.Abs(a[p * n + c])) p = r;
			if (a[p * n + c] == 0.0) return false;
			for (int k = 0; k < n; k++)
			{
				double t = a[c * n + k]; a[c * n + k] = a[p * n + k]; a[p * n + k] = t;
				t = inv[c * n + k]; inv[c * n + k] = inv[p * n + k]; inv[p * n + k] = t;
			}
			double d = a[c * n + c];
			for (int k = 0; k < n; k++) { a[c * n + k] /= d; inv[c * n + k] /= d; }
			for (int r = 0; r < n; r++)
			{
				if (r == c) continue;
				double f = a[r * n + c];
				for (int k = 0; k < n; k++) { a[r * n + k] -= f * a[c * n + k]; inv[r * n + k] -= f * inv[c * n + k]; }
			}
		}
		Copy(m, inv, n * n);
		return true;
	}
	internal static double Det(double* m, int n)
	{
		double* a = stackalloc double[16];
		Copy(a, m, n * n);
		double det = 1;
		for (int c = 0; c < n; c++)
		{
			int p = c;
			for (int r = c + 1; r < n; r++) if (Math.Abs(a[r * n + c]) > Math.Abs(a[p * n + c])) p = r;
			if (a[p * n + c] == 0.0) return 0.0;
			if (p != c) { det = -det; for (int k = 0; k < n; k++) { double t = a[c * n + k]; a[c * n + k] = a[p * n + k]; a[p * n + k] = t; } }
			det *= a[c * n + c];
			for (int r = c + 1; r < n; r++)
			{
				double f = a[r * n + c] / a[c * n + c];
				for (int k = c; k < n; k++) a[r * n + k] -= f * a[c * n + k];
			}
		}
		return det;
	}
	private static void Transpose(double* m, int n)
	{
		for (int i = 0; i < n; i++)
			for (int j = i + 1; j < n; j++) { double t = m[i * n + j]; m[i * n + j] = m[j * n + i]; m[j * n + i] = t; }
	}
	private static bool Equal(double* a, double* b, int n, double tol)
	{
		for (int i = 0; i < n * n; i++) if (Math.Abs(a[i] - b[i]) > tol) return false;
		return true;
	}
	/// <summary>Columns of the linear part (size k = n - 1) mutually perpendicular; uniScaled also
	/// asks for equal lengths.</summary>
	private static bool ScaledOrtho(double* m, int n, double tol, bool uniScaled)
	{
		int k = n - 1;
		double* len = stackalloc double[3];
		for (int i = 0; i < k; i++)
		{
			double s = 0;
			for (int r = 0; r < k; r++) s += m[r * n + i] * m[r * n + i];
			len[i] = Math.Sqrt(s);
			if (len[i] <= tol) return false;
		}
		for (int i = 0; i < k; i++)
			for (int j = i + 1; j < k; j++)
			{
				double s = 0;
				for (int r = 0; r < k; r++) s += m[r * n + i] * m[r * n + j];
				if (Math.Abs(s) / (len[i] * len[j]) > tol) return false;
				if (uniScaled && Math.Abs(len[i] - len[j]) > tol * len[i]) return false;
			}
		return true;
	}
	private static double Scale(double* m, int n)
	{
		double max = 0;
		for (int i = 0; i < n - 1; i++)
		{
			double s = 0;
			for (int r = 0; r < n - 1; r++) s += m[r * n + i] * m[r * n + i];
			max = Math.Max(max, Math.Sqrt(s));
		}
		return max;
	}

	internal static AstGeomMatrix3d* AstGeomMatrix3d_construct(AstGeomMatrix3d* m) { Identity((double*)m, 4); return m; }
	internal static AstGeomMatrix3d* AstGeomMatrix3d_construct(AstGeomMatrix3d* m, AstGeomMatrix3d* s) { Copy((double*)m, (double*)s, 16); return m; }
	internal static void AstGeomMatrix3d_assign(AstGeomMatrix3d* m, AstGeomMatrix3d* s) { Copy((double*)m, (double*)s, 16); }
	internal static void AstGeomMatrix3d_setToIdentity(AstGeomMatrix3d* m) { Identity((double*)m, 4); }
	internal static void AstGeomMatrix3d_preMultBy(AstGeomMatrix3d* m, AstGeomMatrix3d* left) { Mult((double*)m, (double*)left, (double*)m, 4); }
	internal static void AstGeomMatrix3d_postMultBy(AstGeomMatrix3d* m, AstGeomMatrix3d* right) { Mult((double*)m, (double*)m, (double*)right, 4); }
	internal static void AstGeomMatrix3d_invert(AstGeomMatrix3d* m) { Invert((double*)m, 4); }
	internal static bool AstGeomMatrix3d_isSingular(AstGeomMatrix3d* m, AstGeomTol* tol) { return Math.Abs(Det((double*)m, 4)) <= EqVector(tol); }
	internal static void AstGeomMatrix3d_transpose(AstGeomMatrix3d* m) { Transpose((double*)m, 4); }
	internal static bool AstGeomMatrix3d_isEqualTo(AstGeomMatrix3d* a, AstGeomMatrix3d* b, AstGeomTol* tol) { return Equal((double*)a, (double*)b, 4, EqVector(tol)); }
	internal static bool AstGeomMatrix3d_operatorEquals(AstGeomMatrix3d* a, AstGeomMatrix3d* b) { return AstGeomMatrix3d_isEqualTo(a, b, null); }
	internal static bool AstGeomMatrix3d_operatorNotEquals(AstGeomMatrix3d* a, AstGeomMatrix3d* b) { return !AstGeomMatrix3d_isEqualTo(a, b, null); }
	internal static bool AstGeomMatrix3d_isUniScaledOrtho(AstGeomMatrix3d* m, AstGeomTol* tol) { return ScaledOrtho((double*)m, 4, EqVector(tol), true); }
	internal static bool AstGeomMatrix3d_isScaledOrtho(AstGeomMatrix3d* m, AstGeomTol* tol) { return ScaledOrtho((double*)m, 4, EqVector(tol), false); }
	internal static double AstGeomMatrix3d_det(AstGeomMatrix3d* m) { return Det((double*)m, 4); }
	internal static double AstGeomMatrix3d_scale(AstGeomMatrix3d* m) { return Scale((double*)m, 4); }
	internal static void AstGeomMatrix3d_setTranslation(AstGeomMatrix3d* m, AstGeomVector3d* v)
	{
		double* a = (double*)m, t = (double*)v;
		a[3] = t[0]; a[7] = t[1]; a[11] = t[2];
	}
	internal static void AstGeomMatrix3d_setToTranslation(AstGeomMatrix3d* m, AstGeomVector3d* v) { AstGeomMatrix3d_setToIdentity(m); AstGeomMatrix3d_setTranslation(m, v); }
	/// <summary>Matrix that maps the world axes onto the given system.</summary>
	internal static void CoordSystem(double* a, double* o, double* x, double* y, double* z)
	{
		Identity(a, 4);
		for (int r = 0; r < 3; r++) { a[r * 4] = x[r]; a[r * 4 + 1] = y[r]; a[r * 4 + 2] = z[r]; a[r * 4 + 3] = o[r]; }
	}
	internal static void AstGeomMatrix3d_setCoordSystem(AstGeomMatrix3d* m, AstGeomPoint3d* o, AstGeomVector3d* x, AstGeomVector3d* y, AstGeomVector3d* z)
	{
		CoordSystem((double*)m, (double*)o, (double*)x, (double*)y, (double*)z);
	}
	/// <summary>Linear part l, then the translation that keeps the center c fixed.</summary>
	private static void AboutCenter(double* a, double* c)
	{
		double* t = stackalloc double[3];
		Copy(t, c, 3);
		XformVector(a, t);
		a[3] = c[0] - t[0]; a[7] = c[1] - t[1]; a[11] = c[2] - t[2];
	}
	internal static void AstGeomMatrix3d_setToRotation(AstGeomMatrix3d* m, double angle, AstGeomVector3d* axis, AstGeomPoint3d* center)
	{
		double* a = (double*)m, k = stackalloc double[3], e = stackalloc double[3];
		Unit(k, (double*)axis);
		Identity(a, 4);
		for (int c = 0; c < 3; c++)
		{
			Set(e, c == 0 ? 1 : 0, c == 1 ? 1 : 0, c == 2 ? 1 : 0);
			Rotate(e, angle, k);
			for (int r = 0; r < 3; r++) a[r * 4 + c] = e[r];
		}
		AboutCenter(a, (double*)center);
	}
	internal static void AstGeomMatrix3d_setToScaling(AstGeomMatrix3d* m, double s, AstGeomPoint3d* center)
	{
		double* a = (double*)m;
		Identity(a, 4);
		a[0] = a[5] = a[10] = s;
		AboutCenter(a, (double*)center);
	}
	internal static void AstGeomMatrix3d_setToMirroring(AstGeomMatrix3d* m, AstGeomPoint3d* p)
	{
		double* a = (double*)m;
		Identity(a, 4);
		a[0] = a[5] = a[10] = -1;
		AboutCenter(a, (double*)p);
	}
	/// <summary>Reflection in a line: 2 d d^T - I about a point of the line.</summary>
	internal static void AstGeomMatrix3d_setToMirroring(AstGeomMatrix3d* m, AstGeomLine3d* line)
	{
		double* a = (double*)m, l = (double*)line, d = stackalloc double[3];
		Unit(d, l + 4);
		Identity(a, 4);
		for (int r = 0; r < 3; r++)
			for (int c = 0; c < 3; c++) a[r * 4 + c] = 2 * d[r] * d[c] - (r == c ? 1 : 0);
		AboutCenter(a, l + 1);
	}
	/// <summary>Reflection in a plane: I - 2 n n^T about the plane's origin.</summary>
	internal static void AstGeomMatrix3d_setToMirroring(AstGeomMatrix3d* m, AstGeomPlane* pl)
	{
		double* a = (double*)m, n = stackalloc double[3];
		Unit(n, (double*)pl);
		Identity(a, 4);
		for (int r = 0; r < 3; r++)
			for (int c = 0; c < 3; c++) a[r * 4 + c] = (r == c ? 1 : 0) - 2 * n[r] * n[c];
		AboutCenter(a, (double*)AstGeomPlane_origin(pl));
	}
	internal static void AstGeomMatrix3d_setToAlignCoordSys(AstGeomMatrix3d* m, AstGeomPoint3d* fo, AstGeomVector3d* fx, AstGeomVector3d* fy, AstGeomVector3d* fz,
		AstGeomPoint3d* to, AstGeomVector3d* tx, AstGeomVector3d* ty, AstGeomVector3d* tz)
	{
		double* from = stackalloc double[16];
		CoordSystem(from, (double*)fo, (double*)fx, (double*)fy, (double*)fz);
		Invert(from, 4);
		CoordSystem((double*)m, (double*)to, (double*)tx, (double*)ty, (double*)tz);
		Mult((double*)m, (double*)m, from, 4);
	}
	/// <summary>Maps the world XY plane onto the plane through o with normal n.</summary>
	private static void PlaneToWorld(double* a, double* o, double* normal)
	{
		double* z = stackalloc double[3], x = stackalloc double[3], y = stackalloc double[3];
		Unit(z, normal);
		Perp(x, z);
		Cross(y, z, x);
		CoordSystem(a, o, x, y, z);
	}
	internal static void AstGeomMatrix3d_setToPlaneToWorld(AstGeomMatrix3d* m, AstGeomPlane* pl) { PlaneToWorld((double*)m, (double*)AstGeomPlane_origin(pl), (double*)pl); }
	internal static void AstGeomMatrix3d_setToPlaneToWorld(AstGeomMatrix3d* m, AstGeomVector3d* n)
	{
		double* o = stackalloc double[3];
		Set(o, 0, 0, 0);
		PlaneToWorld((double*)m, o, (double*)n);
	}
	#endregion

	#region 3x3 matrices
	internal static AstGeomMatrix2d* AstGeomMatrix2d_construct(AstGeomMatrix2d* m) { Identity((double*)m, 3); return m; }
	internal static AstGeomMatrix2d* AstGeomMatrix2d_construct(AstGeomMatrix2d* m, AstGeomMatrix2d* s) { Copy((double*)m, (double*)s, 9); return m; }
	internal static void AstGeomMatrix2d_assign(AstGeomMatrix2d* m, AstGeomMatrix2d* s) { Copy((double*)m, (double*)s, 9); }
	internal static void AstGeomMatrix2d_setToIdentity(AstGeomMatrix2d* m) { Identity((double*)m, 3); }
	internal static void AstGeomMatrix2d_preMultBy(AstGeomMatrix2d* m, AstGeomMatrix2d* left) { Mult((double*)m, (double*)left, (double*)m, 3); }
	internal static void AstGeomMatrix2d_postMultBy(AstGeomMatrix2d* m, AstGeomMatrix2d* right) { Mult((double*)m, (double*)m, (double*)right, 3); }
	internal static void AstGeomMatrix2d_setToProduct(AstGeomMatrix2d* m, AstGeomMatrix2d* a, AstGeomMatrix2d* b) { Mult((double*)m, (double*)a, (double*)b, 3); }
	internal static void AstGeomMatrix2d_invert(AstGeomMatrix2d* m) { Invert((double*)m, 3); }
	internal static bool AstGeomMatrix2d_isSingular(AstGeomMatrix2d* m, AstGeomTol* tol) { return Math.Abs(Det((double*)m, 3)) <= EqVector(tol); }
	internal static void AstGeomMatrix2d_transpose(AstGeomMatrix2d* m) { Transpose((double*)m, 3); }
	internal static bool AstGeomMatrix2d_isEqualTo(AstGeomMatrix2d* a, AstGeomMatrix2d* b, AstGeomTol* tol) { return Equal((double*)a, (double*)b, 3, EqVector(tol)); }
	internal static bool AstGeomMatrix2d_operatorEquals(AstGeomMatrix2d* a, AstGeomMatrix2d* b) { return AstGeomMatrix2d_isEqualTo(a, b, null); }
	internal static bool AstGeomMatrix2d_operatorNotEquals(AstGeomMatrix2d* a, AstGeomMatrix2d* b) { return !AstGeomMatrix2d_isEqualTo(a, b, null); }
	internal static bool AstGeomMatrix2d_isUniScaledOrtho(AstGeomMatrix2d* m, AstGeomTol* tol) { return ScaledOrtho((double*)m, 3, EqVector(tol), true); }
	internal static bool AstGeomMatrix2d_isScaledOrtho(AstGeomMatrix2d* m, AstGeomTol* tol) { return ScaledOrtho((double*)m, 3, EqVector(tol), false); }
	internal static double AstGeomMatrix2d_scale(AstGeomMatrix2d* m) { return Scale((double*)m, 3); }
	internal static double AstGeomMatrix2d_det(AstGeomMatrix2d* m) { return Det((double*)m, 3); }
	internal static void AstGeomMatrix2d_setTranslation(AstGeomMatrix2d* m, AstGeomVector2d* v) { double* a = (double*)m, t = (double*)v; a[2] = t[0]; a[5] = t[1]; }
	internal static void AstGeomMatrix2d_setToTranslation(AstGeomMatrix2d* m, AstGeomVector2d* v) { AstGeomMatrix2d_setToIdentity(m); AstGeomMatrix2d_setTranslation(m, v); }
	internal static void AstGeomMatrix2d_setCoordSystem(AstGeomMatrix2d* m, AstGeomPoint2d* o, AstGeomVector2d* e0, AstGeomVector2d* e1)
	{
		double* a = (double*)m, p = (double*)o, x = (double*)e0, y = (double*)e1;
		Identity(a, 3);
		a[0] = x[0]; a[3] = x[1]; a[1] = y[0]; a[4] = y[1]; a[2] = p[0]; a[5] = p[1];
	}
	private static void AboutCenter2(double* a, double* c)
	{
		double x = a[0] * c[0] + a[1] * c[1], y = a[3] * c[0] + a[4] * c[1];
		a[2] = c[0] - x; a[5] = c[1] - y;
	}
	internal static void AstGeomMatrix2d_setToRotation(AstGeomMatrix2d* m, double angle, AstGeomPoint2d* c)
	{
		double* a = (double*)m;
		Identity(a, 3);
		a[0] = a[4] = Math.Cos(angle); a[3] = Math.Sin(angle); a[1] = -a[3];
		AboutCenter2(a, (double*)c);
	}
	internal static void AstGeomMatrix2d_setToScaling(AstGeomMatrix2d* m, double s, AstGeomPoint2d* c)
	{
		double* a = (double*)m;
		Identity(a, 3);
		a[0] = a[4] = s;
		AboutCenter2(a, (double*)c);
	}
	internal static void AstGeomMatrix2d_setToMirroring(AstGeomMatrix2d* m, AstGeomPoint2d* c)
	{
		double* a = (double*)m;
		Identity(a, 3);
		a[0] = a[4] = -1;
		AboutCenter2(a, (double*)c);
	}
	internal static void AstGeomMatrix2d_setToMirroring(AstGeomMatrix2d* m, AstGeomLine2d* line)
	{
		double* a = (double*)m, l = (double*)line;
		double len = Math.Sqrt(l[3] * l[3] + l[4] * l[4]), dx = l[3] / len, dy = l[4] / len;
		Identity(a, 3);
		a[0] = 2 * dx * dx - 1; a[1] = a[3] = 2 * dx * dy; a[4] = 2 * dy * dy - 1;
		AboutCenter2(a, l + 1);
	}
	internal static void AstGeomMatrix2d_setToAlignCoordSys(AstGeomMatrix2d* m, AstGeomPoint2d* fo, AstGeomVector2d* f0, AstGeomVector2d* f1, AstGeomPoint2d* to, AstGeomVector2d* t0, AstGeomVector2d* t1)
	{
		double* from = stackalloc double[9];
		AstGeomMatrix2d_setCoordSystem((AstGeomMatrix2d*)from, fo, f0, f1);
		Invert(from, 3);
		AstGeomMatrix2d_setCoordSystem(m, to, t0, t1);
		Mult((double*)m, (double*)m, from, 3);
	}
	#endregion

	#region planes: a, b, c, d (a x + b y + c z + d = 0), then the origin
	internal static double* AstGeomPlane_coefficientA(AstGeomPlane* p) { return (double*)p; }
	internal static double* AstGeomPlane_coefficientB(AstGeomPlane* p) { return (double*)p + 1; }
	internal static double* AstGeomPlane_coefficientC(AstGeomPlane* p) { return (double*)p + 2; }
	internal static double* AstGeomPlane_coefficientD(AstGeomPlane* p) { return (double*)p + 3; }
	internal static void AstGeomPlane_assign(AstGeomPlane* p, AstGeomPlane* s) { Copy((double*)p, (double*)s, 7); }
	internal static double AstGeomPlane_signedDistanceTo(AstGeomPlane* p, AstGeomPoint3d* pt)
	{
		double* a = (double*)p;
		return (Dot(a, (double*)pt) + a[3]) / Len(a);
	}
	internal static double AstGeomPlane_distanceTo(AstGeomPlane* p, AstGeomPoint3d* pt) { return Math.Abs(AstGeomPlane_signedDistanceTo(p, pt)); }
	internal static void AstGeomPlane_set(AstGeomPlane* p, AstGeomPoint3d* o, AstGeomVector3d* n)
	{
		double* a = (double*)p;
		Unit(a, (double*)n);
		a[3] = -Dot(a, (double*)o);
		Copy(a + 4, (double*)o, 3);
	}
	internal static void AstGeomPlane_set(AstGeomPlane* p, AstGeomPoint3d* o, AstGeomVector3d* u, AstGeomVector3d* v)
	{
		double* n = stackalloc double[3];
		Cross(n, (double*)u, (double*)v);
		AstGeomPlane_set(p, o, (AstGeomVector3d*)n);
	}
	internal static void AstGeomPlane_set(AstGeomPlane* p, AstGeomPoint3d* pu, AstGeomPoint3d* o, AstGeomPoint3d* pv)
	{
		double* u = stackalloc double[3], v = stackalloc double[3], a = (double*)pu, b = (double*)o, c = (double*)pv;
		Set(u, a[0] - b[0], a[1] - b[1], a[2] - b[2]);
		Set(v, c[0] - b[0], c[1] - b[1], c[2] - b[2]);
		AstGeomPlane_set(p, o, (AstGeomVector3d*)u, (AstGeomVector3d*)v);
	}
	/// <summary>Origin of the plane; a stored origin off the plane (after Set(a, b, c, d)) is first
	/// moved onto it.</summary>
	internal static AstGeomPoint3d* AstGeomPlane_origin(AstGeomPlane* p)
	{
		double* a = (double*)p;
		double ll = Dot(a, a), s = (Dot(a, a + 4) + a[3]) / ll;
		if (ll > 0 && s != 0)
			Set(a + 4, a[4] - s * a[0], a[5] - s * a[1], a[6] - s * a[2]);
		return (AstGeomPoint3d*)(a + 4);
	}
	internal static bool AstGeomPlane_isOn(AstGeomPlane* p, AstGeomPoint3d* pt, AstGeomTol* tol) { return AstGeomPlane_distanceTo(p, pt) <= EqPoint(tol); }
	internal static bool AstGeomPlane_isOn(AstGeomPlane* p, AstGeomLine3d* line, AstGeomTol* tol)
	{
		double* l = (double*)line;
		return AstGeomPlane_isOn(p, (AstGeomPoint3d*)(l + 1), tol) && AstGeomVector3d_isPerpendicularTo((AstGeomVector3d*)p, (AstGeomVector3d*)(l + 4), tol);
	}
	internal static bool AstGeomPlane_isParallelTo(AstGeomPlane* p, AstGeomPlane* q, AstGeomTol* tol) { return AstGeomVector3d_isParallelTo((AstGeomVector3d*)p, (AstGeomVector3d*)q, tol); }
	internal static bool AstGeomPlane_isCoplanarTo(AstGeomPlane* p, AstGeomPlane* q, AstGeomTol* tol) { return AstGeomPlane_isParallelTo(p, q, tol) && AstGeomPlane_isOn(p, AstGeomPlane_origin(q), tol); }
	internal static void AstGeomPlane_transformBy(AstGeomPlane* p, AstGeomMatrix3d* m)
	{
		double* n = stackalloc double[3], u = stackalloc double[3], v = stackalloc double[3], o = stackalloc double[3];
		Unit(n, (double*)p);
		Perp(u, n);
		Cross(v, n, u);
		Copy(o, (double*)AstGeomPlane_origin(p), 3);
		XformPoint((double*)m, o);
		XformVector((double*)m, u);
		XformVector((double*)m, v);
		AstGeomPlane_set(p, (AstGeomPoint3d*)o, (AstGeomVector3d*)u, (AstGeomVector3d*)v);
	}
	#endregion

	#region native point arrays: count (int) at 0, capacity (int) at 4, data pointer at 8
	internal static void ArrayPut(void* block, int index, double* value, int size)
	{
		int* head = (int*)block;
		byte** data = (byte**)((byte*)block + 8);
		if (index >= head[1])
		{
			int cap = Math.Max(8, Math.Max(index + 1, head[1] * 2));
			byte* grown = (byte*)@new((ulong)(cap * size));
			for (int i = 0; i < head[0] * size; i++) grown[i] = (*data)[i];
			delete(*data);
			*data = grown;
			head[1] = cap;
		}
		byte* dst = *data + index * size, src = (byte*)value;
		for (int i = 0; i < size; i++) dst[i] = src[i];
		head[0] = Math.Max(head[0], index + 1);
	}
	internal static void Point2dArray_setAt(OpaqueLongBlock32B* a, int index, AstGeomPoint2d* p) { ArrayPut(a, index, (double*)p, 24); }
	internal static void Point3dArray_setAt(OpaqueLongBlock32C* a, int index, AstGeomPoint3d* p) { ArrayPut(a, index, (double*)p, 24); }
	internal static int ArrayCount(void* block) { return *(int*)block; }
	internal static byte* ArrayData(void* block) { return *(byte**)((byte*)block + 8); }
	internal static void NativeHandleBlock_initialize(NativeHandleBlock* b) { for (int i = 0; i < 4; i++) ((long*)b)[i] = 0; }
	internal static void NativeStateBlock_initialize(NativeStateBlock* b) { for (int i = 0; i < 4; i++) ((long*)b)[i] = 0; }
	#endregion
}
