/*
 * Wraps native extents in memory this class allocates itself. Each constructor and the Native
 * setter take 48 bytes from @new and build extents in place with constructExtents, either empty or
 * copied from a given native pointer, then keep the result. AddExt and the equality method pass
 * this object's pointer together with another wrapper's pointer to addExt and isEqualTo.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Autodesk.RenreDex.CADLink.Database
{
  public unsafe class DbExtents
  {
    private GcDbExtents* m_pNative;

    public DbExtents(GcDbExtents* nativeExtents)
    {
      GcDbExtents* t = (GcDbExtents*)CADLinkManagedWrappers.@new(48UL);
      GcDbExtents* constructed = null;
      // done turns true only once construction returns. If constructExtents throws, the finally
      // block sees false and deletes the raw 48-byte block so it is not leaked, and the exception
      // then propagates.
      bool done = false;
      try
      {
        // If @new returns null, construction is skipped and m_pNative ends up null.
        if (t != null)
        {
          constructed = CADLinkManagedWrappers.constructExtents(t, nativeExtents);
        }
        done = true;
      }
      finally
      {
        if (!done)
        {
          CADLinkManagedWrappers.delete(t);
        }
      }
      m_pNative = constructed;
    }

    /// <summary>
    /// If other is null, reading other.m_pNative throws inside the try. done stays false, so the
    /// freshly allocated block is deleted before the exception escapes.
    /// </summary>
    public DbExtents(DbExtents other)
    {
      GcDbExtents* t = (GcDbExtents*)CADLinkManagedWrappers.@new(48UL);
      GcDbExtents* constructed = null;
      bool done = false;
      try
      {
        if (t != null)
        {
          GcDbExtents* source = other.m_pNative;
          constructed = CADLinkManagedWrappers.constructExtents(t, source);
        }
        done = true;
      }
      finally
      {
        if (!done)
        {
          CADLinkManagedWrappers.delete(t);
        }
      }
      m_pNative = constructed;
    }

    public DbExtents()
    {
      GcDbExtents* t = (GcDbExtents*)CADLinkManagedWrappers.@new(48UL);
      GcDbExtents* constructed = null;
      bool done = false;
      try
      {
        if (t != null)
        {
          constructed = CADLinkManagedWrappers.constructExtents(t);
        }
        done = true;
      }
      finally
      {
        if (!done)
        {
          CADLinkManagedWrappers.delete(t);
        }
      }
      m_pNative = constructed;
    }

    public void AddExt(DbExtents ext)
    {
      CADLinkManagedWrappers.addExt(m_pNative, ext.m_pNative);
    }

    public GcDbExtents* Native
    {
      get
      {
        return this.m_pNative;
      }
      // Copies value into a new allocation instead of adopting the pointer, so the caller keeps
      // ownership of value; the previous m_pNative is simply overwritten.
      set
      {
        GcDbExtents* t = (GcDbExtents*)CADLinkManagedWrappers.@new(48UL);
        GcDbExtents* constructed = null;
        bool done = false;
        try
        {
          if (t != null)
          {
            constructed = CADLinkManagedWrappers.constructExtents(t, value);
          }
          done = true;
        }
        finally
        {
          if (!done)
          {
            CADLinkManagedWrappers.delete(t);
          }
        }
        m_pNative = constructed;
      }
    }

    /// <summary>
    /// An instance method marked SpecialName, not a static operator, so it is called as
    /// a.op_Equality(b). A null other throws when its pointer is read.
    /// </summary>
    [SpecialName]
    [return: MarshalAs(UnmanagedType.U1)]
    public bool op_Equality(DbExtents other)
    {
      GcDbExtents* t = other.m_pNative;
      return CADLinkManagedWrappers.isEqualTo(m_pNative, t);
    }
  }
}
