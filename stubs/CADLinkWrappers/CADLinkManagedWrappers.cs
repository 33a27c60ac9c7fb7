// Stand-in for the CAD host's native CADLink wrappers that 001 calls (CADLinkManagedWrappers) and
// for the native extents struct GcDbExtents. Object ids are 8-byte values (0 = null id), extents
// are a min and a max point (6 doubles; empty = min above max). The host's drawing database and
// regen are not rebuilt: a database is a plain 24-byte block, regen does nothing.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>48 bytes: min point, max point.</summary>
[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
[CLSCompliant(false)]
public struct GcDbExtents
{
  private double m_value;
}

internal static unsafe class CADLinkManagedWrappers
{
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

  internal static GcDbDatabase* createDatabase(bool buildDefaultDrawing, bool noDocument)
  {
    return (GcDbDatabase*)@new(24);
  }

  internal static void releaseDatabase(GcDbDatabase* db)
  {
    delete(db);
  }

  internal static void gds_regen()
  {
  }

  /// <summary>Empty extents: min at +1e20, max at -1e20, so any box added replaces them.</summary>
  internal static GcDbExtents* constructExtents(GcDbExtents* mem)
  {
    double* e = (double*)mem;
    for (int i = 0; i < 3; i++) { e[i] = 1e20; e[i + 3] = -1e20; }
    return mem;
  }

  internal static GcDbExtents* constructExtents(GcDbExtents* mem, GcDbExtents* src)
  {
    for (int i = 0; i < 6; i++) ((double*)mem)[i] = ((double*)src)[i];
    return mem;
  }

  internal static void addExt(GcDbExtents* ext, GcDbExtents* other)
  {
    double* e = (double*)ext, o = (double*)other;
    for (int i = 0; i < 3; i++) { e[i] = Math.Min(e[i], o[i]); e[i + 3] = Math.Max(e[i + 3], o[i + 3]); }
  }

  internal static bool isEqualTo(GcDbExtents* a, GcDbExtents* b)
  {
    for (int i = 0; i < 6; i++)
      if (Math.Abs(((double*)a)[i] - ((double*)b)[i]) > 1e-10) return false;
    return true;
  }

  internal static void assignObjectId(GcDbObjectId* id, GcDbObjectId* src) { *(long*)id = *(long*)src; }

  internal static void destroyObjectId(GcDbObjectId* id) { }

  internal static long asOldId(GcDbObjectId* id) { return *(long*)id; }

  internal static bool isNull(GcDbObjectId* id) { return *(long*)id == 0; }
}
