/*
 * Wraps a native document pointer that starts null and is filled by setDocument. It exposes the
 * document's database, export-context flag and building manager id through native calls. Equality
 * compares the file names of both documents' databases, and the == and != operators route through
 * it. Dispose(true) releases the native document once and clears the pointer.
 */
using System;

namespace Autodesk.RenreDex.DocumentManagement
{
  public class Document : IDisposable
  {
    private unsafe ASAPI.Document* m_pDocument;

    public unsafe Document()
    {
      // Starts detached; CurrentDatabase returns null until setDocument supplies a pointer.
      this.m_pDocument = (ASAPI.Document*) 0L;
    }

    private unsafe void ReleaseDocument()
    {
      ASAPI.Document* documentPtr = this.m_pDocument;
      if (documentPtr == null)
        return;
      Module1.Document_release(documentPtr);
      // Clearing after release makes a second Dispose a no-op.
      this.m_pDocument = (ASAPI.Document*) 0L;
    }

    public unsafe OpenDatabase CurrentDatabase
    {
      get
      {
        if (this.m_pDocument != null)
        {
          // A fresh OpenDatabase wrapper is built on every access, wrapping the pointer the native
          // lookup returns at that moment.
          OpenDatabase openDatabase = new OpenDatabase();
          ASAPI.OpenDatabase* ppDb = Module1.Document_getDatabase(this.m_pDocument);
          openDatabase.setDatabase(ppDb);
          return openDatabase;
        }
        return (OpenDatabase) null;
      }
    }

    public unsafe void setDocument(long doc)
    {
      // Reinterprets the integer directly as a native document address; zero leaves the wrapper
      // detached.
      this.m_pDocument = (ASAPI.Document*) doc;
    }

    public unsafe void setDocument(ASAPI.Document* n)
    {
      // Both branches end with m_pDocument equal to n; the early return only covers n already
      // being stored.
      if ((IntPtr) this.m_pDocument != IntPtr.Zero)
      {
        if (!(this.m_pDocument != n))
          return;
        this.m_pDocument = n;
      }
      else
        this.m_pDocument = n;
    }

    public unsafe void setContextIsExport(bool isExport)
    {
      Module1.Document_setContextIsExport(this.m_pDocument, isExport);
    }

    public unsafe bool getContextIsExport()
    {
      return Module1.Document_getContextIsExport(this.m_pDocument);
    }

    public virtual unsafe bool Equals(Document doc)
    {
      if ((object) null == (object) doc)
        return false;
      OpenDatabase otherDatabase;
      OpenDatabase database;
      if ((IntPtr) doc.m_pDocument != IntPtr.Zero)
      {
        database = new OpenDatabase();
        ASAPI.OpenDatabase* ppDb = Module1.Document_getDatabase(doc.m_pDocument);
        database.setDatabase(ppDb);
        otherDatabase = database;
      }
      else
        otherDatabase = (OpenDatabase) null;
      OpenDatabase thisDatabase;
      if ((IntPtr) this.m_pDocument != IntPtr.Zero)
      {
        database = new OpenDatabase();
        ASAPI.OpenDatabase* ppDb = Module1.Document_getDatabase(this.m_pDocument);
        database.setDatabase(ppDb);
        thisDatabase = database;
      }
      else
        thisDatabase = (OpenDatabase) null;
      // Equality reduces to comparing database file names, so two distinct wrappers for documents
      // with the same file name compare equal.
      return thisDatabase.getFileName().Equals(otherDatabase.getFileName());
    }

    public static bool operator ==(Document doc1, Document doc2)
    {
      // Reference equality covers the same instance and both-null; a null left side then gives
      // false without calling Equals.
      if ((object) doc1 == (object) doc2)
        return true;
      if ((object) null == (object) doc1)
        return false;
      return doc1.Equals(doc2);
    }

    public static bool operator !=(Document doc1, Document doc2)
    {
      return !(doc1 == doc2);
    }

    public unsafe long getBuildingManagerObjectIdAsOldId()
    {
      // The id is read inside a transaction while the document is locked; unlock and end mirror
      // lock and start in reverse order.
      Module1.Document_startTransaction(this.m_pDocument);
      Module1.Document_lock(this.m_pDocument);
      long buildingManagerId = Module1.Document_getBuildingManagerObjectId(this.m_pDocument);
      Module1.Document_unlock(this.m_pDocument);
      Module1.Document_endTransaction(this.m_pDocument);
      return buildingManagerId;
    }

    protected virtual void Dispose(bool n)
    {
      if (n)
        this.ReleaseDocument();
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize((object) this);
    }
  }
}
