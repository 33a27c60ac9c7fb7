#region Imports
using System.Data;

using Autodesk.RenreDex.DotNetRoots.Properties;
using DSCROOTSCOMLib;
#endregion Imports

namespace Autodesk.RenreDex.DotNetRoots.DatabaseAccess
{
	/// <summary>
	/// Singleton object that gives access to database kAstorKernelEnvironment.
	/// </summary>
	public sealed class AstorKernelEnvironment : DatabaseAccessBasis
	{
		/// <summary>
		/// AstorKernelEnvironment instance
		/// </summary>
		private static readonly AstorKernelEnvironment instance;
		/// <summary>
		/// TemplateField instance
		/// </summary>
		private DataTable TemplateField;
		/// <summary>
		/// TemplateField_BomSpecific instance
		/// </summary>
		private DataTable TemplateField_BomSpecific;
		/// <summary>
		/// TemplateFieldHeader instance
		/// </summary>
		private DataTable TemplateFieldHeader;
		/// <summary>
		/// TemplateFieldPicture instance
		/// </summary>
		private DataTable TemplateFieldPicture;
		/// <summary>
		/// TemplateReportObjects instance
		/// </summary>
		private DataTable TemplateReportObjects;

		/// <summary>
		/// Static constructor instance
		/// </summary>
		static AstorKernelEnvironment()
		{
			// The static constructor builds the single instance once per AppDomain, before first
			// use of Instance, so no locking is needed here.
			instance = new AstorKernelEnvironment();
		}

		/// <summary>
		/// Private Constructor
		/// </summary>
		private AstorKernelEnvironment()
		{
			// The connection string is fixed at construction; every cached table below is read
			// through this DSN.
			connectionString = DataSources.getDBConnectionString(eDSN.kAstorKernelEnvironment);
		}

		/// <summary>
		/// Get the singleton AstorKernelEnvironment instance
		/// </summary>
		public static AstorKernelEnvironment Instance
		{
			get { return instance; }
		}
		/// <summary>
		/// Get TemplateField table
		/// </summary>
		/// <returns></returns>
		public DataTable getTemplateFieldTable()
		{
			// Lazy read: the table is loaded on first request and then reused until ResetCache
			// sets the field back to null.
			if (TemplateField == null)
			{
				TemplateField = ReadTable("TemplateField", Settings.Default._SQL_SELECT_TEMPLATEFIELD);
			}
			return TemplateField;
		}
		/// <summary>
		/// Get TemplateField_BomSpecific table
		/// </summary>
		/// <returns></returns>
		public DataTable getTemplateField_BomSpecificTable()
		{
			if (TemplateField_BomSpecific == null)
			{
				TemplateField_BomSpecific = ReadTable("TemplateField_BomSpecific", Settings.Default._SQL_SELECT_TEMPLATEFIELDBOMSPECIFIC);
			}
			return TemplateField_BomSpecific;
		}
		/// <summary>
		/// Get TemplateFieldHeader table
		/// </summary>
		/// <returns></returns>
		public DataTable getTemplateFieldHeaderTable()
		{
			if (TemplateFieldHeader == null)
			{
				TemplateFieldHeader = ReadTable("TemplateFieldHeader", Settings.Default._SQL_SELECT_TEMPLATEFIELDHEADER);
			}
			return TemplateFieldHeader;
		}

		/// <summary>
		/// Get TemplateFieldPicture table
		/// </summary>
		/// <returns></returns>
		public DataTable getTemplateFieldPictureTable()
		{
			if (TemplateFieldPicture == null)
			{
				TemplateFieldPicture = ReadTable("TemplateFieldPicture", Settings.Default._SQL_SELECT_TEMPLATEFIELDPICTURE);
			}
			return TemplateFieldPicture;
		}
		/// <summary>
		/// Get TemplateReportObjects table
		/// </summary>
		/// <returns></returns>
		public DataTable getTemplateReportObjectsTable()
		{
			if (TemplateReportObjects == null)
			{
				TemplateReportObjects = ReadTable("TemplateReportObjects", Settings.Default._SQL_SELECT_TEMPLATEREPORTOBJECTS);
			}
			return TemplateReportObjects;
		}
		#region ResetCache Override
		/// <summary>
		/// Reset all tables
		/// </summary>
		public override void ResetCache()
		{
			// Base state is reset first, then each cached table is dropped so the next getter call
			// reads it again from the database.
			base.ResetCache();
			TemplateField = null;
			TemplateField_BomSpecific = null;
			TemplateFieldHeader = null;
			TemplateFieldPicture = null;
			TemplateReportObjects = null;
		}
		#endregion
	}
}
