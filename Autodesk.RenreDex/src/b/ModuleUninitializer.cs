/*
 * Keeps one process-wide stack of EventHandler callbacks and runs them when the current AppDomain
 * unloads or the process exits. The static constructor creates the lock and the single instance,
 * whose constructor subscribes to both events. AddHandler pushes under that lock, and
 * SingletonDomainUnload enumerates under it too. Stack enumeration starts at the top, so handlers
 * run in reverse order of registration.
 */
using System;

using System.Collections;

using System.Runtime.CompilerServices;

using System.Runtime.ConstrainedExecution;

using System.Security;

using System.Threading;



namespace b
{

	internal class ModuleUninitializer : Stack
	{

		private static object @lock;



		internal static ModuleUninitializer _ModuleUninitializer;



		[SecuritySafeCritical]

		internal void AddHandler(EventHandler handler)

		{

			bool lockTaken = false;

			RuntimeHelpers.PrepareConstrainedRegions();

			try

			{

				RuntimeHelpers.PrepareConstrainedRegions();

				Monitor.Enter(@lock, ref lockTaken);

				// Prepares the delegate for a constrained execution region before it is ever
				// invoked from the unload callback.
				RuntimeHelpers.PrepareDelegate(handler);

				base.Push(handler);

			}

			finally

			{

				if (lockTaken)

				{

					Monitor.Exit(@lock);

				}

			}

		}



		[SecurityCritical]

		static ModuleUninitializer()

		{

			@lock = new object();

			ModuleUninitializer._ModuleUninitializer = new ModuleUninitializer();

		}



		[SecuritySafeCritical]

		private ModuleUninitializer()

		{

			EventHandler eventHandler = new EventHandler(this.SingletonDomainUnload);

			AppDomain.CurrentDomain.DomainUnload += eventHandler;

			// One callback serves both events, so the stack runs on whichever fires.
			AppDomain.CurrentDomain.ProcessExit += eventHandler;

		}



		[SecurityCritical]

		[PrePrepareMethod]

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

					// Handlers are not popped here, so the stack still holds them afterwards.
					while (enumerator.MoveNext())

					{

						((EventHandler)enumerator.Current).Invoke(source, arguments);

					}

				}

				finally

				{

					IDisposable disposable = enumerator as IDisposable;

					if (disposable != null)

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
