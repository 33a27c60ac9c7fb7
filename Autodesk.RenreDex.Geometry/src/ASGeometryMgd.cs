/*
 * Declares fixed-size opaque value types that match native geometry objects only in byte size, and
 * managed wrapper classes that each hold a native pointer and forward every call to a matching
 * Module1 function. A wrapper member casts its pointer to the native type and passes arguments
 * through their Native members. Where a result comes back, it returns it directly or wraps it in a
 * new managed value or array. No geometry is computed in these wrappers; all state lives behind
 * the native pointer. Disposal calls ReleaseNative when disposing is true, and the Curve2d and
 * Curve3d subclasses then run the base Dispose on both paths.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

/// <summary>
/// Each Opaque block reserves a run of bytes set by StructLayout Size, larger than its one private
/// field, so managed code can hold a native object of that size without naming its fields; the
/// field type mainly sets alignment.
/// </summary>
[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 33)]
internal struct OpaqueLongBlock33
{
	private long m_data;
}

[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 35)]
internal struct OpaqueLongBlock35
{
	private long m_data;
}

[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct OpaqueLongBlock36
{
	private long m_data;
}

[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 37)]
internal struct OpaqueLongBlock37
{
	private long m_data;
}

[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 38)]
[NativeCppClass]
internal struct OpaqueLongBlock38
{
	private long m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 39)]
[UnsafeValueType]
[NativeCppClass]
internal struct OpaqueLongBlock39
{
	private long m_data;
}

[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct OpaqueLongBlock40
{
	private long m_data;
}

[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 41)]
internal struct OpaqueLongBlock41
{
	private long m_data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 42)]
[UnsafeValueType]
internal struct OpaqueLongBlock42
{
	private long m_data;
}

[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 46)]
internal struct OpaqueLongBlock46
{
	private long m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 49)]
[NativeCppClass]
[UnsafeValueType]
internal struct OpaqueLongBlock49
{
	private long m_data;
}

[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 50)]
internal struct OpaqueLongBlock50
{
	private long m_data;
}

[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 51)]
internal struct OpaqueLongBlock51
{
	private long m_data;
}

/// <summary>
/// The Int blocks follow the same pattern with a 4-byte int field instead of a long, so their
/// alignment follows int.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct OpaqueIntBlock20
{
	private int m_data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct OpaqueIntBlock28
{
	private int m_data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct OpaqueIntBlock36
{
	private int m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct OpaqueIntBlock12
{
	private int m_data;
}

/// <summary>
/// These nine public 32-byte types differ only by name, so the compiler keeps them apart and one
/// can't be passed where another is expected.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
public struct OpaqueLongBlock32A
{
	private long m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
public struct OpaqueLongBlock32B
{
	private long m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
public struct OpaqueLongBlock32C
{
	private long m_data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 32)]
public struct OpaqueLongBlock32D
{
	private long m_data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 32)]
public struct OpaqueLongBlock32E
{
	private long m_data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 32)]
public struct OpaqueLongBlock32F
{
	private long m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
public struct OpaqueLongBlock32G
{
	private long m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
public struct OpaqueLongBlock32H
{
	private long m_data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 32)]
public struct OpaqueLongBlock32I
{
	private long m_data;
}

/// <summary>
/// Each AstGeom type sizes a block for its native geometry class and is what the wrappers below
/// point to, such as AstGeomPolyline3d* in Polyline3d; CLSCompliant(false) marks it as outside the
/// Common Language Specification.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 80)]
[CLSCompliant(false)]
[NativeCppClass]
public struct AstGeomBoundBlock2d
{
	private long m_data;
}

[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 128)]
public struct AstGeomBoundBlock3d
{
	private long m_data;
}

[NativeCppClass]
[CLSCompliant(false)]
[StructLayout(LayoutKind.Sequential, Size = 80)]
public struct AstGeomCircArc2d
{
	private long m_data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 120)]
[CLSCompliant(false)]
public struct AstGeomCircArc3d
{
	private long m_data;
}

[NativeCppClass]
[CLSCompliant(false)]
[StructLayout(LayoutKind.Sequential, Size = 72)]
public struct AstGeomCompositeCurve2d
{
	private long m_data;
}

[CLSCompliant(false)]
[StructLayout(LayoutKind.Sequential, Size = 80)]
[NativeCppClass]
public struct AstGeomCompositeCurve3d
{
	private long m_data;
}

/// <summary>
/// AstGeomCurve2d and AstGeomCurve3d span only 8 bytes, exactly their single long field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[CLSCompliant(false)]
[NativeCppClass]
public struct AstGeomCurve2d
{
	private long m_data;
}

[NativeCppClass]
[CLSCompliant(false)]
[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct AstGeomCurve3d
{
	private long m_data;
}

[CLSCompliant(false)]
[StructLayout(LayoutKind.Sequential, Size = 112)]
[NativeCppClass]
public struct AstGeomEllipArc2d
{
	private long m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 160)]
[NativeCppClass]
[CLSCompliant(false)]
public struct AstGeomEllipArc3d
{
	private long m_data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 64)]
[CLSCompliant(false)]
public struct AstGeomExtents
{
	private long m_data;
}

[NativeCppClass]
[CLSCompliant(false)]
[StructLayout(LayoutKind.Sequential, Size = 64)]
public struct AstGeomLine2d
{
	private long m_data;
}

[NativeCppClass]
[CLSCompliant(false)]
[StructLayout(LayoutKind.Sequential, Size = 72)]
public struct AstGeomLine3d
{
	private long m_data;
}

[NativeCppClass]
[CLSCompliant(false)]
[StructLayout(LayoutKind.Sequential, Size = 88)]
public struct AstGeomLineSeg2d
{
	private long m_data;
}

[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 96)]
public struct AstGeomLineSeg3d
{
	private long m_data;
}

/// <summary>
/// The matrix types hold a double field rather than a long; by arithmetic, 72 bytes span nine
/// doubles and 128 bytes span sixteen.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 72)]
[UnsafeValueType]
[CLSCompliant(false)]
public struct AstGeomMatrix2d
{
	private double m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 128)]
[NativeCppClass]
[CLSCompliant(false)]
[UnsafeValueType]
public struct AstGeomMatrix3d
{
	private double m_data;
}

[NativeCppClass]
[CLSCompliant(false)]
[StructLayout(LayoutKind.Sequential, Size = 128)]
public struct AstGeomPlane
{
	private long m_data;
}

[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct AstGeomPoint2d
{
	private long m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[CLSCompliant(false)]
[NativeCppClass]
public struct AstGeomPoint3d
{
	private double m_data;
}

/// <summary>
/// AstGeomPolyline3d nests its own helper blocks and an eValidity enum, and Polyline3d.Validity
/// casts between that enum and the managed one.
/// </summary>
[NativeCppClass]
[CLSCompliant(false)]
[StructLayout(LayoutKind.Sequential, Size = 144)]
public struct AstGeomPolyline3d
{
	private long m_data;

	[CLSCompliant(false)]
	[NativeCppClass]
	[UnsafeValueType]
	[StructLayout(LayoutKind.Sequential, Size = 20)]
	public struct ContourPtsIdx
	{
		private int m_data;
	}

	[NativeCppClass]
	[UnsafeValueType]
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[CLSCompliant(false)]
	public struct EdgeHeight
	{
		private long m_data;
	}

	[NativeCppClass]
	[CLSCompliant(false)]
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	public struct Extremes
	{
		private double m_data;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 48)]
	[CLSCompliant(false)]
	public struct HorizontalArea
	{
		private long m_data;
	}

	[NativeCppClass]
	[CLSCompliant(false)]
	[StructLayout(LayoutKind.Sequential, Size = 40)]
	public struct IntersectionInfo
	{
		private long m_data;
	}

	[CLSCompliant(false)]
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	public struct vertData
	{
		private long m_data;
	}

	/// <summary>
	/// Every value is zero or a single bit except Ok, which equals NormalOk (1) | Valid (2) = 3.
	/// </summary>
	public enum eValidity
	{
		Unknown = 0x0,
		NormalOk = 0x1,
		Valid = 0x2,
		Ok = 0x3,
		SelfIntersecting = 0x4,
		LessVertices = 0x8
	}
}

[NativeCppClass]
[CLSCompliant(false)]
[StructLayout(LayoutKind.Sequential, Size = 64)]
public struct AstGeomRay2d
{
	private long m_data;
}

namespace Autodesk.RenreDex.Geometry
{
	public partial class Polyline3d : IDisposable
	{
		/// <summary>
		/// Matches AstGeomPolyline3d.eValidity value for value, and the Validity casts depend on
		/// that; changing a value in only one of the two enums would make those casts map it to a
		/// different name.
		/// </summary>
		public enum eValidity
		{
			Unknown = 0x0,
			NormalOk = 0x1,
			Valid = 0x2,
			Ok = 0x3,
			SelfIntersecting = 0x4,
			LessVertices = 0x8
		}

		/// <summary>
		/// The native polyline that each Module1 call in this class operates on; the Native setter
		/// leaves this pointer unchanged.
		/// </summary>
		private unsafe AstGeomPolyline3d* m_pNative;

		public unsafe int GetVertexCount()
		{
			return Module1.AstGeomPolyline3d_vertexCount(this.m_pNative);
		}

		public unsafe Curve3d GetCurveAt(int index)
		{
			// The native curve at index goes to GeInteropServices.MgdCurve, whose result is
			// returned; index is not range-checked here.
			return GeInteropServices.MgdCurve(Module1.AstGeomPolyline3d_curveAt(this.m_pNative, index));
		}

		public unsafe Point3d[] GetVertices()
		{
			return GeInteropServices.MgdPointArray(Module1.AstGeomPolyline3d_vertices(this.m_pNative));
		}

		public unsafe VertexInfo[] GetVertexInfo()
		{
			return GeInteropServices.MgdVertexArray(Module1.AstGeomPolyline3d_vertexInfo(this.m_pNative));
		}

		public unsafe void CreateFrom(Point3d pt1, Point3d pt2, VertexInfo vInfo)
		{
			// A fixed 0L is sent as the last native argument, so callers can't vary it.
			Module1.AstGeomPolyline3d_createFrom(this.m_pNative, pt1.Native, pt2.Native, vInfo.Native, 0L);
		}

		public unsafe void Reset()
		{
			Module1.AstGeomPolyline3d_reset(this.m_pNative);
		}

		public unsafe void TransformBy(Matrix3d matrix)
		{
			Module1.AstGeomPolyline3d_transformBy(this.m_pNative, matrix.Native);
		}

		public unsafe void Project(Plane plane, Vector3d direction)
		{
			Module1.AstGeomPolyline3d_project(this.m_pNative, plane.Native, direction.Native);
		}

		public unsafe void ArcProject(Plane plane, Point3d centerPoint, Vector3d normal, Point3d locationHint, Tol tol)
		{
			Module1.AstGeomPolyline3d_arcProject(this.m_pNative, plane.Native, centerPoint.Native, normal.Native, locationHint.Native, tol.Native);
		}

		public unsafe void Reverse()
		{
			Module1.AstGeomPolyline3d_reverse(this.m_pNative);
		}

		public unsafe void Reinitialize(int changeVertexAllowed)
		{
			Module1.AstGeomPolyline3d_reinitialize(this.m_pNative, changeVertexAllowed, 0L);
		}

		/// <summary>
		/// Same as Reinitialize(1): the parameterless form passes 1 as changeVertexAllowed and,
		/// like the other overload, 0L last.
		/// </summary>
		public unsafe void Reinitialize()
		{
			Module1.AstGeomPolyline3d_reinitialize(this.m_pNative, 1, 0L);
		}

		public unsafe void RemoveLast(bool bReinit)
		{
			Module1.AstGeomPolyline3d_removeLast(this.m_pNative, bReinit);
		}

		/// <summary>
		/// Returns the native int result as is, without turning it into an exception;
		/// SetVertexInfoAt, Append, Expand, MakeCCW and Elongate pass their native results back the
		/// same way.
		/// </summary>
		public unsafe int SetVertexAt(int index, Point3d pVertex)
		{
			return Module1.AstGeomPolyline3d_setVertexAt(this.m_pNative, index, pVertex.Native);
		}

		public unsafe int SetVertexInfoAt(int index, VertexInfo vInfo)
		{
			return Module1.AstGeomPolyline3d_setVertexInfoAt(this.m_pNative, index, vInfo.Native);
		}

		public unsafe int Append(Point3d vertex, VertexInfo vertexInfo, bool reinitialize)
		{
			return Module1.AstGeomPolyline3d_append(this.m_pNative, vertex.Native, vertexInfo.Native, reinitialize);
		}

		public unsafe int Expand(double gap)
		{
			return Module1.AstGeomPolyline3d_expand(this.m_pNative, gap);
		}

		public unsafe int MakeCCW(Vector3d desiredNormal)
		{
			// The third native argument is fixed at false; only desiredNormal comes from the
			// caller.
			return Module1.AstGeomPolyline3d_makeCCW(this.m_pNative, desiredNormal.Native, false);
		}

		public unsafe int Elongate(double value, bool start)
		{
			// The last three native arguments are fixed at false, false and 0.01, so only value
			// and start come from the caller.
			return Module1.AstGeomPolyline3d_elongate(this.m_pNative, value, start, false, false, 0.01);
		}

		public unsafe bool IsEqualTo(Polyline3d polyline, Tol tol)
		{
			// Reads the other object's private pointer directly, so a null polyline throws
			// NullReferenceException before any native call is made.
			AstGeomPolyline3d* pNativeOther = polyline.m_pNative;
			return Module1.AstGeomPolyline3d_isEqualTo(this.m_pNative, pNativeOther, tol.Native);
		}

		public unsafe double DistanceTo(Point3d point)
		{
			return Module1.AstGeomPolyline3d_distanceTo(this.m_pNative, point.Native);
		}

		public unsafe void ReinitializeValidity()
		{
			Module1.AstGeomPolyline3d_reinitializeValidity(this.m_pNative);
		}

		public unsafe void ReinitializeNormal()
		{
			Module1.AstGeomPolyline3d_reinitializeNormal(this.m_pNative);
		}

		public unsafe bool IsClosed
		{
			get
			{
				return Module1.AstGeomPolyline3d_isClosed(this.m_pNative);
			}
			set
			{
				Module1.AstGeomPolyline3d_setClosed(this.m_pNative, value);
			}
		}

		public unsafe bool IsValid
		{
			get
			{
				return Module1.AstGeomPolyline3d_isValid(this.m_pNative);
			}
		}

		public unsafe bool IsConvave
		{
			get
			{
				return Module1.AstGeomPolyline3d_isConcave(this.m_pNative);
			}
		}

		public unsafe double Area
		{
			get
			{
				return Module1.AstGeomPolyline3d_area(this.m_pNative);
			}
		}

		public unsafe double Length
		{
			get
			{
				return Module1.AstGeomPolyline3d_length(this.m_pNative);
			}
		}

		public double Deviation
		{
			set
			{
			}
		}

		public unsafe Vector3d Normal
		{
			get
			{
				return new Vector3d(Module1.AstGeomPolyline3d_normal(this.m_pNative));
			}
			set
			{
				Module1.AstGeomPolyline3d_setNormal(this.m_pNative, value.Native);
			}
		}

		public unsafe eValidity Validity
		{
			get
			{
				// Plain numeric cast: a native 3 reads as Ok, while an unnamed combination such as
				// 5 still converts and shows as a number, since C# enum casts don't validate.
				return (eValidity)Module1.AstGeomPolyline3d_validity(this.m_pNative);
			}
			set
			{
				Module1.AstGeomPolyline3d_setValidity(this.m_pNative, (AstGeomPolyline3d.eValidity)value);
			}
		}

		/// <summary>
		/// The getter hands out the raw m_pNative. The setter keeps m_pNative and passes it with
		/// value to AstGeomPolyline3d_assign, so this wrapper keeps pointing at the same native
		/// object.
		/// </summary>
		public unsafe AstGeomPolyline3d* Native
		{
			get
			{
				return this.m_pNative;
			}
			set
			{
				Module1.AstGeomPolyline3d_assign(this.m_pNative, value);
			}
		}

		/// <summary>
		/// With disposing false nothing runs here, so ReleaseNative is reached only on the
		/// disposing path.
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
			// Tells the runtime not to run a finalizer for this instance once Dispose has run.
			GC.SuppressFinalize(this);
		}
	}

	public partial class EllipArc2d : Curve2d
	{
		/// <summary>
		/// Type casts the native number straight to this enum, so 0 reads as FullEllipse, 1 as
		/// SimpleArc and 2 as BadArc.
		/// </summary>
		public enum ArcType
		{
			FullEllipse = 0x0,
			SimpleArc = 0x1,
			BadArc = 0x2
		}

		public unsafe bool IsInside(Point2d pt, Tol tol)
		{
			// Every member of this class casts m_pNative to AstGeomEllipArc2d*, so that pointer
			// must refer to a native elliptical arc; no type check happens here.
			return Module1.AstGeomEllipArc2d_isInside((AstGeomEllipArc2d*)m_pNative, pt.Native, tol.Native);
		}

		/// <summary>
		/// Both overloads call AstGeomEllipArc2d_isInAngleInterval, and the argument type selects which native overload runs: a
		/// direction vector or a point.
		/// </summary>
		public unsafe bool IsInAngleInterval(Vector2d vec, Tol tol)
		{
			return Module1.AstGeomEllipArc2d_isInAngleInterval((AstGeomEllipArc2d*)m_pNative, vec.Native, tol.Native);
		}

		public unsafe bool IsInAngleInterval(Point2d pt, Tol tol)
		{
			return Module1.AstGeomEllipArc2d_isInAngleInterval((AstGeomEllipArc2d*)m_pNative, pt.Native, tol.Native);
		}

		public unsafe Point2d Center
		{
			get
			{
				// Center, StartVector and MajorAxis query the native arc on every read and build a
				// new managed value from the result.
				return new Point2d(Module1.AstGeomEllipArc2d_center((AstGeomEllipArc2d*)m_pNative));
			}
		}

		public unsafe double MajorRadius
		{
			get
			{
				return Module1.AstGeomEllipArc2d_majorRadius((AstGeomEllipArc2d*)m_pNative);
			}
		}

		public unsafe double MinorRadius
		{
			get
			{
				return Module1.AstGeomEllipArc2d_minorRadius((AstGeomEllipArc2d*)m_pNative);
			}
		}

		public unsafe double IncludedAngle
		{
			get
			{
				return Module1.AstGeomEllipArc2d_includedAngle((AstGeomEllipArc2d*)m_pNative);
			}
		}

		public unsafe double FullLength
		{
			get
			{
				return Module1.AstGeomEllipArc2d_fullLength((AstGeomEllipArc2d*)m_pNative);
			}
		}

		public unsafe Vector2d StartVector
		{
			get
			{
				return new Vector2d(Module1.AstGeomEllipArc2d_startVector((AstGeomEllipArc2d*)m_pNative));
			}
		}

		public unsafe Vector2d MajorAxis
		{
			get
			{
				return new Vector2d(Module1.AstGeomEllipArc2d_majorAxis((AstGeomEllipArc2d*)m_pNative));
			}
		}

		public unsafe bool IsClockwise
		{
			get
			{
				return Module1.AstGeomEllipArc2d_isClockwise((AstGeomEllipArc2d*)m_pNative);
			}
		}

		public unsafe ArcType Type
		{
			get
			{
				return (ArcType)Module1.AstGeomEllipArc2d_type((AstGeomEllipArc2d*)m_pNative);
			}
		}

		public unsafe AstGeomEllipArc2d* Native
		{
			get
			{
				return (AstGeomEllipArc2d*)m_pNative;
			}
			set
			{
				// As with Polyline3d.Native, the setter leaves m_pNative as is and passes both
				// pointers to AstGeomEllipArc2d_assign.
				Module1.AstGeomEllipArc2d_assign((AstGeomEllipArc2d*)m_pNative, value);
			}
		}

		/// <summary>
		/// HandleProcessCorruptedStateExceptions lets exception handling in this method see
		/// corrupted-state exceptions on .NET Framework; the try below has only a finally block.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The return inside try still runs the finally block. Base disposal therefore
				// happens exactly once, even when ReleaseNative throws.
				try
				{
					ReleaseNative();
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			// Reached only when disposing is false: ReleaseNative is skipped, and only the base
			// class is asked to dispose.
			base.Dispose(false);
		}
	}

	public partial class LineSeg2d : Curve2d
	{
		public unsafe LineSeg2d Set(Point2d ptStart, Point2d ptEnd)
		{
			// Both Set overloads call AstGeomLineSeg2d_set, and overload resolution on the second argument decides
			// whether an end point or a direction is used.
			Module1.AstGeomLineSeg2d_set((AstGeomLineSeg2d*)m_pNative, ptStart.Native, ptEnd.Native);
			// Returns this so calls can be chained, for example seg.Set(a, b).EndPoint.
			return this;
		}

		public unsafe LineSeg2d Set(Point2d ptStart, Vector2d vDir)
		{
			Module1.AstGeomLineSeg2d_set((AstGeomLineSeg2d*)m_pNative, ptStart.Native, vDir.Native);
			return this;
		}

		public unsafe Point2d StartPoint
		{
			get
			{
				// StartPoint and EndPoint read the native segment on each access, so they reflect
				// the most recent Set call.
				return new Point2d(Module1.AstGeomLineSeg2d_startPoint((AstGeomLineSeg2d*)m_pNative));
			}
		}

		public unsafe Point2d EndPoint
		{
			get
			{
				return new Point2d(Module1.AstGeomLineSeg2d_endPoint((AstGeomLineSeg2d*)m_pNative));
			}
		}

		public unsafe AstGeomLineSeg2d* Native
		{
			get
			{
				return (AstGeomLineSeg2d*)m_pNative;
			}
			set
			{
				// The setter keeps m_pNative and hands it with value to AstGeomLineSeg2d_assign.
				Module1.AstGeomLineSeg2d_assign((AstGeomLineSeg2d*)m_pNative, value);
			}
		}

		/// <summary>
		/// Same order as EllipArc2d: release the native object, then run base.Dispose(true) through
		/// finally; when disposing is false, only base.Dispose(false) runs.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseNative();
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			base.Dispose(false);
		}
	}

	public partial class Ray2d : Curve2d
	{
		public unsafe Ray2d Set(Point2d ptStart, Point2d ptEnd)
		{
			// Ray2d's Set overloads mirror LineSeg2d's: the Point2d or Vector2d type of the second
			// argument picks the native overload, and this is returned for chaining.
			Module1.AstGeomRay2d_set((AstGeomRay2d*)m_pNative, ptStart.Native, ptEnd.Native);
			return this;
		}

		public unsafe Ray2d Set(Point2d ptStart, Vector2d vDir)
		{
			Module1.AstGeomRay2d_set((AstGeomRay2d*)m_pNative, ptStart.Native, vDir.Native);
			return this;
		}

		public unsafe AstGeomRay2d* Native
		{
			get
			{
				return (AstGeomRay2d*)m_pNative;
			}
			set
			{
				// The setter leaves m_pNative unchanged and passes both pointers to
				// AstGeomRay2d_assign.
				Module1.AstGeomRay2d_assign((AstGeomRay2d*)m_pNative, value);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseNative();
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			base.Dispose(false);
		}
	}

	public partial class Ray3d : Curve3d
	{
		public unsafe Ray3d Set(Point3d ptStart, Point3d ptEnd)
		{
			// Both Set overloads reach the native object through AstGeomLine3d_set, casting
			// m_pNative to AstGeomLine3d*, while Native exposes the same pointer as AstGeomRay3d*.
			Module1.AstGeomLine3d_set((AstGeomLine3d*)m_pNative, ptStart.Native, ptEnd.Native);
			return this;
		}

		public unsafe Ray3d Set(Point3d ptStart, Vector3d vDir)
		{
			Module1.AstGeomLine3d_set((AstGeomLine3d*)m_pNative, ptStart.Native, vDir.Native);
			return this;
		}

		public unsafe AstGeomRay3d* Native
		{
			get
			{
				return (AstGeomRay3d*)m_pNative;
			}
			set
			{
				// The setter passes value to AstGeomRay3d_assign, with m_pNative seen as
				// AstGeomRay3d*, and keeps the pointer itself.
				Module1.AstGeomRay3d_assign((AstGeomRay3d*)m_pNative, value);
			}
		}

		/// <summary>
		/// Disposal order matches the other curve wrappers. ReleaseNative runs first, and base.Dispose(true)
		/// is guaranteed by finally.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseNative();
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			base.Dispose(false);
		}
	}
}
