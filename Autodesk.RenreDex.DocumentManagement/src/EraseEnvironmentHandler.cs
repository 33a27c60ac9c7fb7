/*
 * Declares a void callback type that receives an ObjectId from the CADLink database namespace
 * together with a Document.
 */
using Autodesk.RenreDex.CADLink.Database;

namespace Autodesk.RenreDex.DocumentManagement
{
    public delegate void EraseEnvironmentHandler(ObjectId id, Document doc);
}
