/*
 * Callback type with one string parameter, name, and a void result.
 */
namespace Autodesk.RenreDex.DocumentManagement
{
    public delegate void CommandStartedHandler(string name);
}
