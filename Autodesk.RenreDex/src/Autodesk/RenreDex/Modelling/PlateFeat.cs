/*
 * Serves as the base wrapper for plate features, which can be built only through derived classes
 * because both constructors are protected. Its own operation fetches the plate associated with the
 * feature. The native call returns a filer-object pointer, FilerObject.GetFilerObject maps it to a
 * managed object, and the result is cast to PlateBase.
 */
using System;
using Autodesk.RenreDex.CADAccess;
using ASAPI_FilerObject = ASAPI.FilerObject;
using Autodesk.RenreDex.ConstructionTypes;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using ASAPI_PlateFeat = ASAPI.PlateFeat;

namespace Autodesk.RenreDex.Modelling
{
	public unsafe class PlateFeat : FeatureObject
	{
		public override FilerObject.eObjectType Type()
		{
			return FilerObject.eObjectType.kPlateFeat;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool IsKindOf(FilerObject.eObjectType objType)
		{
			if (objType == FilerObject.eObjectType.kPlateFeat)
			{
				return true;
			}
			return base.IsKindOf(objType);
		}

		protected PlateFeat(ASAPI_FilerObject* pTrueObj) : base(pTrueObj)
		{
		}

		protected PlateFeat() : base()
		{
		}

		private void Cleanup()
		{
		}

		/// <summary>
		/// Behaves the same as GetPlate(false). The cast throws InvalidCastException if the mapped
		/// object is not a PlateBase, and a null native pointer yields null.
		/// </summary>
		public PlateBase GetPlate()
		{
			PlateBase result = null;
			ASAPI_PlateFeat* ptr = (ASAPI_PlateFeat*)((void*)m_pFilerObject);
			if (ptr != null)
			{
				result = (PlateBase)FilerObject.GetFilerObject((ASAPI_FilerObject*)Module1.PlateFeat_getPlate(ptr, false));
			}
			return result;
		}

		/// <summary>
		/// bGetFoldedPlate is passed to the native call unchanged. The returned object comes from
		/// GetFilerObject rather than from a new allocation in this method.
		/// </summary>
		public PlateBase GetPlate([MarshalAs(UnmanagedType.U1)] bool bGetFoldedPlate)
		{
			PlateBase result = null;
			ASAPI_PlateFeat* ptr = (ASAPI_PlateFeat*)((void*)m_pFilerObject);
			if (ptr != null)
			{
				result = (PlateBase)FilerObject.GetFilerObject((ASAPI_FilerObject*)Module1.PlateFeat_getPlate(ptr, bGetFoldedPlate));
			}
			return result;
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
