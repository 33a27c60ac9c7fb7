/*
 * Wraps a native 3D circular arc. Its properties read and write through XG calls on the Native
 * pointer, and the one Set overload takes a centre, normal and radius and returns this for
 * chaining. Native hides the base property and reinterprets the shared pointer field, and
 * Dispose(bool) releases it before the base cleanup.
 */
using System;

namespace Autodesk.RenreDex.Geometry
{
    public partial class CircArc3d : Curve3d
    {

        #region Properties
        
        public Point3d Center
        {
            get
            {
                unsafe
                {
                    var pOut = XG.AstGeomCircArc3d_center(Native);
                    return new Point3d(pOut);
                }
            }
        }

        public double Radius
        {
            get
            {
			    unsafe {return XG.AstGeomCircArc3d_radius(Native);}
			
            }
            set
            {
                unsafe { XG.AstGeomCircArc3d_setRadius(Native, value); }
            }
        }
        /// <summary>
        /// Unlike the 2D arc, StartVector here also has a setter, which forwards value.Native.
        /// Center, Normal and this getter each wrap the returned pointer in a new object on every
        /// read.
        /// </summary>
        public Vector3d StartVector
        {
            get
            {
                unsafe
                {
                    var pOut = XG.AstGeomCircArc3d_startVector(Native);
                    return new Vector3d(pOut);
                }
            }
            set
            {
                unsafe { XG.AstGeomCircArc3d_setStartVector(Native, value.Native); }

            }
        }

        public Vector3d Normal
        {
            get
            {
                unsafe
                {
                    var pOut = XG.AstGeomCircArc3d_normal(Native);
                    return new Vector3d(pOut);
                }
            }
        }

        public double IncludedAngle
        {
            get
            {
                unsafe { return XG.AstGeomCircArc3d_includedAngle(Native); }
            }
        }

        /// <summary>
        /// Cast without a range check: 0 is FullCircle, 1 SimpleArc, 2 BadArc.
        /// </summary>
        public ArcType Type
        {
            get
            {
                unsafe { return (ArcType)XG.AstGeomCircArc3d_type(Native); }
            }
        }
        #endregion

        #region Methods

        public CircArc3d Set(Point3d ptCenter, Vector3d vNormal, double dRadius)
        {
            unsafe { XG.AstGeomCircArc3d_set(Native, ptCenter.Native, vNormal.Native, dRadius); }
            return this;
        }
        #endregion

        /// <summary>
        /// The setter doesn't replace the pointer field; it passes the current pointer and the new
        /// one to XG.AstGeomCircArc3d_assign.
        /// </summary>
        public new unsafe AstGeomCircArc3d* Native {
            get
            {
                return (AstGeomCircArc3d*)m_pNative;
            }
            set
            {
                unsafe
                {
                    XG.AstGeomCircArc3d_assign(Native, value);
                }
            }
        }

        public enum ArcType
        {
            FullCircle,
            SimpleArc,
            BadArc
        }


        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing)
        {
		    // The finally block makes base.Dispose(true) still run if ReleaseNative throws.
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
