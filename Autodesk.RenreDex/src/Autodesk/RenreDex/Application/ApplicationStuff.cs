/*
 * Wraps the database returned by AscdDatabaseManager.getCurrentDatabase in a new OpenDatabase on
 * every GetCurrentDatabase call; the Application class has no members.
 */
using Autodesk.RenreDex.CADAccess;
using Autodesk.RenreDex.DocumentManagement;
using ASAPI;

namespace Autodesk.RenreDex.Application
{
  public class Application
  {
  }
}

namespace Autodesk.RenreDex.DocumentManagement
{
  public class CADDocumentManager 
  {
      unsafe public static OpenDatabase GetCurrentDatabase() 
      {
          OpenDatabase newOpenDB = new OpenDatabase();
          newOpenDB.setDatabase(AscdDatabaseManager.getCurrentDatabase());

          return newOpenDB;
      }
  }
}
