/*
 * Serves as a static event hub for selection, command start, end and cancel, environment erasure,
 * object change, object append and project-explorer refresh notifications. Callers fire each one
 * through its Raise method, which synchronously invokes every subscriber of the matching static
 * event in subscription order. Raising an event with no subscribers does nothing.
 */
using Autodesk.RenreDex.CADLink.Database;
using System;
using System.Collections.Generic;

namespace Autodesk.RenreDex.DocumentManagement
{
	public class EventsHandler : IDisposable
	{
		/// <summary>
		/// Static events keep their subscribers' delegates, and so the target objects, reachable
		/// until those subscribers unsubscribe.
		/// </summary>
		public static event ObjectsSelectedHandler ObjectsSelected;

		public static event ManyObjectsSelectedHandler ManyObjectsSelected;

		public static event CommandStartedHandler CommandStarted;

		public static event CommandEndedHandler CommandEnded;

		public static event CommandCanceledHandler CommandCanceled;

		public static event EraseEnvironmentHandler EraseEnvironment;

		public static event ObjectChangedHandler ObjectChanged;

		public static event ObjectAppendedHandler ObjectAppended;

		public static event RefreshProjectExplorerHandler RefreshProjectExplorer;

		public static void RaiseObjectsSelected(List<ObjectId> ids)
		{
			// The delegate is copied to a local before the null check, so a subscriber leaving on
			// another thread between the check and the call cannot cause a null invocation. Every
			// other Raise method uses the same pattern.
			ObjectsSelectedHandler handler = ObjectsSelected;
			if (handler != null)
			{
				// If a handler throws, the handlers after it are not called and the exception
				// reaches the caller.
				handler(ids);
			}
		}

		public static void RaiseManyObjectsSelected()
		{
			ManyObjectsSelectedHandler handler = ManyObjectsSelected;
			if (handler != null)
			{
				handler();
			}
		}

		public static void RaiseCommandStarted(string name)
		{
			CommandStartedHandler handler = CommandStarted;
			if (handler != null)
			{
				handler(name);
			}
		}

		public static void RaiseCommandEnded(string name)
		{
			CommandEndedHandler handler = CommandEnded;
			if (handler != null)
			{
				handler(name);
			}
		}

		public static void RaiseCommandCanceled(string name)
		{
			CommandCanceledHandler handler = CommandCanceled;
			if (handler != null)
			{
				handler(name);
			}
		}

		public static void RaiseEraseEnvironment(ObjectId id, Document doc)
		{
			EraseEnvironmentHandler handler = EraseEnvironment;
			if (handler != null)
			{
				handler(id, doc);
			}
		}

		public static void RaiseObjectChanged(ObjectId id, Document doc)
		{
			ObjectChangedHandler handler = ObjectChanged;
			if (handler != null)
			{
				handler(id, doc);
			}
		}

		public static void RaiseObjectAppended(ObjectId id, Document doc)
		{
			ObjectAppendedHandler handler = ObjectAppended;
			if (handler != null)
			{
				handler(id, doc);
			}
		}

		public static void RaiseRefreshProjectExplorer()
		{
			RefreshProjectExplorerHandler handler = RefreshProjectExplorer;
			if (handler != null)
			{
				handler();
			}
		}

		/// <summary>
		/// The private constructor stops outside code from creating instances, so the class is used
		/// only through its static members.
		/// </summary>
		private EventsHandler()
		{
		}

		protected virtual void Dispose(bool n)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
