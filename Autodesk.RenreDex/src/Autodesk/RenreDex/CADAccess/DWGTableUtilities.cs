/*
 * Exposes one static query that forwards to the native active-layout-is-model check.
 */
namespace Autodesk.RenreDex.CADAccess
{
  public class DWGTableUtilities
  {
    public static bool isActiveLayoutModel()
    {
      return Module1.DWGTableUtilities_isActiveLayoutModel();
    }
  }
}
