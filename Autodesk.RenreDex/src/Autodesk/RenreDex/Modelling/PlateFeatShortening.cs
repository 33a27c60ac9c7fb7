/*
 * Wraps a shortening plate feature with four double parameters (suction distance, distance, angle,
 * straight-cut offset) and a boolean straight-cut flag. Each accessor casts m_pFilerObject to the
 * native shortening type and forwards to Module1. Without a native object, getters return 0.0 or
 * false and setters do nothing. No copy of any value is kept here, and no relation between the
 * values, such as between IsCutStraight and StraightCutOffset, is checked here.
 */
using System;
using Autodesk.RenreDex.CADAccess;
using ASAPI_FilerObject = ASAPI.FilerObject;
using ASAPI_PlateFeatShortening = ASAPI.PlateFeatShortening;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace Autodesk.RenreDex.Modelling
{
	public class PlateFeatShortening : PlateFeat
	{
		public override FilerObject.eObjectType Type()
		{
			return FilerObject.eObjectType.kPlateFeatShortening;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool IsKindOf(FilerObject.eObjectType objType)
		{
			if (objType == FilerObject.eObjectType.kPlateFeatShortening)
			{
				return true;
			}
			return base.IsKindOf(objType);
		}

		public unsafe PlateFeatShortening(ASAPI_FilerObject* pTrueObj) : base(pTrueObj)
		{
		}

		public PlateFeatShortening() : base()
		{
		}

		private void Cleanup()
		{
		}

		/// <summary>
		/// Follows the same getter and setter pattern as the other doubles: native read, or 0.0
		/// with no native object.
		/// </summary>
		public unsafe double SuctionDistance
		{
			get
			{
				ASAPI_PlateFeatShortening* ptr = (ASAPI_PlateFeatShortening*)((void*)m_pFilerObject);
				double result;
				if (ptr != null)
				{
					result = Module1.PlateFeatShortening_getSuctionDistance(ptr);
				}
				else
				{
					result = 0.0;
				}
				return result;
			}
			set
			{
				ASAPI_PlateFeatShortening* ptr = (ASAPI_PlateFeatShortening*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					Module1.PlateFeatShortening_setSuctionDistance(ptr, value);
				}
			}
		}

		public unsafe double Distance
		{
			get
			{
				ASAPI_PlateFeatShortening* ptr = (ASAPI_PlateFeatShortening*)((void*)m_pFilerObject);
				double result;
				if (ptr != null)
				{
					result = Module1.PlateFeatShortening_getDistance(ptr);
				}
				else
				{
					result = 0.0;
				}
				return result;
			}
			set
			{
				ASAPI_PlateFeatShortening* ptr = (ASAPI_PlateFeatShortening*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					Module1.PlateFeatShortening_setDistance(ptr, value);
				}
			}
		}

		/// <summary>
		/// Passed through as a raw double with no unit conversion; the unit is whatever the native
		/// side uses.
		/// </summary>
		public unsafe double Angle
		{
			get
			{
				ASAPI_PlateFeatShortening* ptr = (ASAPI_PlateFeatShortening*)((void*)m_pFilerObject);
				double result;
				if (ptr != null)
				{
					result = Module1.PlateFeatShortening_getAngle(ptr);
				}
				else
				{
					result = 0.0;
				}
				return result;
			}
			set
			{
				ASAPI_PlateFeatShortening* ptr = (ASAPI_PlateFeatShortening*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					Module1.PlateFeatShortening_setAngle(ptr, value);
				}
			}
		}

		/// <summary>
		/// Readable and writable whatever IsCutStraight holds; nothing in this class couples the
		/// two.
		/// </summary>
		public unsafe double StraightCutOffset
		{
			get
			{
				ASAPI_PlateFeatShortening* ptr = (ASAPI_PlateFeatShortening*)((void*)m_pFilerObject);
				double result;
				if (ptr != null)
				{
					result = Module1.PlateFeatShortening_getStraightCutOffset(ptr);
				}
				else
				{
					result = 0.0;
				}
				return result;
			}
			set
			{
				ASAPI_PlateFeatShortening* ptr = (ASAPI_PlateFeatShortening*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					Module1.PlateFeatShortening_setStraightCutOffset(ptr, value);
				}
			}
		}

		/// <summary>
		/// Both the getter's return and the setter's parameter are marked for one-byte boolean
		/// marshaling. A missing native object reads as false.
		/// </summary>
		public unsafe bool IsCutStraight
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				ASAPI_PlateFeatShortening* ptr = (ASAPI_PlateFeatShortening*)((void*)m_pFilerObject);
				bool result;
				if (ptr != null)
				{
					result = Module1.PlateFeatShortening_isCutStraight(ptr);
				}
				else
				{
					result = false;
				}
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				ASAPI_PlateFeatShortening* ptr = (ASAPI_PlateFeatShortening*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					Module1.PlateFeatShortening_setIsCutStraight(ptr, value);
				}
			}
		}

		/// <summary>
		/// The empty try adds nothing; the base class is disposed with the same flag in both
		/// branches.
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
