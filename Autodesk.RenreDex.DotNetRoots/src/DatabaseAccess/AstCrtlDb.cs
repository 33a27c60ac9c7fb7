using DSCODBCCOMLib;
namespace Autodesk.RenreDex.DotNetRoots.DatabaseAccess
{
    /// <summary>
    ///     Connection to AST_CONTROL_STRUCTURE.mdb
    /// </summary>
    public sealed class AstCrtlDb : DatabaseAccessBasis
    {
        #region Singleton design pattern
        /// <summary>
        ///     Standard Singleton design pattern for class AstCrtlDb. Insures only 1 instance for the ConnectionString.
        /// </summary>
        private static readonly AstCrtlDb instance;

        /// <summary>
        /// The static constructor builds the single instance, which fixes its connection string to
        /// the control-structure data source once per AppDomain.
        /// </summary>
        static AstCrtlDb() { instance = new AstCrtlDb(); }

        /// <summary>
        ///     This is the entry point called for obtaining the (unique) instance of the class.
        /// </summary>
        /// <returns>A static instance of this singleton class.</returns>
        public static AstCrtlDb Instance => instance;
        #endregion

        #region MS specific plumbing
        private AstCrtlDb()
        {
            connectionString = DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.kAstorControlStructure);
        }

        private OdbcUtils odbcUtils = new OdbcUtils();

        #endregion
        #region PUBLIC METHODS

        /// <summary>
        /// The text comes from OdbcUtils, not from the base-class table readers, so ResetCache has
        /// no effect on it.
        /// </summary>
        public string readUPS_PRP(int errorNumber)
        {
            return this.odbcUtils.GetUPSString(errorNumber);
        }

        public string readGUI_PRP(int errorNumber)
        {
            return this.odbcUtils.GetGUIString(errorNumber);
        }

        #endregion

        /// <summary>
        /// The override only forwards to the base class; it leaves room for caches specific to this
        /// class.
        /// </summary>
        public override void ResetCache()
        {
            base.ResetCache();
        }
    }
}
