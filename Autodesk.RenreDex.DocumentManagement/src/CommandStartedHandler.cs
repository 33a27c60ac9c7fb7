/*
 * Declares a void callback type that receives one string, passed as name, for command-started
 * notifications.
 */
namespace Autodesk.RenreDex.DocumentManagement
{
    public delegate void CommandStartedHandler(string name);
}
