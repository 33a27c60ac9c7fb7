/*
 * Declares a parameterless void callback, so handlers learn only that a project-explorer refresh
 * was signaled.
 */
namespace Autodesk.RenreDex.DocumentManagement
{
    public delegate void RefreshProjectExplorerHandler();
}
