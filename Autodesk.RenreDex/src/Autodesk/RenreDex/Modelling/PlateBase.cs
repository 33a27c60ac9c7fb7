/*
 * Wraps a native base plate behind properties and methods that read or change its dimensions,
 * contour and placement. Every member copies the inherited m_pFilerObject into a local, returns
 * 0.0 or false or does nothing when it is null, and otherwise reinterprets the pointer as a native
 * PlateBase and forwards to the matching static call. Length, Width and Radius are read as
 * properties but written through methods that also take a raster flag, while DefinitionPlane and
 * Offset can only be written. Type and IsKindOf put this class between MainAlias and Plate.
 */
using Autodesk.RenreDex.CADAccess;
using Autodesk.RenreDex.ConstructionTypes;
using Autodesk.RenreDex.DotNetRoots.Units;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Autodesk.RenreDex.Geometry;

namespace Autodesk.RenreDex.Modelling
{
	public partial class PlateBase : MainAlias
	{
		unsafe public override FilerObject.eObjectType Type()
		{
			return FilerObject.eObjectType.kPlateBase;
		}

		[return: MarshalAs(UnmanagedType.I1)]
		unsafe public override bool IsKindOf(FilerObject.eObjectType objType)
		{
			// Matches only kPlateBase; other types fall through to MainAlias, so a Plate reaches
			// this check after its own test fails.
			if (objType == FilerObject.eObjectType.kPlateBase)
				return true;
			return base.IsKindOf(objType);
		}

		/// <summary>
		/// Both constructors are protected, so instances are created through derived classes such
		/// as Plate.
		/// </summary>
		unsafe protected PlateBase(ASAPI.FilerObject* pTrueObj) : base(pTrueObj)
		{
		}

		protected PlateBase()
		{
		}

		unsafe public double Portioning
		{
		get
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				double result = 0.0;
				if (ptr != null)
				{
					// Portioning and Thickness are full get/set pairs; detached reads give 0.0 and
					// detached writes are dropped.
					result = PlateBase.getPortioning((ASAPI.PlateBase*)((long)ptr));
				}
				return result;
			}
			set
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				if (ptr != null)
				{
					PlateBase.setPortioning((ASAPI.PlateBase*)((long)ptr), value);
				}
			}
		}

		unsafe public double Thickness
		{
		get
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				double result = 0.0;
				if (ptr != null)
				{
					result = PlateBase.getThickness((ASAPI.PlateBase*)((long)ptr));
				}
				return result;
			}
			set
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				if (ptr != null)
				{
					PlateBase.setThickness((ASAPI.PlateBase*)((long)ptr), value);
				}
			}
		}

		unsafe public bool TopIsZPositive
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				bool result = false;
				if (ptr != null)
				{
					// The native flag is an integer, so any non-zero value reads as true; the
					// setter writes a short 1 or 0.
					result = (PlateBase.getTopIsZPos((ASAPI.PlateBase*)((long)ptr)) != 0);
				}
				return result;
			}
			[param: MarshalAs(UnmanagedType.I1)]
			set
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				if (ptr != null)
				{
					PlateBase.setTopIsZPos((ASAPI.PlateBase*)((long)ptr), (short)(value ? 1 : 0));
				}
			}
		}

		unsafe public Plane DefinitionPlane
		{
			set
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				if (ptr != null)
				{
					// Only the value's Native pointer is passed, reinterpreted as a native plane;
					// there is no getter, so the plane cannot be read back through this property.
					PlateBase.setDefinitionPlane((ASAPI.PlateBase*)((long)ptr), (AstGeomPlane*)((long)value.Native));
				}
			}
		}

		unsafe public double LowerZPos
		{
			get
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				double result = 0.0;
				if (ptr != null)
				{
					// LowerZPos and UpperZPos are read-only and come straight from the native
					// object; a detached wrapper reports 0.0 for both.
					result = PlateBase.getLowerZPos((ASAPI.PlateBase*)((long)ptr));
				}
				return result;
			}
		}

		unsafe public double UpperZPos
		{
			get
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				double result = 0.0;
				if (ptr != null)
				{
					result = PlateBase.getUpperZPos((ASAPI.PlateBase*)((long)ptr));
				}
				return result;
			}
		}

		unsafe public double Length
		{
			get
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				double result = 0.0;
				if (ptr != null)
				{
					result = PlateBase.getLength((ASAPI.PlateBase*)((long)ptr));
				}
				return result;
			}
		}

		unsafe public void SetLength(double dLength, [MarshalAs(UnmanagedType.I1)] bool bIgnoreRaster)
		{
			ASAPI.FilerObject* ptr = this.m_pFilerObject;
			if (ptr != null)
			{
				// The raster flag is converted to 1 or 0 for the native call; SetWidth and
				// setRadius below use the same conversion.
				PlateBase.SetLength((ASAPI.PlateBase*)((long)ptr), dLength, bIgnoreRaster ? 1 : 0);
			}
		}

		unsafe public double Width
		{
			get
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				double result = 0.0;
				if (ptr != null)
				{
					result = PlateBase.getWidth((ASAPI.PlateBase*)((long)ptr));
				}
				return result;
			}
		}

		unsafe public void SetWidth(double dWidth, [MarshalAs(UnmanagedType.I1)] bool bIgnoreRaster)
		{
			ASAPI.FilerObject* ptr = this.m_pFilerObject;
			if (ptr != null)
			{
				PlateBase.SetWidth((ASAPI.PlateBase*)((long)ptr), dWidth, bIgnoreRaster ? 1 : 0);
			}
		}

		unsafe public double LengthIncrement
		{
			get
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				double result = 0.0;
				if (ptr != null)
				{
					// LengthIncrement and RadIncrement are plain get/set pairs with no raster
					// flag.
					result = PlateBase.getLengthIncrement((ASAPI.PlateBase*)((long)ptr));
				}
				return result;
			}
			set
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				if (ptr != null)
				{
					PlateBase.setLengthIncrement((ASAPI.PlateBase*)((long)ptr), value);
				}
			}
		}

		unsafe public double Radius
		{
			get
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				double result = 0.0;
				if (ptr != null)
				{
					result = PlateBase.getRadius((ASAPI.PlateBase*)((long)ptr));
				}
				return result;
			}
		}

		unsafe public void setRadius(double dRadius, [MarshalAs(UnmanagedType.I1)] bool bIgnoreRaster)
		{
			ASAPI.FilerObject* ptr = this.m_pFilerObject;
			if (ptr != null)
			{
				// The lower-case setRadius forwards to the native SetRadius with the same argument
				// order and flag mapping as SetLength.
				PlateBase.SetRadius((ASAPI.PlateBase*)((long)ptr), dRadius, bIgnoreRaster ? 1 : 0);
			}
		}

		unsafe public double RadIncrement
		{
			get
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				double result = 0.0;
				if (ptr != null)
				{
					result = PlateBase.getRadIncrement((ASAPI.PlateBase*)((long)ptr));
				}
				return result;
			}
			set
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				if (ptr != null)
				{
					PlateBase.setRadIncrement((ASAPI.PlateBase*)((long)ptr), value);
				}
			}
		}

		unsafe public Vector2d Offset
		{
			set
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				if (ptr != null)
				{
					// Set-only, like DefinitionPlane: the vector's Native pointer is reinterpreted
					// as a native 2D vector.
					PlateBase.setOffset((ASAPI.PlateBase*)((long)ptr), (AstGeomVector2d*)((long)value.Native));
				}
			}
		}

		unsafe public double GetArea()
		{
			ASAPI.FilerObject* ptr = this.m_pFilerObject;
			double result = 0.0;
			if (ptr != null)
			{
				// The parameterless overload forwards a fixed mode of -1, while GetArea(int)
				// passes any caller mode through unchanged.
				result = PlateBase.getArea((ASAPI.PlateBase*)((long)ptr), -1);
			}
			return result;
		}

		unsafe public double GetArea(int mode)
		{
			ASAPI.FilerObject* ptr = this.m_pFilerObject;
			double result = 0.0;
			if (ptr != null)
			{
				result = PlateBase.getArea((ASAPI.PlateBase*)((long)ptr), mode);
			}
			return result;
		}

		unsafe public double GetWeight()
		{
			ASAPI.FilerObject* ptr = this.m_pFilerObject;
			double result = 0.0;
			if (ptr != null)
			{
				// The parameterless overload forwards a fixed code of 1, so GetWeight() returns
				// the same as GetWeight(1).
				result = PlateBase.getWeight((ASAPI.PlateBase*)((long)ptr), 1);
			}
			return result;
		}

		unsafe public double GetWeight(int code)
		{
			ASAPI.FilerObject* ptr = this.m_pFilerObject;
			double result = 0.0;
			if (ptr != null)
			{
				result = PlateBase.getWeight((ASAPI.PlateBase*)((long)ptr), code);
			}
			return result;
		}

		unsafe public double GetCircumference()
		{
			ASAPI.FilerObject* ptr = this.m_pFilerObject;
			double result = 0.0;
			if (ptr != null)
			{
				result = PlateBase.getCircumference((ASAPI.PlateBase*)((long)ptr));
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.I1)]
		unsafe public bool IsRectangular()
		{
			ASAPI.FilerObject* ptr = this.m_pFilerObject;
			bool result = false;
			if (ptr != null)
			{
				// The native bool is returned directly, without the zero comparison that
				// IsPntInSys needs.
				result = PlateBase.isRectangular((ASAPI.PlateBase*)((long)ptr));
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.I1)]
		unsafe public bool IsPntInSys(Point3d ptCheck)
		{
			ASAPI.FilerObject* ptr = this.m_pFilerObject;
			bool result = false;
			if (ptr != null)
			{
				// The native result is an integer compared with zero, so any non-zero value means
				// true; IsVertexManipulationPossible converts its result the same way.
				result = (PlateBase.isPntInSys((ASAPI.PlateBase*)((long)ptr), (AstGeomPoint3d*)((long)ptCheck.Native)) != 0);
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.I1)]
		unsafe public bool IsVertexManipulationPossible()
		{
			ASAPI.FilerObject* ptr = this.m_pFilerObject;
			bool result = false;
			if (ptr != null)
			{
				result = (PlateBase.isVertexManipulationPossible((ASAPI.PlateBase*)((long)ptr)) != 0);
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.I1)]
		unsafe public bool RemoveVertexNear(Point3d ptWCS)
		{
			ASAPI.FilerObject* ptr = this.m_pFilerObject;
			bool result = false;
			if (ptr != null)
			{
				// RemoveVertexNear and SplitEdgeNear take a point and return the native call's
				// bool directly, or false when detached.
				result = PlateBase.removeVertexNear((ASAPI.PlateBase*)((long)ptr), (AstGeomPoint3d*)((long)ptWCS.Native));
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.I1)]
		unsafe public bool SplitEdgeNear(Point3d ptWCS)
		{
			ASAPI.FilerObject* ptr = this.m_pFilerObject;
			bool result = false;
			if (ptr != null)
			{
				result = PlateBase.splitEdgeNear((ASAPI.PlateBase*)((long)ptr), (AstGeomPoint3d*)((long)ptWCS.Native));
			}
			return result;
		}

		#region interop dispose

		/// <summary>
		/// As in the derived classes, the finally block guarantees base.Dispose(true) runs, and the
		/// false path forwards straight to MainAlias.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		unsafe protected override void Dispose([MarshalAs(UnmanagedType.I1)] bool n)
		{
			if (n)
			{
				try
				{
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

		#endregion
	}
}
