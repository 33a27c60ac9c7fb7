/*
 * Static helpers for the current document: lock, unlock and undo marking pass a null document
 * pointer to the native calls, and getCurrentDocument wraps the native current document in a new
 * Document.
 */
namespace Autodesk.RenreDex.DocumentManagement
{
  public class DocumentManager
  {
    public static unsafe bool lockCurrentDocument()
    {
      // Any nonzero native result counts as success.
      int locked = 0 != Module1.Document_lock((ASAPI.Document*) 0L) ? 1 : 0;
      return locked != 0;
    }

    public static unsafe bool unlockCurrentDocument()
    {
      int unlocked = 0 != Module1.Document_unlock((ASAPI.Document*) 0L) ? 1 : 0;
      return unlocked != 0;
    }

    public static unsafe Document getCurrentDocument()
    {
      Document document = new Document();
      ASAPI.Document* documentPtr = Module1.DocumentManager_getCurrentDocument();
      document.setDocument(documentPtr);
      return document;
    }

    public static unsafe void markUndo()
    {
      Module1.Document_markUndo((ASAPI.Document*) 0L);
    }
  }
}
