/*
 * Both plate features get their cut polygon from one shared helper. The helper first asks the
 * native side for the point count and then copies each point into a new polyline.
 */
using Autodesk.RenreDex.Geometry;

namespace Autodesk.RenreDex.Modelling
{
	public partial class PlateFeatVertex
	{
		/// <summary>
		/// The polygon the feature cuts, with arcs approximated within the given deviation; false when there is none.
		/// </summary>
		public unsafe bool GetPolygon(out Polyline3d polygon, double deviation)
		{
			return PlateFeatPolygon.Get(m_pFilerObject, out polygon, deviation);
		}
	}

	public partial class PlateFeatWeldPreparation
	{
		public unsafe bool GetPolygon(out Polyline3d polygon, double deviation)
		{
			return PlateFeatPolygon.Get(m_pFilerObject, out polygon, deviation);
		}
	}

	internal static class PlateFeatPolygon
	{
		internal static unsafe bool Get(ASAPI.FilerObject* pFO, out Polyline3d polygon, double deviation)
		{
			polygon = null;
			// A null output pointer makes the native call return only the point count. A missing
			// native object also counts as 0, so polygon stays null and false is returned.
			int count = pFO == null ? 0 : Module1.PlateFeat_getPolygon(pFO, deviation, 0, null);
			if (count == 0)
				return false;
			polygon = new Polyline3d();
			for (int i = 0; i < count; i++)
			{
				Point3d pt = new Point3d();
				Module1.PlateFeat_getPolygon(pFO, deviation, i, (AstGeomPoint3d*)pt.Native);
				polygon.Append(pt, VertexInfo.kNone, false);
			}
			return true;
		}
	}
}
