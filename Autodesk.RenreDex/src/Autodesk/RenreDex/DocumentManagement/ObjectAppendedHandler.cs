/*
 * Callback type taking an ObjectId and a Document; it is not convertible to other delegate types
 * of the same shape.
 */
using Autodesk.RenreDex.CADLink.Database;

namespace Autodesk.RenreDex.DocumentManagement
{
    public delegate void ObjectAppendedHandler(ObjectId id, Document doc);
}
