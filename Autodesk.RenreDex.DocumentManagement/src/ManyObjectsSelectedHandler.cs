/*
 * Declares a parameterless void callback, so handlers get no selected ids, unlike
 * ObjectsSelectedHandler.
 */
namespace Autodesk.RenreDex.DocumentManagement
{
    public delegate void ManyObjectsSelectedHandler();
}
