/*
 * Wraps a native bolt pattern tagged kInfinitRectScrewBoltPattern and exposes its Wx and Wy
 * values. Each accessor casts the base class's m_pFilerObject to the native type and calls the
 * matching Module1 function. With no native object, reads give 0.0 and writes are dropped.
 */
using Autodesk.RenreDex.CADAccess;
using System;
using System.Runtime.ExceptionServices;

namespace Autodesk.RenreDex.Modelling
{
	public class InfinitRectScrewBoltPattern : CountableScrewBoltPattern
	{
		public override FilerObject.eObjectType Type()
		{
			return FilerObject.eObjectType.kInfinitRectScrewBoltPattern;
		}

		public override bool IsKindOf(FilerObject.eObjectType objType)
		{
			if (objType == FilerObject.eObjectType.kInfinitRectScrewBoltPattern)
			{
				return true;
			}
			return base.IsKindOf(objType);
		}

		public unsafe InfinitRectScrewBoltPattern(ASAPI.FilerObject* pTrueObj)
			: base(pTrueObj)
		{
		}

		public InfinitRectScrewBoltPattern()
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

		public unsafe double Wx
		{
			get
			{
				// The pointer is copied to a local once, so the null check and the cast use the
				// same value. A wrapper without a native object reads 0.0 here.
				ASAPI.FilerObject* mPFilerObject = base.m_pFilerObject;
				double result = 0.0;
				if (mPFilerObject != null)
				{
					result = Module1.InfinitRectScrewBoltPattern_getWx((ASAPI.InfinitRectScrewBoltPattern*)mPFilerObject);
				}
				return result;
			}
			set
			{
				ASAPI.FilerObject* mPFilerObject = base.m_pFilerObject;
				if (mPFilerObject != null)
				{
					Module1.InfinitRectScrewBoltPattern_setWx((ASAPI.InfinitRectScrewBoltPattern*)mPFilerObject, value);
				}
			}
		}

		public unsafe double Wy
		{
			get
			{
				ASAPI.FilerObject* mPFilerObject = base.m_pFilerObject;
				double result = 0.0;
				if (mPFilerObject != null)
				{
					result = Module1.InfinitRectScrewBoltPattern_getWy((ASAPI.InfinitRectScrewBoltPattern*)mPFilerObject);
				}
				return result;
			}
			set
			{
				// Setting Wy on a wrapper with no native object drops the value silently, so
				// reading it back returns 0.0 rather than what was assigned.
				ASAPI.FilerObject* mPFilerObject = base.m_pFilerObject;
				if (mPFilerObject != null)
				{
					Module1.InfinitRectScrewBoltPattern_setWy((ASAPI.InfinitRectScrewBoltPattern*)mPFilerObject, value);
				}
			}
		}
	}
}
