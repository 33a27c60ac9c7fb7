/*
 * Managed wrappers that hold raw native pointers and forward each call to a native static
 * counterpart. CADUtilities turns the host window pointer into an IntPtr. ClassTypeFilter
 * configures which object types pass. DatabaseIterator walks objects and wraps each one through
 * FilerObject.GetFilerObject. DatabaseManager opens objects by id and collects model ids, with an
 * optional ClassTypeFilter narrowing the result. The wrappers pass their stored pointer straight
 * through, so each must hold a live native object, set in its constructor or through SetNative,
 * before any other call.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Resources;
using Autodesk.RenreDex.Geometry;
using Autodesk.RenreDex.CADAccess;

namespace Autodesk.RenreDex.CADAccess
{
	public partial class CADUtilities
	{
		unsafe public static IntPtr GetCADWindowHandle()
		{
			// The raw native pointer is cast to void* and wrapped in an IntPtr with the same
			// address, so a null native result gives IntPtr.Zero.
			IntPtr hWnd = new IntPtr((void*)CADUtilities.getCADWindow());
			return hWnd;
		}
	}

	#region ClassTypeFilter

	public partial class ClassTypeFilter : IDisposable
	{
		unsafe public ClassTypeFilter(ASAPI.ClassTypeFilter* pNative)
		{
			this.m_pNative = pNative;
		}

		unsafe public void AcceptAllFirst()
		{
			ClassTypeFilter.acceptAllFirst(this.m_pNative);
		}

		unsafe public void RejectAllFirst()
		{
			ClassTypeFilter.rejectAllFirst(this.m_pNative);
		}

		unsafe public void AppendAcceptedClass(FilerObject.eObjectType classType)
		{
			// The managed and native eObjectType enums are converted by numeric value, so both
			// must keep the same member values; the other Append methods and Filter rely on the
			// same mapping in both directions.
			ClassTypeFilter.AppendAcceptedClass(this.m_pNative, (ASAPI.FilerObject.eObjectType)classType);
		}

		unsafe public void AppendRejectedClass(FilerObject.eObjectType classType)
		{
			ClassTypeFilter.AppendRejectedClass(this.m_pNative, (ASAPI.FilerObject.eObjectType)classType);
		}

		unsafe public void AppendAcceptedBaseClass(FilerObject.eObjectType classType)
		{
			ClassTypeFilter.AppendAcceptedBaseClass(this.m_pNative, (ASAPI.FilerObject.eObjectType)classType);
		}

		unsafe public void AppendRejectedBaseClass(FilerObject.eObjectType classType)
		{
			ClassTypeFilter.AppendRejectedBaseClass(this.m_pNative, (ASAPI.FilerObject.eObjectType)classType);
		}

		unsafe public void Reset()
		{
			ClassTypeFilter.Reset(this.m_pNative);
		}

		unsafe public FilerObject.eObjectType Filter(FilerObject.eObjectType classType)
		{
			return (FilerObject.eObjectType)ClassTypeFilter.Filter(this.m_pNative, (ASAPI.FilerObject.eObjectType)classType);
		}

		unsafe public void SetNative(ASAPI.ClassTypeFilter* pNative)
		{
			// Only overwrites the field; the previously held pointer is neither released nor
			// returned.
			this.m_pNative = pNative;
		}

		unsafe public ASAPI.ClassTypeFilter* GetNative()
		{
			return this.m_pNative;
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private unsafe ASAPI.ClassTypeFilter* m_pNative;
	}

	#endregion

	public partial class DatabaseIterator : IDisposable
	{
		unsafe public DatabaseIterator(ASAPI.DatabaseIterator* pNative)
		{
			this.m_pNative = pNative;
		}

		unsafe public FilerObject Next
		{
			get
			{
				// Each read of this property makes its own native next call and wraps the result,
				// so reading it twice makes two calls.
				return FilerObject.GetFilerObject(DatabaseIterator.next(this.m_pNative));
			}
		}

		unsafe public int NumberOfObjects
		{
			get
			{
				return DatabaseIterator.getNumberOfObjects(this.m_pNative);
			}
		}

		unsafe public void SetNative(ASAPI.DatabaseIterator* pNative)
		{
			this.m_pNative = pNative;
		}

		unsafe public ASAPI.DatabaseIterator* GetNative()
		{
			return this.m_pNative;
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private unsafe ASAPI.DatabaseIterator* m_pNative;
	}

	public partial class DatabaseManager
	{
		unsafe public static FilerObject Open(Autodesk.RenreDex.CADLink.Database.ObjectId id)
		{
			// Dereferencing id.Native copies the native object id by value into the call; this
			// overload opens for read with type kUnknown, and the next one keeps kUnknown but
			// takes the caller's mode.
			return FilerObject.GetFilerObject(DatabaseManager.Open(*(GcDbObjectId*)id.Native, ASAPI.FilerObject.eOpenMode.kForRead, ASAPI.FilerObject.eObjectType.kUnknown));
		}

		unsafe public static FilerObject Open(Autodesk.RenreDex.CADLink.Database.ObjectId id, FilerObject.eOpenMode mode)
		{
			return FilerObject.GetFilerObject(DatabaseManager.Open(*(GcDbObjectId*)id.Native, (ASAPI.FilerObject.eOpenMode)mode, ASAPI.FilerObject.eObjectType.kUnknown));
		}

		unsafe public static FilerObject Open(Autodesk.RenreDex.CADLink.Database.ObjectId id, FilerObject.eOpenMode mode, FilerObject.eObjectType objType)
		{
			return FilerObject.GetFilerObject(DatabaseManager.Open(*(GcDbObjectId*)id.Native, (ASAPI.FilerObject.eOpenMode)mode, (ASAPI.FilerObject.eObjectType)objType));
		}

		public static void GetModelObjectIds(out Autodesk.RenreDex.CADLink.Database.ObjectId[] ids)
		{
			// Both shorter overloads forward to the three-argument form, passing null for each
			// argument they lack.
			DatabaseManager.GetModelObjectIds(out ids, null, null);
		}

		public static void GetModelObjectIds(out Autodesk.RenreDex.CADLink.Database.ObjectId[] ids, ClassTypeFilter pFilter)
		{
			DatabaseManager.GetModelObjectIds(out ids, pFilter, null);
		}
	}
}
