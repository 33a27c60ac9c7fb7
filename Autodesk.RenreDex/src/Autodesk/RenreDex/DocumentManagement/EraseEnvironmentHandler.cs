/*
 * Callback type that takes an ObjectId and a Document and returns nothing.
 */
using Autodesk.RenreDex.CADLink.Database;

namespace Autodesk.RenreDex.DocumentManagement
{
    public delegate void EraseEnvironmentHandler(ObjectId id, Document doc);
}
