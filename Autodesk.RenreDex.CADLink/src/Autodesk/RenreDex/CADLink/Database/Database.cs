/*
 * Holds a raw pointer to a native database and does not copy or free it by itself. The
 * CreateDatabase overloads get the pointer from createDatabase and wrap it, and only
 * ReleaseDatabase hands it back to native code. Dispose(bool) has an empty body here, so Dispose
 * alone never calls releaseDatabase.
 */
using System;
using System.Runtime.InteropServices;

namespace Autodesk.RenreDex.CADLink.Database
{
  public class Database : IDisposable
  {
    private unsafe GcDbDatabase* m_pNative;

    public unsafe GcDbDatabase* Native
    {
      get
      {
        return m_pNative;
      }
      set
      {
        m_pNative = value;
      }
    }

    /// <summary>
    /// The parameterless overload is the same as CreateDatabase(true, false), and the one-flag
    /// overload fixes the second flag at false.
    /// </summary>
    public static unsafe Database CreateDatabase()
    {
      return new Database(CADLinkManagedWrappers.createDatabase(true, false));
    }

    public static unsafe Database CreateDatabase([MarshalAs(UnmanagedType.U1)] bool bBuildDefaultDrawing)
    {
      return new Database(CADLinkManagedWrappers.createDatabase(bBuildDefaultDrawing, false));
    }

    public static unsafe Database CreateDatabase([MarshalAs(UnmanagedType.U1)] bool bBuildDefaultDrawing, [MarshalAs(UnmanagedType.U1)] bool bNoDocument)
    {
      return new Database(CADLinkManagedWrappers.createDatabase(bBuildDefaultDrawing, bNoDocument));
    }

    /// <summary>
    /// Passes the current pointer without clearing it, so Native still returns the same non-null
    /// value after release.
    /// </summary>
    public unsafe void ReleaseDatabase()
    {
      CADLinkManagedWrappers.releaseDatabase(m_pNative);
    }

    public unsafe Database(GcDbDatabase* pNativeDatabase)
    {
      m_pNative = pNativeDatabase;
    }

    private unsafe Database()
    {
      m_pNative = null;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool t)
    {
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
