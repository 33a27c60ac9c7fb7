/*
 * Declares the circle and rectangular arranger wrappers, which add nothing to RegularArranger
 * beyond constructors and a Dispose override that chains into the base cleanup.
 */
using Autodesk.RenreDex.Arrangement;
using Autodesk.RenreDex.CADLink;
using ASAPI;

namespace Autodesk.RenreDex.Arrangement
{
    // Summary:
    //     Arranger circle - in circle or arc
    public class CircleArranger: RegularArranger
	{
		/// Creates new instance of arranger.
		unsafe public CircleArranger(ASAPI.Arranger* pNative) : base(pNative) { }

		public CircleArranger() { }
		
		/// <summary>
		/// Marks the method as one that may handle corrupted-state exceptions, such as access
		/// violations from native code, which .NET Framework otherwise keeps from managed handlers.
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (!disposing)
			{
				base.Dispose(false);
				return;
			}
			try
			{
				DisposeManaged();
			}
			finally
			{
				base.Dispose(true);
			}
		}
		
		private void DisposeManaged()
		{
		}
	}

    public class RectangularArranger: RegularArranger
    {
        unsafe public RectangularArranger(ASAPI.Arranger* pNative) : base(pNative) { }
        public RectangularArranger() { }


			
			[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (!disposing)
			{
				base.Dispose(false);
				return;
			}
			try
			{
				// base.Dispose(true) sits in finally, so it still runs if DisposeManaged throws.
				DisposeManaged();
			}
			finally
			{
				base.Dispose(true);
			}
		}
		
		private void DisposeManaged()
		{
		}
    }
}
