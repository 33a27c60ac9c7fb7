/*
 * Adds plate-specific geometry edits on top of PlateBase: each method reinterprets the inherited
 * native pointer as a native Plate and forwards its arguments, returning false or doing nothing
 * when no native object is attached. Type and IsKindOf place the class one level below PlateBase.
 */
using Autodesk.RenreDex.CADAccess;
using Autodesk.RenreDex.DotNetRoots.Units;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Autodesk.RenreDex.Geometry;

namespace Autodesk.RenreDex.Modelling
{
	public partial class Plate : PlateBase
	{
		unsafe public override FilerObject.eObjectType Type()
		{
			return FilerObject.eObjectType.kPlate;
		}

		[return: MarshalAs(UnmanagedType.I1)]
		unsafe public override bool IsKindOf(FilerObject.eObjectType objType)
		{
			// For example IsKindOf(kPlateBase) fails this test and falls to PlateBase.IsKindOf,
			// which matches it and returns true.
			if (objType == FilerObject.eObjectType.kPlate)
				return true;
			return base.IsKindOf(objType);
		}

		unsafe public Plate(ASAPI.FilerObject* pTrueObj) : base(pTrueObj)
		{
		}

		public Plate()
		{
		}

		unsafe public void SetLengthAndWidth(double dLength, double dWidth, int bIgnoreRaster)
		{
			ASAPI.FilerObject* ptr = this.m_pFilerObject;
			if (ptr != null)
			{
				// Any non-zero bIgnoreRaster becomes 1, so 5 and 1 behave alike; 0 stays 0.
				Plate.SetLengthAndWidth((ASAPI.Plate*)((long)ptr), dLength, dWidth, bIgnoreRaster != 0 ? 1 : 0);
			}
		}

		[return: MarshalAs(UnmanagedType.I1)]
		unsafe public bool ShrinkBy(double dGap)
		{
			ASAPI.FilerObject* ptr = this.m_pFilerObject;
			bool result = false;
			if (ptr != null)
			{
				result = Plate.shrinkBy((ASAPI.Plate*)((long)ptr), dGap);
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.I1)]
		unsafe public bool SetBaseContourVertex(int iVertex, Point3d ptVertexNew)
		{
			ASAPI.FilerObject* ptr = this.m_pFilerObject;
			bool result = false;
			if (ptr != null)
			{
				// Point arguments pass their Native pointer reinterpreted as a native point; the
				// result is the native call's bool, or false when detached.
				result = Plate.SetBaseContourVertex((ASAPI.Plate*)((long)ptr), iVertex, (AstGeomPoint3d*)((long)ptVertexNew.Native));
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.I1)]
		unsafe public bool MoveBaseContourEdgeTo(int index, Point3d ptPointNew)
		{
			ASAPI.FilerObject* ptr = this.m_pFilerObject;
			bool result = false;
			if (ptr != null)
			{
				result = Plate.MoveBaseContourEdgeTo((ASAPI.Plate*)((long)ptr), index, (AstGeomPoint3d*)((long)ptPointNew.Native));
			}
			return result;
		}

		#region interop dispose

		/// <summary>
		/// The finally block guarantees base.Dispose(true) runs even if the try block throws; the
		/// false path forwards straight to PlateBase.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		unsafe protected override void Dispose([MarshalAs(UnmanagedType.I1)] bool n)
		{
			if (n)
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

		#endregion
	}
}
