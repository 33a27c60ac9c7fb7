/*
 * Exposes the Wx, Wy, Length and Height values of a native bolt pattern held in the base class's
 * m_pFilerObject. Each accessor casts that pointer to the native pattern type and forwards to the
 * matching Module1 get or set function. When the pointer is null, getters return 0.0 and setters
 * return without effect, so nothing throws. Disposal releases this class's resources first and
 * always disposes the base afterwards.
 */
using Autodesk.RenreDex.CADAccess;
using System;
using System.Runtime.ExceptionServices;

namespace Autodesk.RenreDex.Modelling
{
	public class FinitRectScrewBoltPattern : CountableScrewBoltPattern
	{
		public override FilerObject.eObjectType Type()
		{
			return FilerObject.eObjectType.kFinitRectScrewBoltPattern;
		}

		public override bool IsKindOf(FilerObject.eObjectType objType)
		{
			if (objType == FilerObject.eObjectType.kFinitRectScrewBoltPattern)
			{
				return true;
			}
			return base.IsKindOf(objType);
		}

		public unsafe FinitRectScrewBoltPattern(ASAPI.FilerObject* pTrueObj)
			: base(pTrueObj)
		{
		}

		public FinitRectScrewBoltPattern()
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

		/// <summary>
		/// Wx is stored on the native object, not in this wrapper. Reading it on a wrapper without
		/// a native object gives 0.0, which cannot be told apart from a real zero.
		/// </summary>
		public unsafe double Wx
		{
			get
			{
				// The pointer is read once into a local, so the null check and the native call use
				// the same value.
				ASAPI.FilerObject* mPFilerObject = base.m_pFilerObject;
				double result = 0.0;
				if (mPFilerObject != null)
				{
					result = Module1.FinitRectScrewBoltPattern_getWx((ASAPI.FinitRectScrewBoltPattern*)mPFilerObject);
				}
				return result;
			}
			set
			{
				ASAPI.FilerObject* mPFilerObject = base.m_pFilerObject;
				if (mPFilerObject != null)
				{
					// Assigning to a wrapper without a native object discards the value without
					// any error.
					Module1.FinitRectScrewBoltPattern_setWx((ASAPI.FinitRectScrewBoltPattern*)mPFilerObject, value);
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
					result = Module1.FinitRectScrewBoltPattern_getWy((ASAPI.FinitRectScrewBoltPattern*)mPFilerObject);
				}
				return result;
			}
			set
			{
				ASAPI.FilerObject* mPFilerObject = base.m_pFilerObject;
				if (mPFilerObject != null)
				{
					Module1.FinitRectScrewBoltPattern_setWy((ASAPI.FinitRectScrewBoltPattern*)mPFilerObject, value);
				}
			}
		}

		public unsafe double Length
		{
			get
			{
				ASAPI.FilerObject* mPFilerObject = base.m_pFilerObject;
				double result = 0.0;
				if (mPFilerObject != null)
				{
					result = Module1.FinitRectScrewBoltPattern_getLength((ASAPI.FinitRectScrewBoltPattern*)mPFilerObject);
				}
				return result;
			}
			set
			{
				ASAPI.FilerObject* mPFilerObject = base.m_pFilerObject;
				if (mPFilerObject != null)
				{
					Module1.FinitRectScrewBoltPattern_setLength((ASAPI.FinitRectScrewBoltPattern*)mPFilerObject, value);
				}
			}
		}

		/// <summary>
		/// Unlike the Length setter, this overload also passes nDirection to the native setter. It
		/// has no effect when there is no native object.
		/// </summary>
		public unsafe void setLength(double dLength, int nDirection)
		{
			ASAPI.FilerObject* mPFilerObject = base.m_pFilerObject;
			if (mPFilerObject != null)
			{
				Module1.FinitRectScrewBoltPattern_setLength((ASAPI.FinitRectScrewBoltPattern*)mPFilerObject, dLength, nDirection);
			}
		}

		public unsafe double Height
		{
			get
			{
				ASAPI.FilerObject* mPFilerObject = base.m_pFilerObject;
				double result = 0.0;
				if (mPFilerObject != null)
				{
					result = Module1.FinitRectScrewBoltPattern_getHeight((ASAPI.FinitRectScrewBoltPattern*)mPFilerObject);
				}
				return result;
			}
			set
			{
				ASAPI.FilerObject* mPFilerObject = base.m_pFilerObject;
				if (mPFilerObject != null)
				{
					Module1.FinitRectScrewBoltPattern_setHeight((ASAPI.FinitRectScrewBoltPattern*)mPFilerObject, value);
				}
			}
		}

		/// <summary>
		/// Like setLength, this passes its dLength argument and nDirection to the native setter,
		/// but here the value sets the height despite the parameter's name.
		/// </summary>
		public unsafe void setHeight(double dLength, int nDirection)
		{
			ASAPI.FilerObject* mPFilerObject = base.m_pFilerObject;
			if (mPFilerObject != null)
			{
				Module1.FinitRectScrewBoltPattern_setHeight((ASAPI.FinitRectScrewBoltPattern*)mPFilerObject, dLength, nDirection);
			}
		}
	}
}
