/*
 * Wraps a plate feature tied to one vertex of a plate contour, addressed by a contour index and a
 * vertex index. It is the base of PlateFeatVertFillet. Both indexes are int on the managed side
 * but short when passed to native code. A null native pointer reads as 0 and ignores writes. The
 * constructors are protected, so instances come only from subclasses.
 */
using Autodesk.RenreDex.Geometry;
using System;
using Autodesk.RenreDex.CADAccess;
using ASAPI_FilerObject = ASAPI.FilerObject;
using System.Runtime.InteropServices;
using ASAPI_PlateFeatVertex = ASAPI.PlateFeatVertex;
using System.Runtime.ExceptionServices;

namespace Autodesk.RenreDex.Modelling
{
	public unsafe partial class PlateFeatVertex : PlateFeat
	{
		public override FilerObject.eObjectType Type()
		{
			return FilerObject.eObjectType.kPlateFeatVertex;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool IsKindOf(FilerObject.eObjectType objType)
		{
			if (objType == FilerObject.eObjectType.kPlateFeatVertex)
			{
				return true;
			}
			return base.IsKindOf(objType);
		}

		protected PlateFeatVertex(ASAPI_FilerObject* pTrueObj) : base(pTrueObj)
		{
		}

		protected PlateFeatVertex() : base()
		{
		}

		private void Cleanup()
		{
		}

		/// <summary>
		/// The setter narrows to short, so values beyond the short range wrap. For example, 32768
		/// becomes -32768.
		/// </summary>
		public unsafe int ContourIndex
		{
			get
			{
				int result = 0;
				ASAPI_PlateFeatVertex* ptr = (ASAPI_PlateFeatVertex*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					result = Module1.PlateFeatVertex_getContourIndex(ptr);
				}
				return result;
			}
			set
			{
				ASAPI_PlateFeatVertex* ptr = (ASAPI_PlateFeatVertex*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					Module1.PlateFeatVertex_setContourIndex(ptr, (short)value);
				}
			}
		}

		/// <summary>
		/// Narrowed to short in the same way as ContourIndex; the getter falls back to 0 with no
		/// native object.
		/// </summary>
		public unsafe int VertexIndex
		{
			get
			{
				int result = 0;
				ASAPI_PlateFeatVertex* ptr = (ASAPI_PlateFeatVertex*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					result = Module1.PlateFeatVertex_getVertexIndex(ptr);
				}
				return result;
			}
			set
			{
				ASAPI_PlateFeatVertex* ptr = (ASAPI_PlateFeatVertex*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					Module1.PlateFeatVertex_setVertexIndex(ptr, (short)value);
				}
			}
		}

		/// <summary>
		/// Passes 0.1 as the second argument of the two-parameter GetPolygon and returns that
		/// call's bool and polygon unchanged.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool GetPolygon(out Polyline3d polygon)
		{
			return GetPolygon(out polygon, 0.1);
		}

		/// <summary>
		/// Cleanup runs inside try, so base.Dispose(true) still runs if Cleanup throws.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					Cleanup();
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
