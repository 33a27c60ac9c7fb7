/*
 * Wraps a native filer object as an auto-construction object tagged kUserAutoConstructionObject.
 * IsKindOf answers true for that tag and defers other tags to the base class chain.
 */
using Autodesk.RenreDex.CADAccess;
using System;
using System.Runtime.ExceptionServices;

namespace Autodesk.RenreDex.ConstructionTypes
{
	public class UserAutoConstructionObject : AutoConstructionObject
	{
		public override FilerObject.eObjectType Type()
		{
			return FilerObject.eObjectType.kUserAutoConstructionObject;
		}

		public override bool IsKindOf(FilerObject.eObjectType objType)
		{
			if (objType == FilerObject.eObjectType.kUserAutoConstructionObject)
			{
				return true;
			}
			return base.IsKindOf(objType);
		}

		public unsafe UserAutoConstructionObject(ASAPI.FilerObject* pTrueObj)
			: base(pTrueObj)
		{
		}

		public UserAutoConstructionObject()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool n)
		{
			// Only an explicit Dispose (n true) releases this class's resources. The finalizer
			// path goes straight to the base, and the finally block keeps base disposal running
			// even if the release throws.
			if (n)
			{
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
