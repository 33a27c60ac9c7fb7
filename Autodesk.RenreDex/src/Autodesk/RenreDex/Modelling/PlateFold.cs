/*
 * Wraps a single fold of a folded plate. Besides its integer Id, it links to its parent
 * FoldedPlate and to two other folds, reached as Driver and MainPlate. Each link is returned as a
 * newly allocated wrapper around the native pointer. Every member casts m_pFilerObject to the
 * native fold type and does nothing, or returns 0 or null, when that pointer is null.
 */
using System;
using Autodesk.RenreDex.CADAccess;
using ASAPI_FilerObject = ASAPI.FilerObject;
using ASAPI_PlateFold = ASAPI.PlateFold;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using ASAPI_FoldedPlate = ASAPI.FoldedPlate;

namespace Autodesk.RenreDex.Modelling
{
	public class PlateFold : Plate
	{
		public override FilerObject.eObjectType Type()
		{
			return FilerObject.eObjectType.kPlateFold;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool IsKindOf(FilerObject.eObjectType objType)
		{
			if (objType == FilerObject.eObjectType.kPlateFold)
			{
				return true;
			}
			return base.IsKindOf(objType);
		}

		public unsafe PlateFold(ASAPI_FilerObject* pTrueObj) : base(pTrueObj)
		{
		}

		public PlateFold() : base()
		{
		}

		private void Cleanup()
		{
		}

		public unsafe int Id
		{
			get
			{
				int result = 0;
				ASAPI_PlateFold* ptr = (ASAPI_PlateFold*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					result = Module1.PlateFold_getId(ptr);
				}
				return result;
			}
			set
			{
				ASAPI_PlateFold* ptr = (ASAPI_PlateFold*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					Module1.PlateFold_setId(ptr, value);
				}
			}
		}

		/// <summary>
		/// The getter wraps the native result with new FoldedPlate, so it is never null while a
		/// native object exists. The setter skips a null value instead of calling GetFilerObject on
		/// it.
		/// </summary>
		public unsafe FoldedPlate Parent
		{
			get
			{
				FoldedPlate result = null;
				ASAPI_PlateFold* ptr = (ASAPI_PlateFold*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					result = new FoldedPlate((ASAPI_FilerObject*)Module1.PlateFold_getParent(ptr));
				}
				return result;
			}
			set
			{
				ASAPI_PlateFold* ptr = (ASAPI_PlateFold*)((void*)m_pFilerObject);
				if (ptr != null && (object)value != null)
				{
					Module1.PlateFold_setParent(ptr, (ASAPI_FoldedPlate*)value.GetFilerObject());
				}
			}
		}

		/// <summary>
		/// Read-only, and each read allocates a new wrapper.
		/// </summary>
		public unsafe PlateFold Driver
		{
			get
			{
				PlateFold result = null;
				ASAPI_PlateFold* ptr = (ASAPI_PlateFold*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					result = new PlateFold((ASAPI_FilerObject*)Module1.PlateFold_getDriver(ptr));
				}
				return result;
			}
		}

		/// <summary>
		/// Read-only, and it is typed as PlateFold, not FoldedPlate; each read allocates a new
		/// wrapper.
		/// </summary>
		public unsafe PlateFold MainPlate
		{
			get
			{
				PlateFold result = null;
				ASAPI_PlateFold* ptr = (ASAPI_PlateFold*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					result = new PlateFold((ASAPI_FilerObject*)Module1.PlateFold_getMainPlate(ptr));
				}
				return result;
			}
		}

		/// <summary>
		/// Cleanup sits in try, so base.Dispose(true) runs even if Cleanup throws.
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
