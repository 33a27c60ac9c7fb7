// Stand-in for the native geometry kernel of the CAD host (replaces its native structs that no part
// of 002 declares). Opaque blocks like the ones in ASGeometryMgd.cs; the kernel stand-in (Module1)
// decides what lies inside them.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>x, y (the last 8 bytes unused).</summary>
[NativeCppClass]
[CLSCompliant(false)]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct AstGeomVector2d
{
	private double m_data;
}

/// <summary>x, y, z (the last 8 bytes unused).</summary>
[NativeCppClass]
[CLSCompliant(false)]
[StructLayout(LayoutKind.Sequential, Size = 32)]
public struct AstGeomVector3d
{
	private double m_data;
}

/// <summary>Point and vector tolerances.</summary>
[NativeCppClass]
[CLSCompliant(false)]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public struct AstGeomTol
{
	private double m_data;
}

/// <summary>Same layout as AstGeomLine3d: Ray3d hands its block to the line functions.</summary>
[NativeCppClass]
[CLSCompliant(false)]
[StructLayout(LayoutKind.Sequential, Size = 72)]
public struct AstGeomRay3d
{
	private long m_data;
}

/// <summary>Arc data of a polyline vertex.</summary>
[NativeCppClass]
[CLSCompliant(false)]
[StructLayout(LayoutKind.Sequential, Size = 72)]
public struct AstGeomVertexInfo
{
	private long m_data;
}
