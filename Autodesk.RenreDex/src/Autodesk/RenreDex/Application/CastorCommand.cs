/*
 * Declares an empty public class with no members or behavior.
 */
namespace Autodesk.RenreDex.Application
{
  public class CastorCommand
  {
  }
}
