/*
 * Gives one shared instance access to the bitmap database, with its connection string set once in
 * the private constructor. The saw-cut bitmap table is read on first request and kept until
 * ResetCache clears it.
 */
using System.Data;

namespace Autodesk.RenreDex.DotNetRoots.DatabaseAccess
{
  /// <summary>
  /// DatabaseAccess class that provides access to the AstorBitmaps tables
  /// </summary>
  public sealed class AstorBitmaps : DatabaseAccessBasis
  {
    #region private members
    private static readonly AstorBitmaps instance = new AstorBitmaps();
    // tables names
    private DataTable SawCutBitmaps = null;
    #endregion

    #region Constructor
    private AstorBitmaps()
    {
      // connection string
      connectionString = DataSources.getDBConnectionString(DSCROOTSCOMLib.eDSN.kAstorBitmaps);
    }
    #endregion

    #region Properties
    public static AstorBitmaps Instance
    {
      get
      {
        return instance;
      }
    }
    #endregion

    public DataTable getSawCutBitmapsTable()
    {
      // Only the first call after construction or a reset queries the database; later calls return
      // the same DataTable object.
      if (SawCutBitmaps == null)
      {
        SawCutBitmaps = ReadTable("SawCutBitmaps", Autodesk.RenreDex.DotNetRoots.Properties.Settings.Default._SQL_SELECT_SAWCUTBITMAPS);
      }

      return SawCutBitmaps;
    }


    public override void ResetCache()
    {
      base.ResetCache();
      // The next getSawCutBitmapsTable call then reads the table again.
      SawCutBitmaps = null;
    }
  }
}
