/*
 * Exposes a connector model object as properties that read and write the native object held in the
 * inherited m_pFilerObject field. Every accessor copies the field into a local; when it is null,
 * getters return 0, 0.0 or null and setters do nothing, so a detached wrapper never reaches native
 * code. Otherwise the pointer is reinterpreted as a native Connector and handed to the matching
 * RenreDexAPImanaged get or set call. Type and IsKindOf place the class in the object-type
 * hierarchy, and Dispose defers to the base class.
 */
using Autodesk.RenreDex.CADAccess;
using Autodesk.RenreDex.CADLink.Database;
using Autodesk.RenreDex.ConstructionTypes;
using Autodesk.RenreDex.DotNetRoots.Units;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Autodesk.RenreDex.Geometry;
using Autodesk.RenreDex.Arrangement;

namespace Autodesk.RenreDex.Modelling
{
	public class Connector : AtomicElement
  {
		unsafe public override FilerObject.eObjectType Type()
		{
			// Always reports kConnector, whatever the native object is.
			return FilerObject.eObjectType.kConnector;
		}

		[return: MarshalAs(UnmanagedType.I1)]
		unsafe public override bool IsKindOf(FilerObject.eObjectType objType)
    {
			// Only kConnector is answered here; every other type is decided by
			// AtomicElement.IsKindOf.
			if (objType == FilerObject.eObjectType.kConnector)
				return true;
			return base.IsKindOf(objType);
		}

		/// <summary>
		/// Passes the native pointer unchanged to the AtomicElement constructor; the accessors
		/// below read it back from m_pFilerObject.
		/// </summary>
		unsafe public Connector(ASAPI.FilerObject* pTrueObj) : base(pTrueObj)
		{
		}

		#region arrangement

		unsafe public Arrangement.Arranger Arranger
		{
			get
			{
				Arrangement.Arranger value = null;
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				if (ptr != null)
				{
          // Converting through long keeps the address unchanged, so the native object must really
          // be a Connector; the raw result is wrapped by Arranger.GetArranger.
          value = Arrangement.Arranger.GetArranger(RenreDexAPImanaged.getArranger((ASAPI.Connector*)((long)ptr)));
				}
				return value;
			}
			set
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				// Assigning null leaves the native arranger unchanged, because nothing is
				// forwarded.
				if (ptr != null && value != null)
				{
					RenreDexAPImanaged.setArranger((ASAPI.Connector*)((long)ptr), value.Native);
				}
			}
		}

		unsafe public Autodesk.RenreDex.Arrangement.Arranger.eArrangerType ArrangerType
		{
			get
			{
				// The native arranger type goes through int into the managed enum, so both enums
				// must share numeric values: a native value of 2 becomes managed value 2, and a
				// null object gives value 0.
				int result = 0;
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				if (ptr != null)
				{
					result = (int)RenreDexAPImanaged.getArrangerType((ASAPI.Connector*)((long)ptr));
				}
				return (Autodesk.RenreDex.Arrangement.Arranger.eArrangerType)result;
			}
			set
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				if (ptr != null)
				{
					// The managed value is cast back through int, the reverse of the getter's
					// mapping.
					RenreDexAPImanaged.setArrangerType((ASAPI.Connector*)((long)ptr), (ASAPI.Arranger.eArrangerType)((int)value));
				}
			}
		}

		unsafe public double BoltDiameter
		{
		get
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				double result = 0.0;
				if (ptr != null)
				{
					// Bolt diameter, bolt length, radius and the Dx, Dy, Length, Width, Wx and Wy
					// properties below all follow this shape: 0.0 when detached, otherwise the
					// native getter's value returned directly.
					result = RenreDexAPImanaged.getBoltDiameter((ASAPI.Connector*)((long)ptr));
				}
				return result;
			}
			set
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				if (ptr != null)
				{
					RenreDexAPImanaged.setBoltDiameter((ASAPI.Connector*)((long)ptr), value);
				}
			}
		}

		unsafe public double BoltLength
		{
		get
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				double result = 0.0;
				if (ptr != null)
				{
					result = RenreDexAPImanaged.getBoltLength((ASAPI.Connector*)((long)ptr));
				}
				return result;
			}
			set
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				if (ptr != null)
				{
					RenreDexAPImanaged.setBoltLength((ASAPI.Connector*)((long)ptr), value);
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
					result = RenreDexAPImanaged.getRadius((ASAPI.Connector*)((long)ptr));
				}
				return result;
			}
			set
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				if (ptr != null)
				{
					RenreDexAPImanaged.setRadius((ASAPI.Connector*)((long)ptr), value);
				}
			}
		}

		unsafe public double Dx
		{
		get
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				double result = 0.0;
				if (ptr != null)
				{
					result = RenreDexAPImanaged.getDx((ASAPI.Connector*)((long)ptr));
				}
				return result;
			}
			set
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				if (ptr != null)
				{
					RenreDexAPImanaged.setDx((ASAPI.Connector*)((long)ptr), value);
				}
			}
		}

		unsafe public double Dy
		{
		get
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				double result = 0.0;
				if (ptr != null)
				{
					result = RenreDexAPImanaged.getDy((ASAPI.Connector*)((long)ptr));
				}
				return result;
			}
			set
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				if (ptr != null)
				{
					RenreDexAPImanaged.setDy((ASAPI.Connector*)((long)ptr), value);
				}
			}
		}

		unsafe public int Nx
		{
			get
			{
				int result = 0;
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				if (ptr != null)
				{
					// Nx, Ny and NumberOfElements are the integer counterparts with a default of
					// 0; their setters forward any int without a range check on this side.
					result = RenreDexAPImanaged.getNx((ASAPI.Connector*)((long)ptr));
				}
				return result;
			}
			set
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				if (ptr != null)
				{
					RenreDexAPImanaged.setNx((ASAPI.Connector*)((long)ptr), value);
				}
			}
		}

		unsafe public int Ny
		{
			get
			{
				int result = 0;
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				if (ptr != null)
				{
					result = RenreDexAPImanaged.getNy((ASAPI.Connector*)((long)ptr));
				}
				return result;
			}
			set
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				if (ptr != null)
				{
					RenreDexAPImanaged.setNy((ASAPI.Connector*)((long)ptr), value);
				}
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
					result = RenreDexAPImanaged.getLength((ASAPI.Connector*)((long)ptr));
				}
				return result;
			}
			set
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				if (ptr != null)
				{
					RenreDexAPImanaged.setLength((ASAPI.Connector*)((long)ptr), value);
				}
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
					result = RenreDexAPImanaged.getWidth((ASAPI.Connector*)((long)ptr));
				}
				return result;
			}
			set
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				if (ptr != null)
				{
					RenreDexAPImanaged.setWidth((ASAPI.Connector*)((long)ptr), value);
				}
			}
		}

		unsafe public double Wx
		{
		get
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				double result = 0.0;
				if (ptr != null)
				{
					result = RenreDexAPImanaged.getWx((ASAPI.Connector*)((long)ptr));
				}
				return result;
			}
			set
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				if (ptr != null)
				{
					RenreDexAPImanaged.setWx((ASAPI.Connector*)((long)ptr), value);
				}
			}
		}

		unsafe public double Wy
		{
		get
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				double result = 0.0;
				if (ptr != null)
				{
					result = RenreDexAPImanaged.getWy((ASAPI.Connector*)((long)ptr));
				}
				return result;
			}
			set
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				if (ptr != null)
				{
					RenreDexAPImanaged.setWy((ASAPI.Connector*)((long)ptr), value);
				}
			}
		}

		unsafe public int NumberOfElements
		{
			get
			{
				int result = 0;
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				if (ptr != null)
				{
					result = RenreDexAPImanaged.getNumberOfElements((ASAPI.Connector*)((long)ptr));
				}
				return result;
			}
			set
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				if (ptr != null)
				{
					RenreDexAPImanaged.setNumberOfElements((ASAPI.Connector*)((long)ptr), value);
				}
			}
		}

		unsafe public double BoltHeadDiameter
		{
			get
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				double result = 0.0;
				if (ptr != null)
				{
					// Read-only, like BoltHeadHeight: the value comes only from the native getter,
					// and there is no setter to change it.
					result = RenreDexAPImanaged.getBoltHeadDiameter((ASAPI.Connector*)((long)ptr));
				}
				return result;
			}
		}

		unsafe public double BoltHeadHeight
		{
			get
			{
				ASAPI.FilerObject* ptr = this.m_pFilerObject;
				double result = 0.0;
				if (ptr != null)
				{
					result = RenreDexAPImanaged.getBoltHeadHeight((ASAPI.Connector*)((long)ptr));
				}
				return result;
			}
		}

		#endregion

		#region interop dispose

		/// <summary>
		/// The finally block guarantees base.Dispose(true) runs even if the try block throws; the
		/// false path forwards directly, so both paths end in the base cleanup with the same flag.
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
