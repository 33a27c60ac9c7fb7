/*
 * Wraps a contour plate feature, exposing gap, width, length, radius and their increments, a
 * write-only contour type and a count read through GetNumberOfEcs. Every accessor casts
 * m_pFilerObject to the native contour type and calls the matching Module1 getter or setter. When
 * the pointer is null, getters return 0.0 (or 0 for the count) and setters are skipped. No value
 * is validated or cached on the managed side, so each read goes to the native object.
 */
using System;
using Autodesk.RenreDex.CADAccess;
using ASAPI_FilerObject = ASAPI.FilerObject;
using ASAPI_PlateFeatContour = ASAPI.PlateFeatContour;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace Autodesk.RenreDex.Modelling
{
	public class PlateFeatContour : PlateFeat
	{
		public override FilerObject.eObjectType Type()
		{
			return FilerObject.eObjectType.kPlateFeatContour;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool IsKindOf(FilerObject.eObjectType objType)
		{
			if (objType == FilerObject.eObjectType.kPlateFeatContour)
			{
				return true;
			}
			return base.IsKindOf(objType);
		}

		public unsafe PlateFeatContour(ASAPI_FilerObject* pTrueObj) : base(pTrueObj)
		{
		}

		public PlateFeatContour() : base()
		{
		}

		private void Cleanup()
		{
		}

		/// <summary>
		/// As with every double here, a null native pointer makes the getter return 0.0, which
		/// cannot be told apart from a stored zero.
		/// </summary>
		public unsafe double Gap
		{
			get
			{
				double result;
				ASAPI_PlateFeatContour* ptr = (ASAPI_PlateFeatContour*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					result = Module1.PlateFeatContour_getGap(ptr);
				}
				else
				{
					result = 0.0;
				}
				return result;
			}
			set
			{
				ASAPI_PlateFeatContour* ptr = (ASAPI_PlateFeatContour*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					Module1.PlateFeatContour_setGap(ptr, value);
				}
			}
		}

		public unsafe double Width
		{
			get
			{
				double result;
				ASAPI_PlateFeatContour* ptr = (ASAPI_PlateFeatContour*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					result = Module1.PlateFeatContour_getWidth(ptr);
				}
				else
				{
					result = 0.0;
				}
				return result;
			}
			set
			{
				ASAPI_PlateFeatContour* ptr = (ASAPI_PlateFeatContour*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					Module1.PlateFeatContour_setWidth(ptr, value);
				}
			}
		}

		public unsafe double Length
		{
			get
			{
				double result;
				ASAPI_PlateFeatContour* ptr = (ASAPI_PlateFeatContour*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					result = Module1.PlateFeatContour_getLength(ptr);
				}
				else
				{
					result = 0.0;
				}
				return result;
			}
			set
			{
				ASAPI_PlateFeatContour* ptr = (ASAPI_PlateFeatContour*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					Module1.PlateFeatContour_setLength(ptr, value);
				}
			}
		}

		/// <summary>
		/// Read and written on its own; nothing in this class ties it to Length.
		/// </summary>
		public unsafe double LengthIncrement
		{
			get
			{
				double result;
				ASAPI_PlateFeatContour* ptr = (ASAPI_PlateFeatContour*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					result = Module1.PlateFeatContour_getLengthIncrement(ptr);
				}
				else
				{
					result = 0.0;
				}
				return result;
			}
			set
			{
				ASAPI_PlateFeatContour* ptr = (ASAPI_PlateFeatContour*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					Module1.PlateFeatContour_setLengthIncrement(ptr, value);
				}
			}
		}

		public unsafe double Radius
		{
			get
			{
				double result;
				ASAPI_PlateFeatContour* ptr = (ASAPI_PlateFeatContour*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					result = Module1.PlateFeatContour_getRadius(ptr);
				}
				else
				{
					result = 0.0;
				}
				return result;
			}
			set
			{
				ASAPI_PlateFeatContour* ptr = (ASAPI_PlateFeatContour*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					Module1.PlateFeatContour_setRadius(ptr, value);
				}
			}
		}

		/// <summary>
		/// Same pattern as Radius, with its own native getter and setter and a 0.0 fallback.
		/// </summary>
		public unsafe double RadIncrement
		{
			get
			{
				double result;
				ASAPI_PlateFeatContour* ptr = (ASAPI_PlateFeatContour*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					result = Module1.PlateFeatContour_getRadIncrement(ptr);
				}
				else
				{
					result = 0.0;
				}
				return result;
			}
			set
			{
				ASAPI_PlateFeatContour* ptr = (ASAPI_PlateFeatContour*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					Module1.PlateFeatContour_setRadIncrement(ptr, value);
				}
			}
		}

		/// <summary>
		/// This property is write-only, with no getter. The managed enum is cast to the native enum
		/// by underlying value, so the two enums must keep matching numbering for a value to arrive
		/// unchanged.
		/// </summary>
		public unsafe FilerObject.eContourTypes ContourType
		{
			set
			{
				ASAPI_PlateFeatContour* ptr = (ASAPI_PlateFeatContour*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					Module1.PlateFeatContour_setContourType(ptr, (ASAPI_FilerObject.eContourTypes)value);
				}
			}
		}

		/// <summary>
		/// Returns the native short directly; 0 when there is no native object.
		/// </summary>
		public unsafe short GetNumberOfEcs()
		{
			short result;
			ASAPI_PlateFeatContour* ptr = (ASAPI_PlateFeatContour*)((void*)m_pFilerObject);
			if (ptr != null)
			{
				result = Module1.PlateFeatContour_getNumberOfEcs(ptr);
			}
			else
			{
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// The empty try runs nothing. Base disposal happens in the finally block when disposing,
		/// and directly otherwise.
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
