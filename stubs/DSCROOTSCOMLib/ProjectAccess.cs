// Stand-in for the host's COM type library DSCROOTSCOMLib, database part: the project, the shipped
// (Advance) and user report databases, and the Template, ReportType, Report and ModelExtract rows
// they read and write (tables ReportTemplates + XmlData, ReportTypes, Reports, ModelExtracts).
using System;
using System.Data;
using System.Data.Odbc;
using System.IO;
using Autodesk.RenreDex.DotNetRoots.DatabaseAccess;

namespace DSCROOTSCOMLib
{
    internal static class ReportDb
    {
        public static DataTable Query(eDSN dsn, string sql, params object[] values)
        {
            using (OdbcConnection conn = new OdbcConnection(DataSources.getDBConnectionString(dsn)))
            using (OdbcCommand comm = command(conn, sql, values))
            using (OdbcDataAdapter adapter = new OdbcDataAdapter(comm))
            {
                DataTable table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        public static void Execute(eDSN dsn, string sql, params object[] values)
        {
            using (OdbcConnection conn = new OdbcConnection(DataSources.getDBConnectionString(dsn)))
            using (OdbcCommand comm = command(conn, sql, values))
            {
                conn.Open();
                comm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The next free key of the table (1 for an empty one).
        /// </summary>
        public static int NextKey(eDSN dsn, string table)
        {
            DataTable t = Query(dsn, "SELECT MAX([Key]) FROM [" + table + "]");
            return t.Rows.Count == 0 || t.Rows[0].IsNull(0) ? 1 : Convert.ToInt32(t.Rows[0][0]) + 1;
        }

        public static bool Exists(eDSN dsn, string table, int key)
        {
            return Query(dsn, "SELECT [Key] FROM [" + table + "] WHERE [Key] = ?", key).Rows.Count > 0;
        }

        public static string Text(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) && !row.IsNull(column) ? row[column].ToString() : "";
        }

        public static int Int(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) && !row.IsNull(column) ? Convert.ToInt32(row[column]) : -1;
        }

        private static OdbcCommand command(OdbcConnection conn, string sql, object[] values)
        {
            OdbcCommand comm = new OdbcCommand(sql, conn);
            foreach (object value in values)
                comm.Parameters.AddWithValue("@p" + comm.Parameters.Count, value ?? DBNull.Value);
            return comm;
        }

        public static void LoadTemplate(eDSN dsn, int key, Template template)
        {
            DataTable t = Query(dsn, "SELECT * FROM [ReportTemplates] WHERE [Key] = ?", key);
            if (t.Rows.Count == 0)
                return;
            DataRow row = t.Rows[0];
            template.Key = key;
            template.sRunName = Text(row, "RunName");
            template.Category = Int(row, "Type");
            template.Data = Int(row, "Data");
            template.ReportHeader = Int(row, "ReportHeader");
            template.PageFooter = Int(row, "PageFooter");
            template.ReportFooter = Int(row, "ReportFooter");
            template.AvailableInQDM = Int(row, "AvailableInQDM");
            template.sExamplePicture = Text(row, "ExamplePicture");
            template.sHelpText = Text(row, "HelpText");
            template.Xml = "";
            DataTable xml = Query(dsn, "SELECT [Xml] FROM [XmlData] WHERE [Key] = ?", Int(row, "Xml"));
            if (xml.Rows.Count > 0)
                template.Xml = Text(xml.Rows[0], "Xml");
        }

        /// <summary>
        /// Inserts (Key -1 or unknown) or updates the template row and its XmlData text; the key
        /// assigned is written back to the template.
        /// </summary>
        public static int SaveTemplate(eDSN dsn, Template template)
        {
            if (template.Key < 0 || !Exists(dsn, "ReportTemplates", template.Key))
            {
                if (template.Key < 0)
                    template.Key = NextKey(dsn, "ReportTemplates");
                int xmlKey = NextKey(dsn, "XmlData");
                Execute(dsn, "INSERT INTO [XmlData] ([Key], [Xml]) VALUES (?, ?)", xmlKey, template.Xml);
                Execute(dsn, "INSERT INTO [ReportTemplates] ([Key], [RunName], [Type], [Data], [Xml], [ReportHeader], [PageFooter], [ReportFooter], [AvailableInQDM], [ExamplePicture], [HelpText]) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                    template.Key, template.sRunName, template.Category, template.Data, xmlKey, template.ReportHeader,
                    template.PageFooter, template.ReportFooter, template.AvailableInQDM, template.sExamplePicture, template.sHelpText);
            }
            else
            {
                Execute(dsn, "UPDATE [ReportTemplates] SET [RunName] = ?, [Type] = ?, [Data] = ?, [ReportHeader] = ?, [PageFooter] = ?, [ReportFooter] = ?, [AvailableInQDM] = ?, [ExamplePicture] = ?, [HelpText] = ? WHERE [Key] = ?",
                    template.sRunName, template.Category, template.Data, template.ReportHeader, template.PageFooter,
                    template.ReportFooter, template.AvailableInQDM, template.sExamplePicture, template.sHelpText, template.Key);
                Execute(dsn, "UPDATE [XmlData] SET [Xml] = ? WHERE [Key] = (SELECT [Xml] FROM [ReportTemplates] WHERE [Key] = ?)",
                    template.Xml, template.Key);
            }
            return 1;
        }

        public static void LoadReportType(eDSN dsn, string where, object value, ReportType type)
        {
            type.Key = -1;
            DataTable t = Query(dsn, "SELECT [Key], [RunName], [Category] FROM [ReportTypes] WHERE " + where, value);
            if (t.Rows.Count == 0)
                return;
            type.Key = Int(t.Rows[0], "Key");
            type.sRunName = Text(t.Rows[0], "RunName");
            type.Category = Int(t.Rows[0], "Category");
        }

        public static int SaveReportType(eDSN dsn, ReportType type)
        {
            if (type.Key < 0 || !Exists(dsn, "ReportTypes", type.Key))
            {
                if (type.Key < 0)
                    type.Key = NextKey(dsn, "ReportTypes");
                Execute(dsn, "INSERT INTO [ReportTypes] ([Key], [RunName], [Category]) VALUES (?, ?, ?)", type.Key, type.sRunName, type.Category);
            }
            else
                Execute(dsn, "UPDATE [ReportTypes] SET [RunName] = ?, [Category] = ? WHERE [Key] = ?", type.sRunName, type.Category, type.Key);
            return 1;
        }
    }

    /// <summary>
    /// The current project: its database (kAstorCurrentProject) is the one registered last.
    /// </summary>
    public class Project
    {
        public void registProject(string path)
        {
            DataSources.ProjectDatabasePath = path;
        }

        public void reopenDatabase()
        {
        }

        public void getTemplateByKey(int key, Template template)
        {
            ReportDb.LoadTemplate(eDSN.kAstorCurrentProject, key, template);
        }

        public void getReportTypeByKey(int key, ReportType type)
        {
            ReportDb.LoadReportType(eDSN.kAstorCurrentProject, "[Key] = ?", key, type);
        }

        public void getReportTypeByName(string name, ReportType type)
        {
            ReportDb.LoadReportType(eDSN.kAstorCurrentProject, "[RunName] = ?", name, type);
        }

        /// <summary>
        /// A relative file name is taken from the folder of the project database.
        /// </summary>
        public void getModelExtractByKey(int key, ModelExtract extract)
        {
            DataTable t = ReportDb.Query(eDSN.kAstorCurrentProject, "SELECT [FileName] FROM [ModelExtracts] WHERE [Key] = ?", key);
            extract.sFilenameOrURL = "";
            if (t.Rows.Count == 0)
                return;
            string file = ReportDb.Text(t.Rows[0], "FileName");
            string db = DataSources.getDBConnectionString(eDSN.kAstorCurrentProject);
            db = db.Substring(db.IndexOf("Database=") + "Database=".Length);
            extract.sFilenameOrURL = file.Length == 0 || Path.IsPathRooted(file) ? file
                : Path.GetFullPath(Path.Combine(Path.GetDirectoryName(db), file));
        }
    }

    /// <summary>
    /// A report database read by key or name: the shipped one (AdvanceProjectAccess, kAstorProject) or the
    /// user's (UserProjectAccess, kAstorCurrentAddIn).
    /// </summary>
    public abstract class ReportDbAccess
    {
        private readonly eDSN dsn;

        protected ReportDbAccess(eDSN dsn)
        {
            this.dsn = dsn;
        }

        public void getTemplateByKey(ref int key, Template template)
        {
            ReportDb.LoadTemplate(dsn, key, template);
        }

        public void getReportTypeByKey(ref int key, ReportType type)
        {
            ReportDb.LoadReportType(dsn, "[Key] = ?", key, type);
        }

        public void getReportTypeByName(ref string name, ReportType type)
        {
            ReportDb.LoadReportType(dsn, "[RunName] = ?", name, type);
        }
    }

    public class AdvanceProjectAccess : ReportDbAccess
    {
        public AdvanceProjectAccess() : base(eDSN.kAstorProject) { }
    }

    public class UserProjectAccess : ReportDbAccess
    {
        public UserProjectAccess() : base(eDSN.kAstorCurrentAddIn) { }
    }

    /// <summary>
    /// A report template row; Category is the report type key, Xml the template text.
    /// </summary>
    public class Template
    {
        public int Key = -1;
        public int Data = -1;
        public int Category = -1;
        public int PageFooter = -1;
        public int ReportFooter = -1;
        public int ReportHeader = -1;
        public int AvailableInQDM;
        public string sRunName = "";
        public string Xml = "";
        public string sExamplePicture = "";
        public string sHelpText = "";

        public void Save(Project project, ref int success)
        {
            success = ReportDb.SaveTemplate(eDSN.kAstorCurrentProject, this);
        }

        public void SaveToAdvance(UserProjectAccess access, out int success)
        {
            success = ReportDb.SaveTemplate(eDSN.kAstorProject, this);
        }

        public void SaveToUser(UserProjectAccess access, out int success)
        {
            success = ReportDb.SaveTemplate(eDSN.kAstorCurrentAddIn, this);
        }
    }

    public class ReportType
    {
        public int Key = -1;
        public int Category = -1;
        public string sRunName = "";

        public void Save(Project project, ref int success)
        {
            success = ReportDb.SaveReportType(eDSN.kAstorCurrentProject, this);
        }

        public void SaveToAdvance(UserProjectAccess access, ref int success)
        {
            success = ReportDb.SaveReportType(eDSN.kAstorProject, this);
        }

        public void SaveToUser(UserProjectAccess access, ref int success)
        {
            success = ReportDb.SaveReportType(eDSN.kAstorCurrentAddIn, this);
        }
    }

    /// <summary>
    /// A generated report of the project (table Reports).
    /// </summary>
    public class Report
    {
        public int Key = -1;
        public int ModelExtract = -1;
        public int Template = -1;
        public string sFilenameOrURL = "";
        public string sRunName = "";
        public int Status;
        public DateTime Date;

        public void Save(Project project, ref int success)
        {
            eDSN dsn = eDSN.kAstorCurrentProject;
            if (Key >= 0 && ReportDb.Exists(dsn, "Reports", Key))
                ReportDb.Execute(dsn, "DELETE FROM [Reports] WHERE [Key] = ?", Key);
            if (Key < 0)
                Key = ReportDb.NextKey(dsn, "Reports");
            ReportDb.Execute(dsn, "INSERT INTO [Reports] ([Key], [RunName], [ReportTemplate], [ModelExtract], [FileName], [Status], [Date]) VALUES (?, ?, ?, ?, ?, ?, ?)",
                Key, sRunName, Template, ModelExtract, sFilenameOrURL, Status, Date);
            success = 1;
        }
    }

    public class ModelExtract
    {
        public string sFilenameOrURL = "";
    }
}
