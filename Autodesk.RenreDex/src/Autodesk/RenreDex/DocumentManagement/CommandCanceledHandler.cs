/*
 * Callback type that takes a single name string and returns nothing.
 */
namespace Autodesk.RenreDex.DocumentManagement
{
    public delegate void CommandCanceledHandler(string name);
}
