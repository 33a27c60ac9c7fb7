/*
 * Declares a void callback type that receives one string, passed as name, for command-ended
 * notifications.
 */
namespace Autodesk.RenreDex.DocumentManagement
{
    public delegate void CommandEndedHandler(string name);
}
