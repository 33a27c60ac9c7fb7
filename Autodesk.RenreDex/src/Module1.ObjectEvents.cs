using System.Collections.Generic;
using Autodesk.RenreDex.CADLink.Database;
using Autodesk.RenreDex.DocumentManagement;

internal partial class Module1
{
    /// <summary>
    /// The forwarders for the document events that carry object ids: the native ids are copied into managed
    /// ObjectIds and the native document is wrapped, before the matching EventsHandler event is raised.
    /// </summary>
    internal static unsafe void ForwardObjectsSelected(Handler* handler, GcDbObjectId* ids, int count)
    {
        List<ObjectId> list = new List<ObjectId>();
        for (int i = 0; i < count; i++)
        {
            list.Add(ManagedId(ids + i));
        }
        EventsHandler.RaiseObjectsSelected(list);
    }

    internal static unsafe void ForwardEraseEnvironment(Handler* handler, GcDbObjectId* id, ASAPI.Document* doc)
    {
        EventsHandler.RaiseEraseEnvironment(ManagedId(id), ManagedDocument(doc));
    }

    internal static unsafe void ForwardObjectChanged(Handler* handler, GcDbObjectId* id, ASAPI.Document* doc)
    {
        EventsHandler.RaiseObjectChanged(ManagedId(id), ManagedDocument(doc));
    }

    internal static unsafe void ForwardObjectAppended(Handler* handler, GcDbObjectId* id, ASAPI.Document* doc)
    {
        EventsHandler.RaiseObjectAppended(ManagedId(id), ManagedDocument(doc));
    }

    private static unsafe ObjectId ManagedId(GcDbObjectId* id)
    {
        ObjectId managedId = new ObjectId();
        *managedId.Native = *id;
        return managedId;
    }

    private static unsafe Document ManagedDocument(ASAPI.Document* doc)
    {
        Document managedDoc = new Document();
        managedDoc.setDocument(doc);
        return managedDoc;
    }
}
