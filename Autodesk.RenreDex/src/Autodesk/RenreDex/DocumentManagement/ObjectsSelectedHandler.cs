/*
 * Handlers share one List<ObjectId> reference, so edits one handler makes to it reach later
 * handlers.
 */
using Autodesk.RenreDex.CADLink.Database;
using System.Collections.Generic;

namespace Autodesk.RenreDex.DocumentManagement
{
    public delegate void ObjectsSelectedHandler(List<ObjectId> ids);
}
