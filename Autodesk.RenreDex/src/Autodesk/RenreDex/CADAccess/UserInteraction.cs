/*
 * Forwards the pick-first-set existence check unchanged to the native user-interaction API.
 */
namespace Autodesk.RenreDex.CADAccess
{
    public class UserInteraction
    {
        public static bool ExistsPickFirstSet()
        {
            return NativeApi.UserInteraction.ExistsPickFirstSet();
        }
    }
}
