/*
 * Wraps a plate feature that addresses one edge of a plate contour through two indexes, a contour
 * index and an edge index. Both are exposed as int but passed to native code as short. Both go
 * through m_pFilerObject with a null check that yields 0 or skips the write. Only derived classes
 * can construct it, because both constructors are protected.
 */
using System;
using Autodesk.RenreDex.CADAccess;
using ASAPI_FilerObject = ASAPI.FilerObject;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using ASAPI_PlateFeatEdge = ASAPI.PlateFeatEdge;

namespace Autodesk.RenreDex.Modelling
{
	public class PlateFeatEdge : PlateFeat
	{
		public override FilerObject.eObjectType Type()
		{
			return FilerObject.eObjectType.kPlateFeatEdge;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool IsKindOf(FilerObject.eObjectType objType)
		{
			if (objType == FilerObject.eObjectType.kPlateFeatEdge)
			{
				return true;
			}
			return base.IsKindOf(objType);
		}

		protected unsafe PlateFeatEdge(ASAPI_FilerObject* pTrueObj) : base(pTrueObj)
		{
		}

		protected PlateFeatEdge() : base()
		{
		}

		private void Cleanup()
		{
		}

		/// <summary>
		/// The setter narrows to short, so only values from -32768 to 32767 pass unchanged. For
		/// example, 40000 is stored as -25536 under default unchecked arithmetic.
		/// </summary>
		public unsafe int ContourIndex
		{
			get
			{
				int result = 0;
				ASAPI_PlateFeatEdge* ptr = (ASAPI_PlateFeatEdge*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					result = Module1.PlateFeatEdge_getContourIndex(ptr);
				}
				return result;
			}
			set
			{
				ASAPI_PlateFeatEdge* ptr = (ASAPI_PlateFeatEdge*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					Module1.PlateFeatEdge_setContourIndex(ptr, (short)value);
				}
			}
		}

		/// <summary>
		/// Narrowed the same way as ContourIndex. A null native object reads as 0, which looks the
		/// same as a real index of 0.
		/// </summary>
		public unsafe int EdgeIndex
		{
			get
			{
				int result = 0;
				ASAPI_PlateFeatEdge* ptr = (ASAPI_PlateFeatEdge*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					result = Module1.PlateFeatEdge_getEdgeIndex(ptr);
				}
				return result;
			}
			set
			{
				ASAPI_PlateFeatEdge* ptr = (ASAPI_PlateFeatEdge*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					Module1.PlateFeatEdge_setEdgeIndex(ptr, (short)value);
				}
			}
		}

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
