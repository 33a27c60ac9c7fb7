/*
 * Callback type that takes no arguments and returns nothing.
 */
namespace Autodesk.RenreDex.DocumentManagement
{
    public delegate void RefreshProjectExplorerHandler();
}
