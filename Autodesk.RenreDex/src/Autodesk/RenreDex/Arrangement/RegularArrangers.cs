/*
 * Declares RegularArranger, a base for grid-pattern arrangers that only subclasses can build
 * through its protected constructors, and BoundedRectArranger, one such subclass; each Dispose
 * forwards the disposing flag to its base.
 */
using Autodesk.RenreDex.Arrangement;
using Autodesk.RenreDex.CADLink;
using ASAPI;

namespace Autodesk.RenreDex.Arrangement
{
    // Summary:
    //     Base class for arrangers that are arranged in a regular pattern (along grid).
    public class RegularArranger: Arranger
    {
		/// <summary>
		/// Passes the native arranger pointer on to Arranger; CircleArranger, RectangularArranger
		/// and BoundedRectArranger all reach the base through this constructor.
		/// </summary>
		unsafe protected RegularArranger(ASAPI.Arranger* pNative) : base(pNative) { }
	    protected RegularArranger() { }
		
			[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			// When called with false, managed cleanup is skipped and only the base runs.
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
    /// <summary>
    /// Arranger bounded by rectangle.
    /// </summary>
    public class BoundedRectArranger: RegularArranger
    {
        unsafe public BoundedRectArranger(ASAPI.Arranger* pNative) : base(pNative) { }
        public BoundedRectArranger() { }


			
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
