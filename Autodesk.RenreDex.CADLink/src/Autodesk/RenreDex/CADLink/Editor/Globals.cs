/*
 * Forwards Regen straight to the native gds_regen call, with no arguments.
 */
namespace Autodesk.RenreDex.CADLink.Editor
{
  public class Globals
  {
    public static void Regen()
    {
      CADLinkManagedWrappers.gds_regen();
    }
  }
}
