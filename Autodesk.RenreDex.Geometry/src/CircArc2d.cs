/*
 * Wraps a native circular arc behind a chain of Set overloads and read-only properties. Each one
 * passes this arc's Native pointer, plus the native pointers of any point or vector arguments, to
 * an XG function. Every Set overload returns this same instance so calls can be chained. Native
 * reinterprets the inherited pointer field as an arc pointer, and Dispose(bool) releases it before
 * handing off to the base.
 */
using System;

namespace Autodesk.RenreDex.Geometry
{	
    public partial class CircArc2d : Curve2d
    {
        #region Methods
            
        /// <summary>
        /// Same call as the four-argument bulge overload with dBulgeFlag fixed to true.
        /// </summary>
        public CircArc2d Set(Point2d ptStart, Point2d ptEnd, double dBulge)
        {
            unsafe { XG.AstGeomCircArc2d_set(Native, ptStart.Native, ptEnd.Native, dBulge, true); };
            return this;
        }

        /// <summary>
        /// dBulgeFlag is forwarded unchanged as the last XG argument.
        /// </summary>
        public CircArc2d Set(Point2d ptStart, Point2d ptEnd, double dBulge, bool dBulgeFlag)
        {
            unsafe { XG.AstGeomCircArc2d_set(Native, ptStart.Native, ptEnd.Native, dBulge, dBulgeFlag); }
            return this;
        }

        public CircArc2d Set(Point2d ptStart, Point2d ptOnArc, Point2d ptEnd)
        {
            unsafe { XG.AstGeomCircArc2d_set(Native, ptStart.Native, ptOnArc.Native, ptEnd.Native); }
            return this;
        }

        /// <summary>
        /// Uses a fresh Vector2d.kXAxis, (1, 0), as the reference vector and false as the clockwise
        /// flag. So Set(c, r, a1, a2) passes the same values as Set(c, r, a1, a2, Vector2d.kXAxis,
        /// false).
        /// </summary>
        public CircArc2d Set(Point2d ptCenter, double dRadius, double dAng1, double dAng2)
        {
            Vector2d vRef = Vector2d.kXAxis;
            unsafe { XG.AstGeomCircArc2d_set(Native, ptCenter.Native, dRadius, dAng1, dAng2, vRef.Native, false); }
            return this;
        }

        public CircArc2d Set(Point2d ptCenter, double dRadius, double dAng1, double dAng2, Vector2d vReference)
        {
            unsafe { XG.AstGeomCircArc2d_set(Native, ptCenter.Native, dRadius, dAng1, dAng2, vReference.Native, false); }
            return this;
        }

        public CircArc2d Set(Point2d ptCenter, double dRadius, double dAng1, double dAng2, Vector2d vReference, bool bIsClockWise)
        {
            unsafe { XG.AstGeomCircArc2d_set(Native, ptCenter.Native, dRadius, dAng1, dAng2, vReference.Native, bIsClockWise); }
            return this;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Each read builds a new Point2d around the pointer XG returns, so two reads give two
        /// distinct wrapper objects.
        /// </summary>
        public Point2d Center
        {
            get
            {
                unsafe
                {
                    var pOut = XG.AstGeomCircArc2d_center(Native);
                    return new Point2d(pOut);
                }
            }
        }

        public double Radius
        {
            get
            {
			
			    unsafe {return XG.AstGeomCircArc2d_radius(Native);}
			
            }
            set
            {
                unsafe { XG.AstGeomCircArc2d_setRadius(Native, value); }
            }
        }

        public double StartAngle
        {
            get
            {
                unsafe { return XG.AstGeomCircArc2d_startAngle(Native); }
            }
        }

        public double EndAngle
        {
            get
            {
                unsafe { return XG.AstGeomCircArc2d_endAngle(Native); }
            }
        }

        public double IncludedAngle
        {
            get
            {
                unsafe { return XG.AstGeomCircArc2d_includedAngle(Native); }
            }
        }
        public bool IsClockWise
        {
            get
            {
                unsafe { return XG.AstGeomCircArc2d_isClockWise(Native); }
            }
        }

        public Vector2d StartVector
        {
            get
            {
                unsafe
                {
                    var pOut = XG.AstGeomCircArc2d_startVector(Native);
                    return new Vector2d(pOut);
                }
            }
        }
        
        /// <summary>
        /// The XG integer is cast straight to ArcType: 0 gives FullCircle, 1 SimpleArc and 2
        /// BadArc. A C# enum cast does no range check, so any other value yields an unnamed
        /// ArcType.
        /// </summary>
        public Autodesk.RenreDex.Geometry.CircArc2d.ArcType Type
        {
            get
            {
                unsafe { return (ArcType)XG.AstGeomCircArc2d_type(Native); }
            }
        }

        /// <summary>
        /// The getter reinterprets the inherited pointer field. The setter leaves that field
        /// unchanged and passes both the current pointer and the new value to
        /// XG.AstGeomCircArc2d_assign.
        /// </summary>
        public unsafe AstGeomCircArc2d* Native {
            get {
                return (AstGeomCircArc2d*)m_pNative;
            }
            set {
                XG.AstGeomCircArc2d_assign(Native, value);
            }
        }
        #endregion

        public enum ArcType
        {
            FullCircle,
            SimpleArc,
            BadArc
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing)
        {
		    // ReleaseNative runs only on an explicit Dispose, and the finally block makes
		    // base.Dispose(true) run even if the release throws. Calls from the finalizer path
		    // skip the release and go straight to the base.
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
