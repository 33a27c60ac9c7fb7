/*
 * Receives native event callbacks and raises the matching EventsHandler event for each one; the
 * three command callbacks first turn the native command name into a managed string.
 */
using Autodesk.RenreDex.DocumentManagement;
using Autodesk.RenreDex.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// The handler pointer is not passed on here or in the other callbacks; only the kind of event,
    /// plus any command name, reaches managed code.
    /// </summary>
    internal static unsafe void ForwardManyObjectsSelected(Handler* handler)
    {
        EventsHandler.RaiseManyObjectsSelected();
    }

    internal static unsafe void ForwardCommandStarted(Handler* handler, AstString* strName)
    {
        EventsHandler.RaiseCommandStarted(ASInteropServices.ManagedString(strName));
    }

    internal static unsafe void ForwardCommandEnded(Handler* handler, AstString* strName)
    {
        EventsHandler.RaiseCommandEnded(ASInteropServices.ManagedString(strName));
    }

    internal static unsafe void ForwardCommandCanceled(Handler* handler, AstString* strName)
    {
        EventsHandler.RaiseCommandCanceled(ASInteropServices.ManagedString(strName));
    }

    internal static unsafe void ForwardRefreshProjectExplorer(Handler* handler)
    {
        EventsHandler.RaiseRefreshProjectExplorer();
    }
}
