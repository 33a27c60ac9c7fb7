/*
 * Declares a void callback type that receives one string, passed as name, for command-canceled
 * notifications.
 */
namespace Autodesk.RenreDex.DocumentManagement
{
    public delegate void CommandCanceledHandler(string name);
}
