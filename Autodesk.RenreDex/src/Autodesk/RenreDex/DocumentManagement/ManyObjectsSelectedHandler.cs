/*
 * Callback type with no parameters that returns nothing.
 */
namespace Autodesk.RenreDex.DocumentManagement
{
    public delegate void ManyObjectsSelectedHandler();
}
