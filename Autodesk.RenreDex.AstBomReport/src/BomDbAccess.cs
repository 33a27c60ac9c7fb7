/*
 * Gives the report-template UI one static entry point to three report databases, selected by
 * eReportLocation: Advance, User and the current Project. Reads go through cached DataTables held
 * by the AstorProject, AstorCurrentAddIn and AstorCurrentProject singletons. Writes go through COM
 * access objects held in static fields. Init must run before any method that uses
 * m_advanceProject, m_userProject or m_project, because those methods call them without a null
 * check. Settings and token tables are loaded on first use and then kept for the life of the
 * process.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.IO;

using DSCROOTSCOMLib;

using Autodesk.RenreDex.DotNetRoots.Astor;
using Autodesk.RenreDex.DotNetRoots.DatabaseAccess;

namespace Autodesk.RenreDex.AstBomReport
{
	/// <summary>
	/// Holds all of its state in static fields, so every caller shares one registered project, one
	/// pair of Advance/User access objects and one set of token and DStV tag caches.
	/// </summary>
	public static class BomDbAccess
	{
		/// <summary>
		/// Advance project access
		/// </summary>
		private static DSCROOTSCOMLib.AdvanceProjectAccess m_advanceProject;

		/// <summary>
		/// User project access
		/// </summary>
		private static DSCROOTSCOMLib.UserProjectAccess m_userProject;

		/// <summary>
		/// Current project
		/// </summary>
		private static DSCROOTSCOMLib.Project m_project;

		/// <summary>
		/// List of object names
		/// </summary>
		public static string[] SteelObjectNames;

		/// <summary>
		/// Becomes true once Init has registered an existing project file, and false again if Init
		/// is later given a path that does not exist.
		/// </summary>
		public static bool IsProjectDbAvailable
		{
			get
			{
				return null != m_project;
			}
		}

		private static string m_strDefaultSumPlate = null;
		/// <summary>
		/// Computed on the first read and kept. The prefix is everything before the first '%' in
		/// C300_TypeExtern: a value of "S%Name" gives "S%IThick". A null value, or one without '%',
		/// leaves the plain literal.
		/// </summary>
		public static string DefaultSumPlate
		{
			get
			{
				// The check is IsNullOrEmpty rather than null, so this branch runs again only if
				// the field has been emptied; it always leaves a non-empty value.
				if (string.IsNullOrEmpty(m_strDefaultSumPlate))
				{
					m_strDefaultSumPlate = "%IThick";

					string version = C300_TypeExtern;
					if (version != null && version.IndexOf('%') > -1)
					{
						version = version.Substring(0, version.IndexOf('%'));
						m_strDefaultSumPlate = version + "%IThick";
					}
				}

				return m_strDefaultSumPlate;
			}
		}

		private static string m_DSCMode = null;

		/// <summary>
		/// The setting is read once and cached even when it is empty, because only null triggers a
		/// reload. The compare ignores case, and a null setting compares unequal to "DSC", which
		/// gives false.
		/// </summary>
		public static bool DSCMode
		{
			get
			{
				if (null == m_DSCMode)
				{
					m_DSCMode = AstorSettings.Instance.GetDefaultString("ODBC_OwnerKey");
				}

				return (0 == String.Compare(m_DSCMode, "DSC", StringComparison.InvariantCultureIgnoreCase));
			}
		}

		private static string m_strC40_MainpartMarkSeparator;
		public static string C40_MainpartMarkSeparator
		{
			get
			{
				// An empty setting is fetched again on every read until a non-empty value comes
				// back.
				if (string.IsNullOrEmpty(m_strC40_MainpartMarkSeparator))
				{
					m_strC40_MainpartMarkSeparator =
						AstorSettings.Instance.GetDefaultString(
							40,
							"MainpartMarkSeparator");
				}
				return m_strC40_MainpartMarkSeparator;
			}
		}

		private static string m_strC0_BoltAssemblyExpression = null;
		public static string C0_BoltAssemblyExpression
		{
			get
			{
				if (string.IsNullOrEmpty(m_strC0_BoltAssemblyExpression))
				{
					m_strC0_BoltAssemblyExpression =
						AstorSettings.Instance.GetDefaultString("C0_BoltAssemblyExpression");
				}

				return m_strC0_BoltAssemblyExpression; 
			}
		}

		/// <summary>
		/// Not cached: every read asks the settings again. DefaultSumPlate therefore keeps whatever
		/// this returned on its own first read.
		/// </summary>
		public static string C300_TypeExtern
		{
			get
			{
				return AstorSettings.Instance
					.GetDefaultString(300, "TypeExtern");
			}
		}

		private static string m_strDstvDrawingNo = null;
		/// <summary>
		/// The setter overrides the setting for the rest of the process. Setting null or an empty
		/// string makes the next get reload it from the settings.
		/// </summary>
		public static string DSTVDrawingNo
		{
			get
			{
				if (string.IsNullOrEmpty(m_strDstvDrawingNo))
				{
					m_strDstvDrawingNo =
						AstorSettings.Instance.GetDefaultString(0, "DSTVDrawingNo");
				}
				return m_strDstvDrawingNo;
			}
			set
			{
				m_strDstvDrawingNo = value;
			}
		}

		public static int C0_BOMSuppressLastZeros
		{
			get
			{
				// Read from the settings on every access, with no local cache.
				return AstorSettings.Instance
					.GetDefaultInt(0, "BOMSuppressLastZeros");
			}
		}

		public static DataRowCollection DstvObjects
		{
			get
			{
				// The template table is fetched on each access, and its live Rows collection is
				// returned to the caller.
				DataTable dstvSectionTable =
					AstorProject.Instance.getTemplateDStVObjectsTable();
				
				return dstvSectionTable.Rows;
			}
		}
		
		/// <summary>
		/// The enum value is used directly as a row index. An index past the end gives an empty
		/// string. A DBNull cell also ends up empty, because DBNull.ToString returns an empty
		/// string.
		/// </summary>
		public static string getDstvPartName(eDstvPart _part)
		{
			int index = (int)_part;
			string partName = "";

			DataTable dataTable = AstorProject.Instance.getTemplateDStVPartTable();
			DataRowCollection dataRowCollection = dataTable.Rows;
			
			if (dataRowCollection != null && dataRowCollection.Count > index
				&& null != dataRowCollection[index]["RunName"])
			{
				partName = dataRowCollection[index]["RunName"].ToString();
			}

			return partName;
		}
		
		/// <summary>
		/// One array of tags per DStV part, at indices 0 to 6. It stays null until getDstvTagsAt
		/// first needs it, and is never rebuilt after that.
		/// </summary>
		private static DstvTag[][] m_arrDstvTags = null;

		private static void readTemplateDStVTagTable()
		{
			DataTable dataTable = AstorProject.Instance.getTemplateDStVTagTable();
			m_arrDstvTags = new DstvTag[7][];

			// The backend numbers parts from 1, while the array starts at 0. For example, slot 2
			// receives the rows whose Part column equals 3. A part with no rows gets an empty
			// array, not null.
			for (int _part = 0; _part < 7; ++_part)
			{
				int partInBackend = _part + 1;
				string queryFilter = "Part = " + partInBackend;
				DataRow[] tagsAtPart = dataTable.Select(queryFilter);

				DstvTag[] dstvTags = new DstvTag[tagsAtPart.Length];

				for (int i = 0; i < tagsAtPart.Length; ++i)
				{
					dstvTags[i] = new DstvTag(tagsAtPart[i]);
				}

				m_arrDstvTags[_part] = dstvTags;
			}
			
		}

		/// <summary>
		/// The eDstvPart value indexes the cache directly, so it must lie between 0 and 6.
		/// </summary>
		public static DstvTag[] getDstvTagsAt(eDstvPart _part)
		{
			if (null == m_arrDstvTags)
			{
				readTemplateDStVTagTable();
			}

			DstvTag[] dstvTagsAt = m_arrDstvTags[(int)_part];
			// The returned array is always new, and each element is built from the cached tag
			// instead of being the cached instance. Callers can therefore fill or reorder the
			// result without touching the cache.
			DstvTag[] clonedTags = new DstvTag[dstvTagsAt.Length];
			
			for (int i = 0; i < dstvTagsAt.Length; ++i)
			{
				clonedTags[i] = new DstvTag(dstvTagsAt[i]);
			}

			return clonedTags;
		}

		/// <summary>
		/// The embedded example XML is written to the temp folder only when no file of that name
		/// exists yet, so an existing file is never overwritten.
		/// </summary>
		public static string saveExtractExample()
		{
			string strFileName = Path.GetTempPath() + Properties.Settings.Default.XmlExtractExample;
			if (!File.Exists(strFileName))
			{
				try
				{
					System.IO.Stream strm = Assembly.GetExecutingAssembly().GetManifestResourceStream("AstBomReport.Resources.ExtractExample.xml");
					using (StreamReader reader = new StreamReader(strm))
					using (StreamWriter writer = new StreamWriter(strFileName))
					{
						writer.Write(reader.ReadToEnd());
					}
				}
				catch { }
			}
			
			return strFileName;
		}
		
		/// <summary>
		/// Each token type has its own cache, filled on the first call and returned on every later
		/// call. An unlisted eTokenType leaves collection exactly as the caller passed it.
		/// </summary>
		public static void LoadTokens(eTokenType _type, ref DataRowCollection collection)
		{
			switch (_type)
			{
				case eTokenType.kTxtDetail:
					{
						if (null != m_TokensCollection)
						{
							collection = m_TokensCollection;
							return;
						}
						
						DataTable tokens = Autodesk.RenreDex.DotNetRoots.DatabaseAccess.AstorKernelEnvironment.Instance.getTemplateFieldTable();
						m_TokensCollection = tokens.Rows;
						collection = m_TokensCollection;

						// The BOM-specific rows are merged only on the first load, using the
						// template type current at that moment. Changing m_BomTemplateType later
						// does not add or remove these rows from the cached collection.
						if (BomModelExtractRepr.m_BomTemplateType == eTemplateType.kNormal)
						{
							DataTable specificTokens = Autodesk.RenreDex.DotNetRoots.DatabaseAccess.AstorKernelEnvironment.Instance.getTemplateField_BomSpecificTable();

							for (int i = 0; i < specificTokens.Rows.Count; ++i)
							{
								// NewRow gives the added row the field table's schema. A row is
								// added only when Key, RunName and DataField are all non-null. The
								// rows go into the shared table itself, so every holder of this
								// collection sees them.
								DataRow newToken = tokens.NewRow();

								if (specificTokens.Rows[i]["Key"] != System.DBNull.Value
									&& specificTokens.Rows[i]["RunName"] != System.DBNull.Value
									&& specificTokens.Rows[i]["DataField"] != System.DBNull.Value)
								{
									newToken["Key"] = specificTokens.Rows[i]["Key"];
									newToken["RunName"] = specificTokens.Rows[i]["RunName"];
									newToken["DataField"] = specificTokens.Rows[i]["DataField"];
									m_TokensCollection.Add(newToken);
								}
							}

							collection = m_TokensCollection;
						}

						return;
					}
				case eTokenType.kTxtHeader:
					{
						if (null != m_HeaderTokensCollection)
						{
							collection = m_HeaderTokensCollection;
							return;
						}
						
						DataTable header = Autodesk.RenreDex.DotNetRoots.DatabaseAccess.AstorKernelEnvironment.Instance.getTemplateFieldHeaderTable();
						m_HeaderTokensCollection = header.Rows;
						collection = m_HeaderTokensCollection;
						return;
					}
				case eTokenType.kPicture:
					{
						if (null != m_PictureTokensCollection)
						{
							collection = m_PictureTokensCollection;
							return;
						}
						
						DataTable picture = Autodesk.RenreDex.DotNetRoots.DatabaseAccess.AstorKernelEnvironment.Instance.getTemplateFieldPictureTable();
						m_PictureTokensCollection = picture.Rows;
						collection = m_PictureTokensCollection;
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Public caches used by LoadTokens. Setting one to null makes the next LoadTokens call for
		/// that type fetch its table again.
		/// </summary>
		public static DataRowCollection m_TokensCollection = null;
		public static DataRowCollection m_HeaderTokensCollection = null;
		public static DataRowCollection m_PictureTokensCollection = null;

		/// <summary>
		/// Adds one empty attribute for every detail or header token whose DStV flag equals 1,
		/// named after its Kernel value with every '%' removed: "%Mark%" becomes "Mark". The cast
		/// needs DStV to hold a boxed int.
		/// </summary>
		public static void FillEmptyTokens(ref BomLogicAttributeSet attrSet, bool bForHeader)
		{
			DataRowCollection tokens = null;
			LoadTokens(bForHeader ? eTokenType.kTxtHeader : eTokenType.kTxtDetail,
				ref tokens);
			foreach (DataRow row in tokens)
			{
				if (row["DStV"] != DBNull.Value && row["Kernel"] != DBNull.Value &&
					(int)row["DStV"] == 1)
				{
					string sToken = (string)row["Kernel"];
					sToken = sToken.Replace("%", "");
					attrSet.AddAttr(sToken, "");
				}
			}
		}

		/// <summary>
		/// Copies a report type from the Advance or User database into the project and returns its
		/// project key. The result is -1 for kProject, for any other unlisted location, or when the
		/// template's type cannot be found.
		/// </summary>
		public static int saveReportTypeToProject(eReportLocation location, int templateKey)
		{
			int reportTypeKey = -1;

			if (eReportLocation.kProject == location)
			{ 
				return reportTypeKey; // no need to save the report as is already saved to project
			}

			int reportType = -1;
			
			switch (location)
			{
				case eReportLocation.kAdvance:
					{
						reportType = AstorProject.Instance.getTemplateType(templateKey);
						break;
					}
				case eReportLocation.kUser:
					{
						reportType = AstorCurrentAddIn.Instance.getTemplateType(templateKey);
						break;
					}
			}

			if (-1 != reportType)
			{
				DSCROOTSCOMLib.ReportType repType = new DSCROOTSCOMLib.ReportType();

				if (eReportLocation.kAdvance == location)
				{
					m_advanceProject.getReportTypeByKey(ref reportType, repType);
				}
				else
				{
					m_userProject.getReportTypeByKey(ref reportType, repType);
				}
				
				// The run name is looked up first, so a type with the same name is reused instead
				// of being stored twice.
				int nExistingKey = AstorCurrentAddIn.Instance.getReportTypeKey(repType.sRunName);
				
				if (nExistingKey == -1)
				{
					int val = 0;
					// Key is reset to -1 before Save, and the key read back from repType after
					// Save is returned.
					repType.Key = -1;
					repType.Save(m_project, ref val);
					reportTypeKey = repType.Key;
				}
				else
				{
					reportTypeKey = nExistingKey;
				}
			}

			return reportTypeKey;
		}
		
		/// <summary>
		/// Same reuse-or-create rule as above, but the report type is given by its run name and
		/// starts with no other fields set.
		/// </summary>
		public static int saveReportTypeToProject(string typeName)
		{
			int reportType = -1;
			
			int nTypeExistingKey = AstorCurrentAddIn.Instance.getReportTypeKey(typeName);

			if (-1 == nTypeExistingKey)
			{
				DSCROOTSCOMLib.ReportType repType = new DSCROOTSCOMLib.ReportType();
				int val = 0;
				repType.Key = -1;
				repType.sRunName = typeName;
				repType.Save(m_project, ref val);
				reportType = repType.Key;
			}
			else
			{
				reportType = nTypeExistingKey;
			}

			return reportType;
		}

		/// <summary>
		/// Columns are read by position, with 0 as key and 1 as name, in table row order. A null
		/// key becomes -1 and a null name becomes an empty string. Any location other than Advance
		/// or User reads the current project.
		/// </summary>
		public static List<BomDbKeyNamePair> GetReportCategories(eReportLocation location)
		{
			DataTable dataTable = null;

			switch (location)
			{
				case eReportLocation.kAdvance:
					dataTable = AstorProject.Instance.getReportCategoriesTable();
					break;
				case eReportLocation.kUser:
					dataTable = AstorCurrentAddIn.Instance.getReportCategoriesTable();
					break;
				default:
					dataTable = AstorCurrentProject.Instance.getReportCategoriesTable();
					break;
			}


			List<BomDbKeyNamePair> categories = new List<BomDbKeyNamePair>(dataTable.Rows.Count);

			foreach (DataRow row in dataTable.Rows)
			{
				//use DataRow like an associative array
				int key = -1;
				string value = string.Empty;

				if (!row.IsNull(0))
				{
					key = (int)row[0];
				}
				if (!row.IsNull(1))
				{
					value = (string)row[1];
				}


				categories.Add(new BomDbKeyNamePair(key, value));
			}

			return categories;
		}

		public static BomDbKeyNamePair[] GetReportTypesByCategory(eReportLocation location,
			int key)
		{
			DataTable dataTable = null;

			switch (location)
			{
				case eReportLocation.kAdvance:
					dataTable = AstorProject.Instance.getReportTypeTable();
					break;
				case eReportLocation.kUser:
					dataTable = AstorCurrentAddIn.Instance.getReportTypeTable();
					break;
				default:
					dataTable = AstorCurrentProject.Instance.getReportTypeTable();
					break;
			}
			// Only types whose Category equals key are returned, sorted by RunName. A key with no
			// matching types gives an empty array.
			string filter = "[Category]=" + key.ToString();
			string sortOrder = "[RunName]";

			DataRow[] drTypes = dataTable.Select(filter, sortOrder);

			BomDbKeyNamePair[] arrTypes = new BomDbKeyNamePair[drTypes.Length];


			for (int i = 0; i < drTypes.Length; ++i)
			{
				int typeKey = -1;
				string typeName = "";

				if (!drTypes[i].IsNull(0))
				{
					typeKey = (int)drTypes[i][0];
				}
				if (!drTypes[i].IsNull(1))
				{
					typeName = (string)drTypes[i][1];
				}

				arrTypes[i] = new BomDbKeyNamePair(typeKey, typeName);
			}

			return arrTypes;
		}

		public static List<BomDbKeyNamePair> GetTemplatesByType(eReportLocation location,
			int type)
		{
			DataTable dataTable = null;

			switch (location)
			{
				case eReportLocation.kAdvance:
					dataTable = AstorProject.Instance.getReportTemplatesTable();
					break;
				case eReportLocation.kUser:
					dataTable = AstorCurrentAddIn.Instance.getReportTemplatesTable();
					break;
				default:
					dataTable = AstorCurrentProject.Instance.getReportTemplatesTable();
					break;
			}

			// Templates are filtered by Type and sorted by RunName. Each one is then checked
			// against the whole table, not just the filtered rows, for another row that points at
			// it.
			string filter = "[Type]=" + type.ToString();
			string sortOrder = "[RunName]";

			DataRow[] drTemplates = dataTable.Select(filter, sortOrder);

			List<BomDbKeyNamePair> arrTemplates = new List<BomDbKeyNamePair>(drTemplates.Length);

			for (int i = 0; i < drTemplates.Length; ++i)
			{
				int templateKey = -1;
				string templateName = "";

				if (!drTemplates[i].IsNull(0))
				{
					templateKey = (int)drTemplates[i][0];
				}
				if (!drTemplates[i].IsNull(1))
				{
					templateName = (string)drTemplates[i][1];
				}

				// A template is hidden when another row names its key in Data and has ReportHeader
				// -1. For example, if row 12 has Data 7, template 7 is omitted.
				// RemoveTemplateFromDatabase deletes the same Data key together with its owner.
				filter = "[Data]=" + templateKey.ToString() + " AND [ReportHeader]=-1"; // only if the template is not a header
				DataRow[] drHeader = dataTable.Select(filter);

				if (drHeader.Length <= 0)
				{
					arrTemplates.Add(new BomDbKeyNamePair(templateKey, templateName));
				}
			}

			return arrTemplates;
		}

		/// <summary>
		/// Same rule as GetTemplatesByType, applied to every template without a type filter. There
		/// is one Select over the full table per row, so the cost grows with the square of the row
		/// count.
		/// </summary>
		public static List<BomDbKeyNamePair> GetTemplatesList(eReportLocation location)
		{
			DataTable dataTable = null;

			switch (location)
			{
				case eReportLocation.kAdvance:
					dataTable = AstorProject.Instance.getReportTemplatesTable();
					break;
				case eReportLocation.kUser:
					dataTable = AstorCurrentAddIn.Instance.getReportTemplatesTable();
					break;
				default:
					dataTable = AstorCurrentProject.Instance.getReportTemplatesTable();
					break;
			}

			List<BomDbKeyNamePair> arrTemplates = new List<BomDbKeyNamePair>(dataTable.Rows.Count);

			foreach (DataRow row in dataTable.Rows)
			{
				int templateKey = -1;
				string templateName = "";

				if (!row.IsNull(0))
				{
					templateKey = (int)row[0];
				}
				if (!row.IsNull(1))
				{
					templateName = (string)row[1];
				}

				// only if the template is not a header
				string filter = string.Concat("[Data]=", templateKey.ToString(), " AND [ReportHeader]=-1");
				DataRow[] drHeader = dataTable.Select(filter);

				if (drHeader.Length <= 0)
				{
					arrTemplates.Add(new BomDbKeyNamePair(templateKey, templateName));
				}
			}

			return arrTemplates;
		}

		/// <summary>
		/// A negative key, a project location with no registered project, or an unlisted location
		/// all leave template untouched. loadTemplate then reads whatever a fresh Template holds.
		/// </summary>
		private static void getTemplateByKey(eReportLocation location, int nKey, ref Template template)
		{
			if (nKey < 0)
			{ // no template
				return ;
			}
			switch (location)
			{
				case eReportLocation.kAdvance:
					m_advanceProject.getTemplateByKey(ref nKey, template);
					break;
				case eReportLocation.kUser:
					m_userProject.getTemplateByKey(ref nKey, template);
					break;
				case eReportLocation.kProject:
					if (null != m_project)
					{
						m_project.getTemplateByKey(nKey, template);
					}
					break;
				default:
					break;
			}
		}


		/// <summary>
		/// Gets the category (key) for the specified report type.
		/// </summary>
		/// <param name="location">The location of the report type.</param>
		/// <param name="lReportTypeKey">The key of the report type.</param>
		/// <returns>The category of the report type,
		/// or -1 on error (or if the specified key is invalid).</returns>
		public static int getTemplateCategory(eReportLocation location,int lReportTypeKey)
		{
			if (lReportTypeKey < 0)
			{
				return -1;
			}
			// Category is preset to -1 so that this value is returned when no lookup fills it.
			// With no project registered, a kProject request falls back to the Advance database.
			DSCROOTSCOMLib.ReportType repType = new DSCROOTSCOMLib.ReportType();
			repType.Category = -1;
			switch (location)
			{
				case eReportLocation.kAdvance:
					m_advanceProject.getReportTypeByKey(ref lReportTypeKey, repType);
					break;
				case eReportLocation.kUser:
					m_userProject.getReportTypeByKey(ref lReportTypeKey, repType);
					break;
				case eReportLocation.kProject:
					if (null != m_project)
					{
						m_project.getReportTypeByKey(lReportTypeKey, repType);
					}
					else
					{
						m_advanceProject.getReportTypeByKey(ref lReportTypeKey, repType);
					}
					break;
				default:
					break;
			}
			return repType.Category;
		}

		/// <summary>
		/// Gets the model extract object filename.
		/// </summary>
		/// <param name="keyMExtract">The key m extract.</param>
		/// <returns>path to the model extract file</returns>
		public static string getModelExtractFileName(int keyMExtract)
		{
			// A key of 0 or less, or no registered project, gives an empty string.
			string modelExtractFileName = "";
			if (m_project != null && keyMExtract > 0)
			{
				ModelExtract mExtract = new DSCROOTSCOMLib.ModelExtract();
				m_project.getModelExtractByKey(keyMExtract, mExtract);
				modelExtractFileName = mExtract.sFilenameOrURL;
			}
			return modelExtractFileName;
		}

		/// <summary>
		/// Saves the template.
		/// </summary>
		/// <param name="templateXml">The template XML.</param>
		/// <param name="location">The location.</param>
		/// <param name="templateRunName">Name of the template.</param>
		/// <param name="reportTypeKey">Key of the report type.</param>
		/// <param name="nKey">The n key.</param>
		/// <returns>The key of the template. -1 failed</returns>
		public static int SaveTemplate(eReportLocation location, string templateXml, int reportTypeKey, string templateRunName, int nKey, int nAvailableInQDM, string strExamplePicture, string strHelpText)
		{
			int templateKey = -1;

			// The XML must be shorter than 5 * 0xF000 = 307200 characters. Longer input shows an
			// error box built from GUI strings, with templateRunName inserted, and returns -1
			// without saving.
			const long TemplateMaxLength = 0xF000;

			if (templateXml.Length < 5 * TemplateMaxLength)
			{
				Template template = new Template();

				// nKey is passed through unchanged as the template's key. The Category field
				// carries the report type key, which is how loadTemplate reads it back.
				template.Key = nKey;
				template.Data = -1;
				template.Category = reportTypeKey;
				template.PageFooter = -1;
				template.PageFooter = -1;
				template.ReportFooter = -1;
				template.ReportHeader = -1;
				template.sRunName = templateRunName;
				template.Xml = templateXml;
				template.AvailableInQDM = nAvailableInQDM;
				template.sExamplePicture = strExamplePicture;
				template.sHelpText = strHelpText;
				int success = 0;


				switch (location)
				{
					case eReportLocation.kAdvance:
						template.SaveToAdvance(m_userProject, out success);
						break;
					case eReportLocation.kUser:
						template.SaveToUser(m_userProject, out success);
						break;
					// Before the template is saved to the project, the report type named by its
					// Category is fetched and added to the project's type table if it is missing.
					// With no registered project nothing is saved, success stays 0 and -1 is
					// returned.
					case eReportLocation.kProject:
						if (null != m_project)
						{
							int nRCKey = template.Category;
							DSCROOTSCOMLib.ReportType RepType = new DSCROOTSCOMLib.ReportType();
							m_userProject.getReportTypeByKey(ref nRCKey, RepType);
							SaveReportType(RepType, location);
							template.Save(m_project, ref success);
						}
						break;
				}

				// Only a success value of exactly 1 counts. After that, the cache of the written
				// location is reset, so later reads such as GetTemplatesList or templateNameExists
				// include the saved template.
				if (1 == success)
				{
					templateKey = template.Key;

					switch (location)
					{
						case eReportLocation.kAdvance:
							AstorProject.Instance.ResetCache();
							break;
						case eReportLocation.kUser:
							AstorCurrentAddIn.Instance.ResetCache();
							break;
						case eReportLocation.kProject:
							AstorCurrentProject.Instance.ResetCache();
							break;
					}
				}
			}
			else
			{
				string msg = string.Format(AstCrtlDb.Instance.readGUI_PRP(27140),  templateRunName);

				System.Windows.Forms.MessageBox.Show(msg, AstCrtlDb.Instance.readGUI_PRP(27060),
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}

			return templateKey;
		}

		/// <summary>
		/// Loads the template.
		/// </summary>
		/// <param name="_location">The _location.</param>
		/// <param name="_nTemplateKey">The _n template key.</param>
		/// <param name="_strTemplateRunName">Name of the _str template run.</param>
		/// <param name="_nReportTypeKey">The _n report type key.</param>
		/// <param name="_strReportDefinitionXml">The _str report definition XML.</param>
		/// <param name="_nReportCategory">The _n report category.</param>
		public static void loadTemplate(eReportLocation _location, int _nTemplateKey,
			out string _strTemplateRunName, out int _nReportTypeKey,
			out string _strReportDefinitionXml, out int _nReportCategory, out int _nAvailableInQuickDocMan,
			out string _strExamplePicture, out string _strHelpText)
		{

			// _nReportTypeKey comes from the template's Category field, mirroring SaveTemplate.
			// The category of that type is then resolved through getTemplateCategory for the same
			// location.
			Template t = new DSCROOTSCOMLib.Template();

			getTemplateByKey(_location, _nTemplateKey, ref t);

			_strTemplateRunName = t.sRunName;
			_strReportDefinitionXml = t.Xml;
			_nAvailableInQuickDocMan = t.AvailableInQDM;
			_strExamplePicture = t.sExamplePicture;
			_strHelpText = t.sHelpText;

			_nReportTypeKey = t.Category;
			_nReportCategory = BomDbAccess.getTemplateCategory(_location, t.Category);
		}

		private static void SaveReportType(DSCROOTSCOMLib.ReportType repType, eReportLocation location)
		{
			// Acts only for the project location. A type row is added only when the project's type
			// table has no row with the same key.
			if (location != eReportLocation.kProject)
			{
				return;
			}

			DataTable ReportTypesTable = AstorCurrentProject.Instance.getReportTypeTable();
			string filter = "[Key] = " + repType.Key;
			DataRow[] Rows = ReportTypesTable.Select(filter);

			if (Rows.Length == 0)
			{
				// Single quotes are doubled before the name is passed to addReportType. The
				// project database is reopened after the row is added.
				string name = repType.sRunName.Replace("'", "''");
				AstorCurrentProject.Instance.addReportType(repType.Key, name, repType.Category);
				m_project.reopenDatabase();
			}
		}


		/// <summary>
		/// Finds the first token whose DataField matches tokenName and returns its RunName, or
		/// null. A value containing ".." is cut to the text after its last '/' before comparing, so
		/// "../Part/Name" matches "Name".
		/// </summary>
		public static string GetTokenDisplayString(string tokenName, ref DataRowCollection tokens)
		{
			string strDisplay = null;

			if (!string.IsNullOrEmpty(tokenName))
			{
				foreach (System.Data.DataRow rowToken in tokens)
				{
					if (null != rowToken["DataField"])
					{
						string sToken = rowToken["DataField"].ToString();
						string sName = tokenName;
						if (sToken.IndexOf("..") >= 0)
						{
							int iLastSlash = sToken.LastIndexOf("/");
							if (iLastSlash >= 0)
							{
								sToken = sToken.Substring(iLastSlash + 1);
							}
						}
						if (sName.IndexOf("..") >= 0)
						{
							int iLastSlash = sName.LastIndexOf("/");
							if (iLastSlash >= 0)
							{
								sName = sName.Substring(iLastSlash + 1);
							}
						}
						if (sToken == sName)
						{
							strDisplay = rowToken["RunName"].ToString();
							break;
						}
					}
				}
			}
			return strDisplay;
		}

		/// <summary>
		/// The reverse of GetTokenDisplayString: an exact, case-sensitive match on RunName that
		/// returns the first DataField found, or null for an empty input or no match.
		/// </summary>
		public static string GetTokenByDisplayString(string tokenDisplay, ref DataRowCollection tokens)
		{
			string strToken = null;

			if (!string.IsNullOrEmpty(tokenDisplay))
			{
				foreach (System.Data.DataRow rowToken in tokens)
				{
					if (null != rowToken["RunName"] && rowToken["RunName"].ToString() == tokenDisplay)
					{
						strToken = rowToken["DataField"].ToString();
						break;
					}
				}
			}

			return strToken;
		}

		/// <summary>
		/// Returns the key of the first template whose run name matches, or -1. Quotes are doubled
		/// so the filter literal stays valid: O'Neil becomes 'O''Neil'. Only the three listed
		/// locations set DB.
		/// </summary>
		public static int templateNameExists(eReportLocation location,string reportName)
		{
			int nKey = -1;

			DatabaseAccessBasis DB = null;

			switch (location)
			{
				case eReportLocation.kAdvance:
					DB = AstorProject.Instance;
					break;
				case eReportLocation.kUser:
					DB = AstorCurrentAddIn.Instance;
					break;
				case eReportLocation.kProject:
					DB = AstorCurrentProject.Instance;
					break;
			}

			DataTable ReportTemplateTable = DB.getReportTemplatesTable();
			string filter = "[Runname] = '" + reportName.Replace("'", "''") + "'";
			DataRow[] Rows = ReportTemplateTable.Select(filter);
			if(Rows.Length > 0)
			{
				nKey = (int)Rows[0][0];
			}
			return nKey;
		}

		/// <summary>
		/// Returns the result of deleting the template row. The result is false when no row has
		/// that key, or when a project report still uses the template or its definition.
		/// </summary>
		public static bool RemoveTemplateFromDatabase(eReportLocation location, int templateNewKey)
		{
			bool bRes = false;

			string sMsg = AstCrtlDb.Instance.readGUI_PRP(27108);

			DatabaseAccessBasis DB = null;

			switch (location)
			{
				case eReportLocation.kAdvance:
					DB = AstorProject.Instance;
					break;
				case eReportLocation.kUser:
					DB = AstorCurrentAddIn.Instance;
					break;
				case eReportLocation.kProject:
					DB = AstorCurrentProject.Instance;
					break;
			}

			DataTable ReportTemplateTable = DB.getReportTemplatesTable();
			string filter = "[Key] = " + templateNewKey;			
			DataRow[] Rows = ReportTemplateTable.Select(filter);
			if(Rows.Length > 0)
			{
				// The Data column holds the key of a linked definition template, and the Xml
				// column holds the key of the XML record; both are cast straight to int.
				string sCaption = (string)Rows[0]["RunName"];
				int nDefinitionKey = (int)Rows[0]["Data"];
				int nTemplateKey = (int)Rows[0]["Xml"];
				// Removal order: first the linked definition template, then the template's XML
				// record, then the template row. In the project database, the removal is blocked
				// before anything is deleted if a generated report still uses the template's key or
				// its definition's key; the message box is shown and false is returned.
				if (location == eReportLocation.kProject)
				{
					if (-1 != AstorCurrentProject.Instance.getReportsKey(templateNewKey))
					{
						System.Windows.Forms.MessageBox.Show(sMsg, sCaption);
						return false;
					}
				}
				// A Data value of 0 or below means there is no linked definition, so only the XML
				// record and the template row are removed.
				if (nDefinitionKey > 0)
				{
					if (location == eReportLocation.kProject)
					{
						if (-1 != AstorCurrentProject.Instance.getReportsKey(nDefinitionKey))
						{
							System.Windows.Forms.MessageBox.Show(sMsg, sCaption);
							return false;
						}
					}
					DB.deleteReportTemplate(nDefinitionKey);
				}

				DB.deleteReportTemplateDefinition(nTemplateKey);
				bRes = DB.deleteReportTemplate(templateNewKey);
			}

			return bRes;
		}

		/// <summary>
		/// Follows the template's Type column to the type table. The result is (-1, "") when the
		/// template is missing, or the type key with an empty name when the type row is missing.
		/// </summary>
		public static BomDbKeyNamePair getTypeOfTemplate(eReportLocation location, int templateKey)
		{
			int typeKey = -1;
			string sTypeName = "";

			DatabaseAccessBasis DB = null;

			switch (location)
			{
				case eReportLocation.kAdvance:
					DB = AstorProject.Instance;
					break;
				case eReportLocation.kUser:
					DB = AstorCurrentAddIn.Instance;
					break;
				case eReportLocation.kProject:
					DB = AstorCurrentProject.Instance;
					break;
			}

			DataTable ReportTemplateTable = DB.getReportTemplatesTable();
			string filter = "[Key] = " + templateKey;
			DataRow[] Rows = ReportTemplateTable.Select(filter);
			if (Rows.Length > 0)
			{
				typeKey = (int)Rows[0]["Type"];
				DataTable ReportTypeTable = DB.getReportTypeTable();
				filter = "[Key] = " + typeKey;
				DataRow[] TypeRows = ReportTypeTable.Select(filter);
				if (TypeRows.Length > 0)
				{
					sTypeName = (string)TypeRows[0]["RunName"];
				}
			}


			return new BomDbKeyNamePair(typeKey, sTypeName);
		}

		/// <summary>
		/// Uses the same two-step lookup as getTypeOfTemplate, but returns the type row's Category
		/// instead of its name, or -1 if either row is missing.
		/// </summary>
		public static int getCategoryKeyOfTemplate(eReportLocation location, int templateKey)
		{
			int categoryKey = -1;

			DatabaseAccessBasis DB = null;

			switch (location)
			{
				case eReportLocation.kAdvance:
					DB = AstorProject.Instance;
					break;
				case eReportLocation.kUser:
					DB = AstorCurrentAddIn.Instance;
					break;
				case eReportLocation.kProject:
					DB = AstorCurrentProject.Instance;
					break;
			}

			DataTable ReportTemplateTable = DB.getReportTemplatesTable();
			string filter = "[Key] = " + templateKey;
			DataRow[] Rows = ReportTemplateTable.Select(filter);
			if (Rows.Length > 0)
			{
				int typeKey = (int)Rows[0]["Type"];
				DataTable ReportTypeTable = DB.getReportTypeTable();
				filter = "[Key] = " + typeKey;
				DataRow[] TypeRows = ReportTypeTable.Select(filter);
				if (TypeRows.Length > 0)
				{
					categoryKey = (int)TypeRows[0]["Category"];
				}
			}


			return categoryKey;
		}

		public static int CreateReportType(eReportLocation location, int templateType, string templateTypeName, int templateCategory)
		{
			DSCROOTSCOMLib.ReportType checkForType = new DSCROOTSCOMLib.ReportType();
			switch (location)
			{
				case eReportLocation.kAdvance:
					m_advanceProject.getReportTypeByName(ref templateTypeName, checkForType);
					break;
				case eReportLocation.kUser:
					m_userProject.getReportTypeByName(ref templateTypeName, checkForType);
					break;
				case eReportLocation.kProject:
					m_project.getReportTypeByName(templateTypeName, checkForType);
					break;
			}

			// A Key of -1 after the name lookup means no type has that name. Only then are the
			// name and category set and the type saved. Either way, the Key held after this block
			// is returned.
			if (-1 == checkForType.Key)
			{
				checkForType.Category = templateCategory;
				checkForType.sRunName = templateTypeName;
				int saveIt = -1;
				switch (location)
				{
						case eReportLocation.kAdvance:
							checkForType.SaveToAdvance(m_userProject, ref saveIt);
							break;
						case eReportLocation.kUser:
							checkForType.SaveToUser(m_userProject, ref saveIt);
							break;
						case eReportLocation.kProject:
							checkForType.Save(m_project, ref saveIt);
							break;
				}
			}

			return checkForType.Key;
		}

		/// <summary>
		/// Initializes this instance.
		/// </summary>
		public static void Init(string projectFullPathName)
		{
			// The project part runs on every call, while the Advance/User setup below runs only
			// once. A path equal to the last registered one is not registered again.
			if (false == File.Exists(projectFullPathName))
			{
				m_project = null;
			}
			else
			{
				if (projectFullPathName != m_strProjectDatabaseName)
				{
					string connStr = AstorProject.Instance.ConnectionString;
					m_project = new DSCROOTSCOMLib.Project();
					m_project.registProject(projectFullPathName);
					m_strProjectDatabaseName = projectFullPathName;
				}
			}

			if (null != m_advanceProject)
			{
				return;
			}

			 m_advanceProject = new DSCROOTSCOMLib.AdvanceProjectAccess();
			 m_userProject = new DSCROOTSCOMLib.UserProjectAccess();
			// Has 28 slots, where a class id n goes to slot n - 1, so id 1 lands in slot 0.
			SteelObjectNames = new string[28];

			DataTable objectClassIdsToNames = Autodesk.RenreDex.DotNetRoots.DatabaseAccess.AstorKernelEnvironment.Instance.getTemplateReportObjectsTable();

			foreach (DataRow row in objectClassIdsToNames.Rows)
			{
				int objectClassId = (int)row[0];
				string objectName = "";
				if (!row.IsNull(1))
				{
					objectName = (string)row[1];
				}

				// The loop stops at the first id above 28 instead of skipping it, so any rows
				// after that id are ignored; the table is expected in ascending id order.
				if (objectClassId > SteelObjectNames.Length)// we have class id 100 in table that is our object
				{// but we need just 27 classes and our class id is the largest one
					break;
				}
				SteelObjectNames[objectClassId - 1] = objectName;
			}
		}

		/// <summary>
		/// Gets the profile class name associated with the specified profile type name.
		/// </summary>
		/// <param name="_sectionName">Name of the _section.</param>
		/// <returns>
		/// The ProfileTypeClass of the profile specified profile.
		/// </returns>
		public static string getProfileTypeClass(string _sectionName)
		{
			// Tries ProfileTypeClass first. If that is empty, the leading characters before the
			// first digit are trimmed and looked up as TypeName, so "HEA 200" is looked up as
			// "HEA". The result stays empty when nothing matches.
			string sCls = ProfileTypeClass.getClass(_sectionName);

			if (sCls.Length == 0)
			{
				string sSectionType = "";
				for (int iSection = 0; iSection < _sectionName.Length; iSection++)
				{
					if (Char.IsDigit(_sectionName[iSection]))
					{
						break;
					}
					else
					{
						sSectionType += _sectionName[iSection];
					}
				}
				if (sSectionType.Length != 0)
				{
					sSectionType = sSectionType.Trim();
					DataTable ProfileTypeClassDefinitionTable = AstorProfiles.Instance.getProfileTypeClassDefinitionTable();
					string strFilter = "[TypeName] ='" + sSectionType.Replace("'", "''") + "'";
					DataRow[] Rows = ProfileTypeClassDefinitionTable.Select(strFilter);
					if (Rows.Length > 0)
					{
						if (!Rows[0].IsNull(1))
						{
							sCls = (string)Rows[0][1];
						}
					}
				}
			}
			return sCls;
		}

		/// <summary>
		/// Gets the beam saw bitmap file name.
		/// </summary>
		/// <param name="bWeb">if set to <c>true</c> [b web].</param>
		/// <param name="dAngle1">The d angle1.</param>
		/// <param name="dAngle2">The d angle2.</param>
		/// <param name="strProfTypeClass">The string prof type class.</param>
		/// <returns></returns>
		public static string getBeamSawBitmapFileName(bool bWeb, double dAngle1, double dAngle2, string strProfTypeClass)
		{
			string sBmp = "";

			DataTable SawCutBitmapsTable = AstorBitmaps.Instance.getSawCutBitmapsTable();
			// The angles are reduced to their signs -1, 0 or 1, so 12.5 and -3 select AngleSign1 =
			// 1 and AngleSign2 = -1. A null class builds the filter ProfileTypeClass = ''.
			string sCol = bWeb == true ? "WebFileName" : "FlangeFileName";
			int nAngle1 = Math.Sign(dAngle1);
			int nAngle2 = Math.Sign(dAngle2);
			string strFilter = "[AngleSign1] = " + nAngle1 +
								" AND [AngleSign2] = " + nAngle2 + " AND [ProfileTypeClass]='" + (strProfTypeClass == null ? null : strProfTypeClass.Replace("'", "''")) + "'";
			DataRow[] Rows = SawCutBitmapsTable.Select(strFilter);
			if (Rows.Length > 0)
			{
				if (!Rows[0].IsNull(sCol))
				{
					sBmp = (string)Rows[0][sCol];
				}
			}
			else
			{
				strFilter = "[AngleSign1] = " + nAngle1 +
						" AND [AngleSign2] = " + nAngle2 + " AND [ProfileTypeClass]='#'";
				Rows = SawCutBitmapsTable.Select(strFilter);
				if (Rows.Length > 0)
				{
					if (!Rows[0].IsNull(sCol))
					{
						sBmp = (string)Rows[0][sCol];
					}
				}
			}

			return sBmp;
		}

		/// <summary>
		/// Saves the report.
		/// </summary>
		/// <param name="_Key">The _ key.</param>
		/// <param name="_ModelExtractKey">The _ model extract key.</param>
		/// <param name="_TemplateKey">The _ template key.</param>
		/// <param name="_FileName">Name of the _ file.</param>
		public static void SaveReport(int _Key, int _ModelExtractKey,
			int _TemplateKey, string _FileName)
		{
			// A new report row is stored in the project with status 1 and the current local time.
			// Its run name is set equal to the file name.
			Report rep = new DSCROOTSCOMLib.Report();
			rep.Key = _Key;
			rep.ModelExtract = _ModelExtractKey;
			rep.Template = _TemplateKey;
			rep.sFilenameOrURL = _FileName;
			rep.sRunName = _FileName;
			rep.Status = 1;
			DateTime today = DateTime.Now;
			rep.Date = today;
			int success = 0;
			rep.Save(m_project, ref success);
		}
		
		/// <summary>
		/// The path last registered by Init, compared on each Init call to decide whether a new
		/// project object must be created.
		/// </summary>
		private static string m_strProjectDatabaseName = "";
	}
}
