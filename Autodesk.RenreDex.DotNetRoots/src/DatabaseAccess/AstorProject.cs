#region Imports
using System.Data;

using Autodesk.RenreDex.DotNetRoots.Properties;
using DSCROOTSCOMLib;
#endregion Imports

namespace Autodesk.RenreDex.DotNetRoots.DatabaseAccess
{
	/// <summary>
	/// Singleton object that gives access to database kAstorProject.<br></br>
	/// If another project is open the current project will be closed, the new opened and read
	/// </summary>
	public sealed class AstorProject : DatabaseAccessBasis
	{
		/// <summary>
		/// AstorProject instance
		/// </summary>
		private static readonly AstorProject instance;
		/// <summary>
		/// TemplateDStVObjects instance
		/// </summary>
		private DataTable TemplateDStVObjects;
		/// <summary>
		/// TemplateDStVPart instance
		/// </summary>
		private DataTable TemplateDStVPart;
		/// <summary>
		/// TemplateDStVTag instance
		/// </summary>
		private DataTable TemplateDStVTag;

		/// <summary>
		/// Static constructor instance
		/// </summary>
		static AstorProject()
		{
			// The single instance is created once by the static constructor; all callers share its
			// cached tables.
			instance = new AstorProject();
		}

		/// <summary>
		/// Private Constructor
		/// </summary>
		private AstorProject()
		{
			// The connection string is taken once, when the instance is built, and is not read
			// again later.
			connectionString = DataSources.getDBConnectionString(eDSN.kAstorProject);
		}

		/// <summary>
		/// Get the singleton AstorProject instance
		/// </summary>
		public static AstorProject Instance
		{
			get { return instance; }
		}
		/// <summary>
		/// Get TemplateDStVObjects table
		/// </summary>
		/// <returns></returns>
		public DataTable getTemplateDStVObjectsTable()
		{
			// Cached after the first read; ResetCache must run before a new read picks up other
			// data.
			if (TemplateDStVObjects == null)
			{
				TemplateDStVObjects = ReadTable("TemplateDStVObjects", Settings.Default._SQL_SELECT_TEMPLATEDSTVOBJECTS);
			}
			return TemplateDStVObjects;
		}
		/// <summary>
		/// Get TemplateDStVPart table
		/// </summary>
		/// <returns></returns>
		public DataTable getTemplateDStVPartTable()
		{
			if (TemplateDStVPart == null)
			{
				TemplateDStVPart = ReadTable("TemplateDStVPart", Settings.Default._SQL_SELECT_TEMPLATEDSTVPART);
			}
			return TemplateDStVPart;
		}
		/// <summary>
		/// Get TemplateDStVTag table
		/// </summary>
		/// <returns></returns>
		public DataTable getTemplateDStVTagTable()
		{
			if (TemplateDStVTag == null)
			{
				TemplateDStVTag = ReadTable("TemplateDStVTag", Settings.Default._SQL_SELECT_TEMPLATEDSTVTAG);
			}
			return TemplateDStVTag;
		}
		#region ResetCache Override
		/// <summary>
		/// Reset all tables
		/// </summary>
		public override void ResetCache()
		{
			// Base state is reset first, then the three cached tables are dropped so later getter
			// calls read them again.
			base.ResetCache();
			TemplateDStVObjects = null;
			TemplateDStVPart = null;
			TemplateDStVTag = null;
		}
		#endregion
	}
}
