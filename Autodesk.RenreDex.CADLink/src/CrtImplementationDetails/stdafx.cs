/*
 * Declares fixed-size value types with native layouts so the wrapper classes can hold and pass
 * pointers to them. Each struct's StructLayout Size sets its byte size, while its single private
 * field covers only part of that size, so the contents are not read through fields in this code.
 * GcDbObjectId also gets a static Destroy that forwards to destroyObjectId.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[UnsafeValueType]
[CLSCompliant(false)]
[MiscellaneousBits(64)]
[NativeCppClass]
[DebugInfoInPDB]
public struct GcDbObjectId
{
  /// <summary>
  /// Destroy only runs the native teardown on the id and does not free the memory. ObjectId's
  /// disposal frees it separately with delete, after making the same destroyObjectId call.
  /// </summary>
  [SpecialName]
  public static unsafe void Destroy(GcDbObjectId* t)
  {
    CADLinkManagedWrappers.destroyObjectId(t);
  }
}

/// <summary>
/// Database keeps a pointer to this 24-byte type and receives it from createDatabase instead of
/// allocating it here.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[UnsafeValueType]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
[CLSCompliant(false)]
[NativeCppClass]
public struct GcDbDatabase
{
  private long m_value;
}

/// <summary>
/// Declared as 128 bytes, while its only field is one 8-byte double, so Size alone reserves the
/// other 120 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 128)]
[DebugInfoInPDB]
[UnsafeValueType]
[NativeCppClass]
[MiscellaneousBits(64)]
internal struct AstGeomMatrix3d
{
  private double m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct AstGeomPoint3d
{
  private double m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct AstGeomVector3d
{
  private long m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[DebugInfoInPDB]
[NativeCppClass]
[MiscellaneousBits(64)]
internal struct NativeData32
{
  private long m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 336)]
[MiscellaneousBits(64)]
[NativeCppClass]
[UnsafeValueType]
[DebugInfoInPDB]
internal struct GcDbHostApplicationServices
{
  private long m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 128)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
[NativeCppClass]
[UnsafeValueType]
internal struct GcGeMatrix3d
{
  private double m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct GcGePoint3d
{
  private double m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[MiscellaneousBits(64)]
[NativeCppClass]
[DebugInfoInPDB]
internal struct GcGeVector3d
{
  private double m_value;
}

/// <summary>
/// The 8-byte structs from here through IUnknown each hold exactly one long field, so the field and
/// the declared size agree.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB]
[NativeCppClass]
[MiscellaneousBits(65)]
internal struct ICLRRuntimeHost
{
  private long m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
internal struct ICorRuntimeHost
{
  private long m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
internal struct IUnknown
{
  private long m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
internal struct _EXCEPTION_POINTERS
{
  private long m_value;
}

/// <summary>
/// Both GUID structs declare 16 bytes but a single 4-byte int field, and the other 12 bytes are
/// reserved by Size alone.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[UnsafeValueType]
[MiscellaneousBits(65)]
[NativeCppClass]
[DebugInfoInPDB]
internal struct _GUID
{
  private int m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[MiscellaneousBits(65)]
[UnsafeValueType]
[NativeCppClass]
[DebugInfoInPDB]
internal struct __s_GUID
{
  private int m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct NativeData8
{
  private long m_value;
}

/// <summary>
/// gds_resbuf spans 40 bytes, five times its 8-byte field, and the code here refers to it only by
/// type, without member access.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 40)]
[MiscellaneousBits(65)]
[UnsafeValueType]
[NativeCppClass]
[DebugInfoInPDB]
internal struct gds_resbuf
{
  private long m_value;
}

namespace CrtImplementationDetails
{
  /// <summary>
  /// LanguageSupport sits in the CrtImplementationDetails namespace beside ModuleUninitializer,
  /// unlike the global-namespace structs above, and its 8 bytes match its one long field.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [DebugInfoInPDB]
  [MiscellaneousBits(64)]
  [NativeCppClass]
  internal struct LanguageSupport
  {
    private long m_value;
  }
}
