/*
 * Wraps a native elliptical arc in 3D. The query methods and properties each pass this arc's
 * Native pointer, and the native pointers of any point, vector or Tol arguments, to an XG function
 * and return its result. Values come back as plain doubles or as new Point3d and Vector3d wrappers
 * built on every read. Native reinterprets the pointer field inherited from Curve3d, and
 * Dispose(bool) releases it before the base cleanup.
 */
using System;


namespace Autodesk.RenreDex.Geometry
{
    public partial class EllipArc3d : Curve3d
    {
        /// <summary>
        /// Matched to the XG integer by position in the Type cast: 0 is FullEllipse, 1 SimpleArc, 2
        /// BadArc.
        /// </summary>
        public enum ArcType
        {
            FullEllipse,
            SimpleArc,
            BadArc
        }

        #region Methods
        
        public bool IsInside(Point3d pt, Tol tol)
        {
            unsafe
            {
                return XG.AstGeomEllipArc3d_isInside(Native, pt.Native, tol.Native);
            }
        }

        /// <summary>
        /// The overload is picked by argument type: a Vector3d goes here and a Point3d goes to the
        /// next overload. Both forward tol.Native unchanged.
        /// </summary>
        public bool IsInAngleInterval(Vector3d vec, Tol tol)
        {
            unsafe
            {
                return XG.AstGeomEllipArc3d_isInAngleInterval(Native, vec.Native, tol.Native);
            }
        }

        public bool IsInAngleInterval(Point3d pt, Tol tol)
        {
            unsafe
            {
                return XG.AstGeomEllipArc3d_isInAngleInterval(Native, pt.Native, tol.Native);
            }
        }
        #endregion

        #region Properties

        public Point3d Center
        {
            get
            {
                unsafe
                {
                    var pOut = XG.AstGeomEllipArc3d_center(Native);
                    return new Point3d(pOut);
                }
            }
        }

        public double MajorRadius
        {
            get
            {
                unsafe { return XG.AstGeomEllipArc3d_majorRadius(Native); }
            }
        }

        public double MinorRadius
        {
            get
            {
                unsafe { return XG.AstGeomEllipArc3d_minorRadius(Native); }
            }
        }

        public double IncludedAngle
        {
            get
            {
                unsafe { return XG.AstGeomEllipArc3d_includedAngle(Native); }
            }
        }

        public double FullLength
        {
            get
            {
                unsafe { return XG.AstGeomEllipArc3d_fullLength(Native); }
            }
        }
        public Vector3d StartVector
        {
            get
            {
                unsafe
                {
                    var pOut = XG.AstGeomEllipArc3d_startVector(Native);
                    return new Vector3d(pOut);
                }
            }
        }

        public Vector3d MajorAxis
        {
            get
            {
                unsafe
                {
                    var pOut = XG.AstGeomEllipArc3d_majorAxis(Native);
                    return new Vector3d(pOut);
                }
            }
        }

        public Autodesk.RenreDex.Geometry.EllipArc3d.ArcType Type
        {
            get
            {
                unsafe { return (ArcType)XG.AstGeomEllipArc3d_type(Native); }
            }
        }
        #endregion

        /// <summary>
        /// Hides Curve3d.Native. The setter keeps the pointer field and gives both the current and
        /// the new pointer to XG.AstGeomEllipArc3d_assign.
        /// </summary>
        public new unsafe AstGeomEllipArc3d* Native
        {
            get
            {
                return (AstGeomEllipArc3d*)m_pNative;
            }
            set
            {
                unsafe
                {
                    XG.AstGeomEllipArc3d_assign(Native, value);
                }
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing)
        {
		    // base.Dispose(true) sits in finally, so it runs even when ReleaseNative throws; the
		    // finalizer path skips the release.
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
