using Autodesk.RenreDex.CADLink.Database;

namespace Autodesk.RenreDex.DocumentManagement
{
	public partial class OpenDatabase
	{
		/// <summary>
		/// The file name of the drawing this database belongs to; null without a native database.
		/// </summary>
		unsafe public string getFileName()
		{
			return this.m_pDb == null ? null : OpenDatabase.fileName(this.m_pDb);
		}

		/// <summary>
		/// The id of the object with the given handle, or null when the database has no such object.
		/// </summary>
		unsafe public ObjectId getFilerObjectIdFromHandle(string handle)
		{
			long oldId = this.m_pDb == null ? 0 : OpenDatabase.idFromHandle(this.m_pDb, handle);
			if (oldId == 0)
			{
				return null;
			}
			ObjectId id = new ObjectId();
			*(long*)id.Native = oldId;
			return id;
		}
	}
}
