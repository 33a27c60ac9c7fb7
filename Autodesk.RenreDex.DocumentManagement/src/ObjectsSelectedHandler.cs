/*
 * Declares a void callback taking a List of ObjectId; each handler receives that same list
 * reference, so edits show.
 */
using System.Collections.Generic;
using Autodesk.RenreDex.CADLink.Database;

namespace Autodesk.RenreDex.DocumentManagement
{
    public delegate void ObjectsSelectedHandler(List<ObjectId> ids);
}
