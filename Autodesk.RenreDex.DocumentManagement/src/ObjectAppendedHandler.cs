/*
 * Declares a void callback taking an ObjectId and a Document, the same shape as
 * ObjectChangedHandler.
 */
using Autodesk.RenreDex.CADLink.Database;
using Autodesk.RenreDex.DocumentManagement;

namespace Autodesk.RenreDex.DocumentManagement
{
    public delegate void ObjectAppendedHandler(ObjectId id, Document doc);
}
