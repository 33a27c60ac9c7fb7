/*
 * Wraps a vertex fillet feature, a PlateFeatVertex that adds a radius, a radius increment, two
 * lengths and a fillet type. Accessors forward to Module1 through m_pFilerObject cast to the
 * native fillet type. With no native object, getters return a fixed default and setters are
 * skipped. Vertex addressing by contour and vertex index comes from the base class and uses the
 * same native pointer.
 */
using System;
using Autodesk.RenreDex.CADAccess;
using ASAPI_FilerObject = ASAPI.FilerObject;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using ASAPI_PlateFeatVertFillet = ASAPI.PlateFeatVertFillet;

namespace Autodesk.RenreDex.Modelling
{
	public class PlateFeatVertFillet : PlateFeatVertex
	{
		public override FilerObject.eObjectType Type()
		{
			return FilerObject.eObjectType.kPlateFeatVertFillet;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool IsKindOf(FilerObject.eObjectType objType)
		{
			if (objType == FilerObject.eObjectType.kPlateFeatVertFillet)
			{
				return true;
			}
			return base.IsKindOf(objType);
		}

		public unsafe PlateFeatVertFillet(ASAPI_FilerObject* pTrueObj) : base(pTrueObj)
		{
		}

		public PlateFeatVertFillet() : base()
		{
		}

		private void Cleanup()
		{
		}

		/// <summary>
		/// Read and written independently of RadiusIncrement, with no arithmetic combining the two
		/// in this class.
		/// </summary>
		public unsafe double Radius
		{
			get
			{
				double result;
				ASAPI_PlateFeatVertFillet* ptr = (ASAPI_PlateFeatVertFillet*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					result = Module1.PlateFeatVertFillet_getRadius(ptr);
				}
				else
				{
					result = 0.0;
				}
				return result;
			}
			set
			{
				ASAPI_PlateFeatVertFillet* ptr = (ASAPI_PlateFeatVertFillet*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					Module1.PlateFeatVertFillet_setRadius(ptr, value);
				}
			}
		}

		public unsafe double RadiusIncrement
		{
			get
			{
				double result;
				ASAPI_PlateFeatVertFillet* ptr = (ASAPI_PlateFeatVertFillet*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					result = Module1.PlateFeatVertFillet_getRadiusIncrement(ptr);
				}
				else
				{
					result = 0.0;
				}
				return result;
			}
			set
			{
				ASAPI_PlateFeatVertFillet* ptr = (ASAPI_PlateFeatVertFillet*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					Module1.PlateFeatVertFillet_setRadiusIncrement(ptr, value);
				}
			}
		}

		/// <summary>
		/// Length1 and Length2 are separate native values, each read and written on its own with a
		/// 0.0 fallback.
		/// </summary>
		public unsafe double Length1
		{
			get
			{
				double result;
				ASAPI_PlateFeatVertFillet* ptr = (ASAPI_PlateFeatVertFillet*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					result = Module1.PlateFeatVertFillet_getLength1(ptr);
				}
				else
				{
					result = 0.0;
				}
				return result;
			}
			set
			{
				ASAPI_PlateFeatVertFillet* ptr = (ASAPI_PlateFeatVertFillet*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					Module1.PlateFeatVertFillet_setLength1(ptr, value);
				}
			}
		}

		public unsafe double Length2
		{
			get
			{
				double result;
				ASAPI_PlateFeatVertFillet* ptr = (ASAPI_PlateFeatVertFillet*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					result = Module1.PlateFeatVertFillet_getLength2(ptr);
				}
				else
				{
					result = 0.0;
				}
				return result;
			}
			set
			{
				ASAPI_PlateFeatVertFillet* ptr = (ASAPI_PlateFeatVertFillet*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					Module1.PlateFeatVertFillet_setLength2(ptr, value);
				}
			}
		}

		/// <summary>
		/// Unlike the doubles, the fallback is not zero: with no native object, the getter returns
		/// the enum value whose underlying number is 2. A native result is converted through int,
		/// and the setter casts by value, so the managed and native enums must share numbering.
		/// </summary>
		public unsafe FilerObject.eFilletTypes FilletType
		{
			get
			{
				int result = 2;
				ASAPI_PlateFeatVertFillet* ptr = (ASAPI_PlateFeatVertFillet*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					result = (int)Module1.PlateFeatVertFillet_getFilletType(ptr);
				}
				return (FilerObject.eFilletTypes)result;
			}
			set
			{
				ASAPI_PlateFeatVertFillet* ptr = (ASAPI_PlateFeatVertFillet*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					Module1.PlateFeatVertFillet_setFilletType(ptr, (ASAPI_FilerObject.eFilletTypes)value);
				}
			}
		}

		/// <summary>
		/// The base class is disposed with the same flag on both paths; no fillet-specific cleanup
		/// runs.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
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
	}
}
