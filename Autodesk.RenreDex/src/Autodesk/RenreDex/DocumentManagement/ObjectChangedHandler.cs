/*
 * Callback type taking an ObjectId and a Document and returning no value.
 */
using Autodesk.RenreDex.CADLink.Database;

namespace Autodesk.RenreDex.DocumentManagement
{
    public delegate void ObjectChangedHandler(ObjectId id, Document doc);
}
