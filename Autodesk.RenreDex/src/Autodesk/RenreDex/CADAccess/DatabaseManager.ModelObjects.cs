using Autodesk.RenreDex.CADLink.Database;
using Autodesk.RenreDex.DocumentManagement;

namespace Autodesk.RenreDex.CADAccess
{
	public partial class ClassTypeFilter
	{
		/// <summary>
		/// Releases the native filter.
		/// </summary>
		unsafe protected virtual void Dispose(bool disposing)
		{
			if (disposing && this.m_pNative != null)
			{
				ClassTypeFilter.release(this.m_pNative);
				this.m_pNative = null;
			}
		}
	}

	public partial class DatabaseIterator
	{
		unsafe protected virtual void Dispose(bool disposing)
		{
			if (disposing && this.m_pNative != null)
			{
				DatabaseIterator.release(this.m_pNative);
				this.m_pNative = null;
			}
		}
	}

	public partial class DatabaseManager
	{
		/// <summary>
		/// Gets the ids of the model objects the filter accepts (all with a null filter) in the given database
		/// (the current one when null).
		/// </summary>
		unsafe public static void GetModelObjectIds(out ObjectId[] ids, ClassTypeFilter pFilter, OpenDatabase database)
		{
			long[] oldIds = DatabaseManager.getModelObjectIds(pFilter == null ? null : pFilter.GetNative(), database == null ? null : database.GetDatabase());
			ids = new ObjectId[oldIds.Length];
			for (int i = 0; i < oldIds.Length; i++)
			{
				ids[i] = new ObjectId();
				*(long*)ids[i].Native = oldIds[i];
			}
		}
	}
}
