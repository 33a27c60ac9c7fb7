/*
 * Owns a heap-allocated native object id, which is torn down by destroyObjectId followed by
 * delete, and only through Dispose(true). Equality compares the asOldId values of the two native
 * ids, so two wrappers around distinct native objects count as equal when those values match.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Autodesk.RenreDex.CADLink.Database
{
  public partial class ObjectId : IDisposable
  {
    private unsafe GcDbObjectId* m_pNative;

    public unsafe GcDbObjectId* Native
    {
      get
      {
        return m_pNative;
      }
      set
      {
        // Assigns through assignObjectId into the object already pointed to, so m_pNative keeps
        // its address and value is not adopted.
        CADLinkManagedWrappers.assignObjectId(m_pNative, value);
      }
    }

    private unsafe void CADLinkDtor()
    {
      GcDbObjectId* ptr;
      if ((ptr = m_pNative) != null)
      {
        CADLinkManagedWrappers.destroyObjectId(ptr);
        CADLinkManagedWrappers.delete(ptr);
      }
      // Clearing the pointer makes a second Dispose skip both native calls.
      m_pNative = (GcDbObjectId*)null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual unsafe bool Equals(ObjectId obj)
    {
      if (object.ReferenceEquals(obj, null))
      {
        return false;
      }
      IntPtr value = new IntPtr(CADLinkManagedWrappers.asOldId(obj.m_pNative));
      IntPtr other = new IntPtr(CADLinkManagedWrappers.asOldId(m_pNative));
      return other == value;
    }

    [SpecialName]
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool op_Equality(ObjectId left, ObjectId right)
    {
      // One reference check covers the case where both are null, which gives true. A null left on
      // its own gives false, and a null right is rejected inside Equals.
      if (object.ReferenceEquals(left, right))
      {
        return true;
      }
      if (object.ReferenceEquals(left, null))
      {
        return false;
      }
      return left.Equals(right);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsNull()
    {
      return CADLinkManagedWrappers.isNull(m_pNative);
    }

    public unsafe IntPtr AsOldId()
    {
      return new IntPtr(CADLinkManagedWrappers.asOldId(m_pNative));
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool t)
    {
      // With false, nothing is released.
      if (t)
      {
        CADLinkDtor();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
