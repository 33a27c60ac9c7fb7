/*
 * A process-wide stack of EventHandler callbacks that runs when the current AppDomain unloads or
 * the process exits. The static constructor creates the single instance, which subscribes
 * SingletonDomainUnload to both events. AddHandler pushes callbacks, and the unload handler
 * invokes them; both hold the same static lock inside constrained regions. Because Stack
 * enumerates from the top, handlers run in reverse order of registration.
 */
using System;
using System.Threading;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Security.Permissions;

namespace b
{
    internal class ModuleUninitializer : Stack
    {
        /// <summary>
        /// The one lock shared by AddHandler and SingletonDomainUnload, so pushes cannot interleave
        /// with the unload walk.
        /// </summary>
        private static readonly Object @lock = new Object();
        internal static ModuleUninitializer _ModuleUninitializer;

        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            Boolean acquired = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                // The ref overload sets acquired only once the lock is really held, so the finally
                // block releases it only in that case.
                Monitor.Enter(@lock, ref acquired);
                // Prepares the delegate ahead of time so it can be invoked later inside the
                // constrained region at unload.
                RuntimeHelpers.PrepareDelegate(handler);
                Push(handler);
            }
            finally
            {
                if (acquired) Monitor.Exit(@lock);
            }
        }

        [SecurityCritical]
        static ModuleUninitializer()
        {
            _ModuleUninitializer = new ModuleUninitializer();
        }

        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            EventHandler f = this.SingletonDomainUnload;
            AppDomain.CurrentDomain.DomainUnload += f;
            // The same method is attached to both events, so cleanup starts whether the domain
            // unloads or the process ends.
            AppDomain.CurrentDomain.ProcessExit += f;
        }

        [SecurityCritical]
        [PrePrepareMethod]
        private void SingletonDomainUnload(Object source, EventArgs arguments)
        {
            Boolean acquired = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                // This is a singleton, so only one object might ever try to acquire the lock.
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(@lock, ref acquired);

                // Enumerate backwards
                IEnumerator e = GetEnumerator();
                // For example, if A is pushed before B, B runs first and then A.
                while (e.MoveNext())
                {
                    EventHandler handler = (EventHandler)e.Current;
                    handler(source, arguments);
                }
            }
            finally
            {
                if (acquired) Monitor.Exit(@lock);
            }
        }
    }
}
