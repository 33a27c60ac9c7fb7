/*
 * Wraps a native composite 2D curve. GetLocalToGlobalParam forwards dParam and nNumCurves
 * unchanged to XG and returns its double.
 */
namespace Autodesk.RenreDex.Geometry
{
    public partial class CompositeCurve2d : Curve2d
    {
        #region Methods

        public double GetLocalToGlobalParam(double dParam, int nNumCurves)
        {
            unsafe { return XG.AstGeomCompositeCurve2d_localToGlobalParam(Native, dParam, nNumCurves); }
        }

        #endregion

        /// <summary>
        /// The getter casts the inherited pointer. The setter passes the current and new pointers
        /// to XG.AstGeomCompositeCurve2d_assign.
        /// </summary>
        public unsafe AstGeomCompositeCurve2d* Native 
        {
            get
            {
                return (AstGeomCompositeCurve2d*)m_pNative;
            }
            set
            {
                unsafe { XG.AstGeomCompositeCurve2d_assign(Native, value); }
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing)
        {
		    // Release runs in try and base.Dispose(true) in finally, so the base still runs if the
		    // release fails.
		    if (disposing)
		    {
			    try
			    {
				    ReleaseNative();
			    }
			    finally
			    {
				    base.Dispose(true);
			    }
		    }
		    else
		    {
			    base.Dispose(false);
		    }
        }
    }
}
