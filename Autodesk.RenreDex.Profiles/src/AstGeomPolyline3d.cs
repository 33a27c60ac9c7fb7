/*
 * Opaque 144-byte native value type that nests six public records. None of them declares managed
 * fields, so each size comes only from its StructLayout and the contents are reached only through
 * native code or raw pointers.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 144)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct AstGeomPolyline3d
{
	#region vertData
	/// <summary>
	/// 32 bytes, the same as Extremes; CLSCompliant(false) marks it as outside the CLS.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	[System.Runtime.CompilerServices.NativeCppClass]
	[CLSCompliant(false)]
	public struct vertData
	{
	}
	#endregion // vertData
	#region IntersectionInfo
	/// <summary>
	/// 40 bytes, the largest of the nested records.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 40)]
	[System.Runtime.CompilerServices.NativeCppClass]
	[CLSCompliant(false)]
	public struct IntersectionInfo
	{
	}
	#endregion // IntersectionInfo
	#region HorizontalArea
	[StructLayout(LayoutKind.Sequential, Size = 48)]
	[System.Runtime.CompilerServices.NativeCppClass]
	[CLSCompliant(false)]
	public struct HorizontalArea
	{
	}
	#endregion // HorizontalArea
	#region Extremes
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	[System.Runtime.CompilerServices.NativeCppClass]
	[CLSCompliant(false)]
	public struct Extremes
	{
	}
	#endregion // Extremes
	#region ContourPtsIdx
	/// <summary>
	/// 20 bytes, the only nested size that is not a multiple of 8, and marked UnsafeValueType like
	/// EdgeHeight.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 20)]
	[System.Runtime.CompilerServices.UnsafeValueType]
	[System.Runtime.CompilerServices.NativeCppClass]
	[CLSCompliant(false)]
	public struct ContourPtsIdx
	{
	}
	#endregion // ContourPtsIdx
	#region EdgeHeight
	/// <summary>
	/// 16 bytes, marked UnsafeValueType so the runtime treats it as holding a fixed buffer.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[System.Runtime.CompilerServices.NativeCppClass]
	[System.Runtime.CompilerServices.UnsafeValueType]
	[CLSCompliant(false)]
	public struct EdgeHeight
	{
	}
	#endregion // EdgeHeight
}
