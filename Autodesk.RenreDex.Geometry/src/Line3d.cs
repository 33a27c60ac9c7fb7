/*
 * Wraps a native 3D line with the same shape as Line2d. Two Set overloads build it from two points
 * or from a point and a direction and return this. Two properties wrap the returned point and
 * direction in new objects. Native hides Curve3d.Native and reinterprets its shared pointer field.
 */
namespace Autodesk.RenreDex.Geometry
{
    public partial class Line3d : Curve3d
    {
        #region Methods


        public Line3d Set(Point3d ptOnLine1, Point3d ptOnLine2)
        {

            unsafe { XG.AstGeomLine3d_set(Native, ptOnLine1.Native, ptOnLine2.Native); }
            return this;
        }

        public Line3d Set(Point3d ptOnLine, Vector3d vDir)
        {

            unsafe { XG.AstGeomLine3d_set(Native, ptOnLine.Native, vDir.Native); }
            return this;
        }
        #endregion

        #region Properties

        public Point3d PointOnLine
        {
            get
            {
                unsafe
                {
                    var pOut = XG.AstGeomLine3d_pointOnLine(Native);
                    return new Point3d(pOut);
                }
            }
        }

        public Vector3d Direction
        {
            get
            {
                unsafe
                {
                    var pOut = XG.AstGeomLine3d_direction(Native);
                    return new Vector3d(pOut);
                }
            }
        }
        #endregion

        /// <summary>
        /// The setter keeps the field and passes the current and new pointers to
        /// XG.AstGeomLine3d_assign.
        /// </summary>
        public new unsafe AstGeomLine3d* Native
        {
            get
            {
                return (AstGeomLine3d*)m_pNative;
            }
            set
            {
                unsafe
                {
                    XG.AstGeomLine3d_assign(Native, value);
                }
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing)
        {
		    // Release runs in try and base.Dispose(true) in finally; the finalizer path calls only
		    // the base.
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
