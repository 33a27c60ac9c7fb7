/*
 * Keeps one process-wide stack of EventHandler callbacks and runs them when the app domain unloads
 * or the process exits. The static constructor creates the lock and the single instance, and that
 * instance's constructor subscribes SingletonDomainUnload to both events. AddHandler pushes a
 * handler under the lock, and the unload path walks the stack under the same lock, calling the
 * most recently added handler first.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

namespace CrtImplementationDetails
{
  internal class ModuleUninitializer : Stack
  {
    internal static ModuleUninitializer _ModuleUninitializer;

    private static object @lock;

    [SecuritySafeCritical]
    internal void AddHandler(EventHandler handler)
    {
      bool lockTaken = false;
      RuntimeHelpers.PrepareConstrainedRegions();
      try
      {
        RuntimeHelpers.PrepareConstrainedRegions();
        Monitor.Enter(@lock, ref lockTaken);
        // Prepares the handler ahead of time so it can be invoked later from the constrained
        // region during unload.
        RuntimeHelpers.PrepareDelegate(handler);
        Push(handler);
      }
      finally
      {
        // lockTaken guards Exit, so a failed Enter never releases a lock this thread does not
        // hold.
        if (lockTaken)
        {
          Monitor.Exit(@lock);
        }
      }
    }

    [SecurityCritical]
    static ModuleUninitializer()
    {
      // The lock is created before the instance, so it exists before any AddHandler call can reach
      // it.
      @lock = new object();
      _ModuleUninitializer = new ModuleUninitializer();
    }

    [SecuritySafeCritical]
    private ModuleUninitializer()
    {
      EventHandler handler = SingletonDomainUnload;
      AppDomain.CurrentDomain.DomainUnload += handler;
      AppDomain.CurrentDomain.ProcessExit += handler;
    }

    [PrePrepareMethod]
    [SecurityCritical]
    private void SingletonDomainUnload(object source, EventArgs arguments)
    {
      bool lockTaken = false;
      RuntimeHelpers.PrepareConstrainedRegions();
      try
      {
        RuntimeHelpers.PrepareConstrainedRegions();
        Monitor.Enter(@lock, ref lockTaken);
        IEnumerator enumerator = GetEnumerator();
        try
        {
          while (enumerator.MoveNext())
          {
            ((EventHandler)enumerator.Current)(source, arguments);
          }
        }
        finally
        {
          IDisposable disposable;
          if ((disposable = (enumerator as IDisposable)) != null)
          {
            disposable.Dispose();
          }
        }
      }
      finally
      {
        if (lockTaken)
        {
          Monitor.Exit(@lock);
        }
      }
    }
  }
}
