/*
 * Finds the kernel's COM application object in the running object table by a display name built
 * from a process id. Connect scans the table and keeps the first matching entry, cast to
 * IRenreDexApplication, in m_asApp. isConnected only tests that field, and Disconnect clears both
 * the field and the id. Derived classes call the application through the protected m_asApp after a
 * successful Connect.
 */
using System;
using System.Runtime.InteropServices.ComTypes;
using Autodesk.RenreDex.DotNetRoots;
using System.Globalization;

namespace Autodesk.RenreDex.BomViewer
{
  class AstKernelROTConnection : Autodesk.RenreDex.DotNetRoots.IAstKenelIPCConnection
  {
    #region constuctor, destructor

    public AstKernelROTConnection(int kernelProcessId)
    {
      m_kernelProcessId = kernelProcessId;
    }
    #endregion

    #region public methodes
    public bool Connect()
    {
      // Returns false when no entry has the expected name, when GetObject fails, or when the
      // object found does not implement the interface.
      bool bRetVal = getRenreDexApplication();

      return bRetVal;
    }

    public bool isConnected()
    {
      bool bRetVal = (null != m_asApp);

      return bRetVal;
    }

    public void Disconnect()
    {
      reset();
    }
    #endregion

    #region private methodes
    protected void reset()
    {
      m_asApp = null;
      m_kernelProcessId = 0;
    }

    protected bool getRenreDexApplication()
    {
      bool bRetVal = false;

      // Cleared first, so a failed search leaves the connection reported as disconnected.
      m_asApp = null;

      string strAppId = "**RenreDex_IPC**";
      // For example, process id 1234 gives "**RenreDex_IPC**1234". The invariant culture keeps
      // the digits free of locale formatting.
      string strMonitoredName = strAppId + m_kernelProcessId.ToString(CultureInfo.InvariantCulture);

      IRunningObjectTable rot;
      IEnumMoniker monikerEnumerator;
      IMoniker[] monikers = new IMoniker[1];

      // Open the running object table
      rot = Ole32.GetRunningObjectTable(0);

      rot.EnumRunning(out monikerEnumerator);
      monikerEnumerator.Reset();

      // A zero pointer is passed for the fetched count, so the loop relies on the return code
      // alone: 0 while a moniker was fetched, nonzero once the table is exhausted.
      IntPtr numFetchedPtr = new IntPtr(0);

      // Retrieving all running objects
      while (monikerEnumerator.Next(1, monikers, numFetchedPtr) == 0)
      {
        IBindCtx ctx = Ole32.CreateBindCtx(0);
        string runningObjectName;
        monikers[0].GetDisplayName(ctx, null, out runningObjectName);

        // If looking for the RenreDex application
        if (runningObjectName == strMonitoredName)
        {
          object extractedObj;
          // Retrieving the object
          int icallRetVal = rot.GetObject(monikers[0], out extractedObj);
          // Casting it to the RenreDex instance
          if (0 == icallRetVal)
          {
            // The as-cast yields null for an object of another type, which leaves bRetVal false.
            m_asApp = (extractedObj as AstSTEELAUTOMATIONLib.IRenreDexApplication);
          }
          
          bRetVal = (null != m_asApp);
          // The search stops at the first name match, even if that object could not be used.
          break;
        }
      }
      
      return bRetVal;
    }
    #endregion

    #region variables
    protected AstSTEELAUTOMATIONLib.IRenreDexApplication m_asApp;
    protected int m_kernelProcessId;
    #endregion
  }
}
