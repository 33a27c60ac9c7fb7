/*
 * Exposes a folded plate held by the native modelling API to managed callers, forwarding every
 * property and method to a Module1 call on the native pointer kept in m_pFilerObject. Each member
 * first casts that pointer to the native folded-plate type. When the pointer is null, the member
 * does nothing or returns 0 or null, so a wrapper without a native object is inert. Folds pass in
 * and out as PlateFold wrappers. Getters build a new wrapper around the returned native pointer,
 * and setters, AddFold and RemoveFold unwrap their argument with GetFilerObject.
 */
using System;
using Autodesk.RenreDex.CADAccess;
using ASAPI_FilerObject = ASAPI.FilerObject;
using ASAPI_FoldedPlate = ASAPI.FoldedPlate;
using Autodesk.RenreDex.Geometry;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using ASAPI_PlateFold = ASAPI.PlateFold;

namespace Autodesk.RenreDex.Modelling
{
	public unsafe class FoldedPlate : Plate
	{
		public override FilerObject.eObjectType Type()
		{
			return FilerObject.eObjectType.kFoldedPlate;
		}

		/// <summary>
		/// Returns true for the folded-plate kind itself and otherwise defers to Plate, so a check
		/// for any kind the base chain accepts also succeeds.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool IsKindOf(FilerObject.eObjectType objType)
		{
			if (objType == FilerObject.eObjectType.kFoldedPlate)
			{
				return true;
			}
			return base.IsKindOf(objType);
		}

		public FoldedPlate(ASAPI_FilerObject* pTrueObj) : base(pTrueObj)
		{
		}

		public FoldedPlate() : base()
		{
		}

		private void Cleanup()
		{
		}

		/// <summary>
		/// The id is passed to and from native code as an int with no narrowing; with no native
		/// object the getter reads 0 and the setter is skipped.
		/// </summary>
		public int MainFoldId
		{
			get
			{
				int result = 0;
				ASAPI_FoldedPlate* ptr = (ASAPI_FoldedPlate*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					result = Module1.FoldedPlate_getMainFoldId(ptr);
				}
				return result;
			}
			set
			{
				ASAPI_FoldedPlate* ptr = (ASAPI_FoldedPlate*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					Module1.FoldedPlate_setMainFoldId(ptr, value);
				}
			}
		}

		/// <summary>
		/// Each read allocates a fresh PlateFold around the native pointer, so two reads are never
		/// reference-equal, even when they name the same fold.
		/// </summary>
		public PlateFold MainFold
		{
			get
			{
				PlateFold result = null;
				ASAPI_FoldedPlate* ptr = (ASAPI_FoldedPlate*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					result = new PlateFold((ASAPI_FilerObject*)Module1.FoldedPlate_getMainFold(ptr));
				}
				return result;
			}
			set
			{
				ASAPI_FoldedPlate* ptr = (ASAPI_FoldedPlate*)((void*)m_pFilerObject);
				if (ptr != null)
				{
					// value must be non-null, since GetFilerObject is called on it before the
					// native call. PlateFold.Parent, by contrast, skips a null value.
					Module1.FoldedPlate_setMainFold(ptr, (ASAPI_PlateFold*)value.GetFilerObject());
				}
			}
		}

		/// <summary>
		/// Looks the fold up by a point; pt.Native is handed straight to native code as a point
		/// pointer, and the result is wrapped in a new PlateFold.
		/// </summary>
		public PlateFold GetFold(Point3d pt)
		{
			PlateFold result = null;
			ASAPI_FoldedPlate* ptr = (ASAPI_FoldedPlate*)((void*)m_pFilerObject);
			if (ptr != null)
			{
				result = new PlateFold((ASAPI_FilerObject*)Module1.FoldedPlate_getFold(ptr, (AstGeomPoint3d*)pt.Native));
			}
			return result;
		}

		public PlateFold GetFold(int nId)
		{
			PlateFold result = null;
			ASAPI_FoldedPlate* ptr = (ASAPI_FoldedPlate*)((void*)m_pFilerObject);
			if (ptr != null)
			{
				result = new PlateFold((ASAPI_FilerObject*)Module1.FoldedPlate_getFold(ptr, nId));
			}
			return result;
		}

		public void AddFold(PlateFold pPlateFold)
		{
			ASAPI_FoldedPlate* ptr = (ASAPI_FoldedPlate*)((void*)m_pFilerObject);
			if (ptr != null)
			{
				Module1.FoldedPlate_addFold(ptr, (ASAPI_PlateFold*)pPlateFold.GetFilerObject());
			}
		}

		public void RemoveFold(PlateFold pFold)
		{
			ASAPI_FoldedPlate* ptr = (ASAPI_FoldedPlate*)((void*)m_pFilerObject);
			if (ptr != null)
			{
				Module1.FoldedPlate_removeFold(ptr, (ASAPI_PlateFold*)pFold.GetFilerObject());
			}
		}

		public void Update()
		{
			ASAPI_FoldedPlate* ptr = (ASAPI_FoldedPlate*)((void*)m_pFilerObject);
			if (ptr != null)
			{
				Module1.FoldedPlate_update(ptr);
			}
		}

		/// <summary>
		/// Both branches pass the same flag to the base class; the empty try holds no
		/// class-specific cleanup.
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
