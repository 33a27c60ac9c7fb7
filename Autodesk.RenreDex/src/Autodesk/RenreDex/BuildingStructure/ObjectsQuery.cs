/*
 * Wraps a native filer object as a building-structure item whose type tag is kObjectsQuery.
 * IsKindOf matches that tag itself and hands any other tag to the base class, so tags the base
 * recognises still match.
 */
using Autodesk.RenreDex.CADAccess;
using System;
using System.Runtime.ExceptionServices;

namespace Autodesk.RenreDex.BuildingStructure
{
	public class ObjectsQuery : BuildingStructureItem
	{
		public override FilerObject.eObjectType Type()
		{
			return FilerObject.eObjectType.kObjectsQuery;
		}

		public override bool IsKindOf(FilerObject.eObjectType objType)
		{
			if (objType == FilerObject.eObjectType.kObjectsQuery)
			{
				return true;
			}
			return base.IsKindOf(objType);
		}

		public unsafe ObjectsQuery(ASAPI.FilerObject* pFilerObj)
			: base(pFilerObj)
		{
		}

		public ObjectsQuery()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool n)
		{
			if (n)
			{
				// The finally block makes base disposal run even if releasing this class's
				// resources throws.
				try
				{
					ReleaseResources();
				}
				finally
				{
					base.Dispose(disposing: true);
				}
			}
			else
			{
				base.Dispose(disposing: false);
			}
		}

		private void ReleaseResources()
		{
		}
	}
}
