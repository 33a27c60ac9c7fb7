/*
 * Declares a void callback taking an ObjectId and a Document, the same shape as
 * ObjectAppendedHandler.
 */
using Autodesk.RenreDex.CADLink.Database;

namespace Autodesk.RenreDex.DocumentManagement
{
    public delegate void ObjectChangedHandler(ObjectId id, Document doc);
}
