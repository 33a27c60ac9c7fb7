/*
 * Callback type that receives one name string and returns no value.
 */
namespace Autodesk.RenreDex.DocumentManagement
{
    public delegate void CommandEndedHandler(string name);
}
