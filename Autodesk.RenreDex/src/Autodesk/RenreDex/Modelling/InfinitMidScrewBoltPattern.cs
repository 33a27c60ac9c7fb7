/*
 * Wraps a native filer object as a countable bolt pattern tagged kInfinitMidScrewBoltPattern and
 * adds no data members of its own. IsKindOf answers true for that tag and otherwise defers to the
 * base class. Dispose releases this class's resources and always disposes the base afterwards.
 */
using Autodesk.RenreDex.CADAccess;
using System;
using System.Runtime.ExceptionServices;

namespace Autodesk.RenreDex.Modelling
{
	public class InfinitMidScrewBoltPattern : CountableScrewBoltPattern
	{
		public override FilerObject.eObjectType Type()
		{
			return FilerObject.eObjectType.kInfinitMidScrewBoltPattern;
		}

		public override bool IsKindOf(FilerObject.eObjectType objType)
		{
			if (objType == FilerObject.eObjectType.kInfinitMidScrewBoltPattern)
			{
				return true;
			}
			return base.IsKindOf(objType);
		}

		public unsafe InfinitMidScrewBoltPattern(ASAPI.FilerObject* pTrueObj)
			: base(pTrueObj)
		{
		}

		public InfinitMidScrewBoltPattern()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool n)
		{
			if (n)
			{
				try
				{
					ReleaseResources();
				}
				finally
				{
					base.Dispose(n: true);
				}
			}
			else
			{
				base.Dispose(n: false);
			}
		}

		private void ReleaseResources()
		{
		}
	}
}
