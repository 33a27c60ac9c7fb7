/*
 * Wraps a native 2D line. Two Set overloads build it from two points or from a point and a
 * direction, properties return a point on it and its direction as new wrappers, and IsColinearTo
 * compares it with another line. Every call passes the Native pointers of this line and its
 * arguments to XG.
 */
namespace Autodesk.RenreDex.Geometry
{
    public partial class Line2d : Curve2d
    {
        #region Methods

        public Line2d Set(Point2d ptOnLine1, Point2d ptOnLine2)
        {
            unsafe { XG.AstGeomLine2d_set(Native, ptOnLine1.Native, ptOnLine2.Native); }
            return this;
        }

        /// <summary>
        /// Chosen over the two-point overload when the second argument is a Vector2d; returns this
        /// for chaining.
        /// </summary>
        public Line2d Set(Point2d ptOnLine, Vector2d vDir)
        {
            unsafe { XG.AstGeomLine2d_set(Native, ptOnLine.Native, vDir.Native); }
            return this;
        }

        /// <summary>
        /// Reads other.Native directly, so a null other throws NullReferenceException before XG is
        /// reached.
        /// </summary>
        public bool IsColinearTo(Line2d other, Tol tol)
        {
            unsafe
            {
                AstGeomLine2d* pNativeOther = other.Native;
                return XG.AstGeomLine2d_isColinearTo(Native, pNativeOther, tol.Native);
            }
        }
        #endregion

        #region Properties

        public Point2d PointOnLine
        {
            get
            {
                unsafe
                {
                    var pOut = XG.AstGeomLine2d_pointOnLine(Native);
                    return new Point2d(pOut);
                }
            }
        }

        /// <summary>
        /// A new Vector2d wraps the XG pointer on each read.
        /// </summary>
        public Vector2d Direction
        {
            get
            {
                unsafe
                {
                    var pOut = XG.AstGeomLine2d_direction(Native);
                    return new Vector2d(pOut);
                }
            }
        }
        #endregion

        public unsafe AstGeomLine2d* Native
        {
            get
            {
                return (AstGeomLine2d*)m_pNative;
            }
            set
            {
                unsafe
                {
                    XG.AstGeomLine2d_assign(Native, value);
                }
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing)
        {
            // The finally block keeps the base cleanup running if the release throws.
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
