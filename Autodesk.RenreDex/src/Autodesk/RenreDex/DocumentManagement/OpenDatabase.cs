/*
 * Owns a native open-database pointer and releases it on explicit disposal; until setDatabase
 * supplies a pointer, the multiuser query returns 0.
 */
using System;
using Autodesk.RenreDex.Services;
using Autodesk.RenreDex.DotNetRoots.Units;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace Autodesk.RenreDex.DocumentManagement
{
	public partial class OpenDatabase : IDisposable
	{
		unsafe public OpenDatabase()
		{
			this.m_pDb = null;
		}

		unsafe private void releaseDb()
		{
			// Clearing the field after newRelease makes a second Dispose a no-op instead of a
			// second release.
			ASAPI.OpenDatabase* pDb = this.m_pDb;
			if (pDb != null)
			{
				OpenDatabase.newRelease(pDb);
				this.m_pDb = null;
			}
		}

		unsafe public void setDatabase(ASAPI.OpenDatabase* n)
		{
			// Overwrites without releasing a previously held database.
			this.m_pDb = n;
		}

		unsafe public ASAPI.OpenDatabase* GetDatabase()
		{
			return this.m_pDb;
		}

		unsafe public int isDbConnectedToMultiuser()
		{
			int result = 0;
			ASAPI.OpenDatabase* mDb = this.m_pDb;
			if (mDb != null)
			{
				result = OpenDatabase.isDbConnectedToMultiuser(mDb);
			}
			return result;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.I1)] bool n)
		{
			// Release runs only on the explicit Dispose path; a false flag skips it.
			if (n)
			{
				this.releaseDb();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private unsafe ASAPI.OpenDatabase* m_pDb;
	}
}
