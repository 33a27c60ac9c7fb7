/*
 * Copies managed point arrays into a native point block by handing each element's Native pointer,
 * in array order, to an XG setter.
 */
namespace Autodesk.RenreDex.Geometry
{
    public sealed partial class GeInteropServices
    {
        /// <summary>
        /// The count &gt; 0 guard keeps the do-while from reading points[0] on an empty array. A
        /// null array throws at points.Length before any native call.
        /// </summary>
        public static unsafe void Point2dArray(Point2d[] points, void* astPoints)
        {
            int i = 0;
            int count = points.Length;
            if (count > 0)
            {
                do
                {
                    unsafe
                    {
                        AstGeomPoint2d* native = points[i].Native;
                        XG.Point2dArray_setAt((OpaqueLongBlock32B*)astPoints, *((int*)astPoints), native);
                    }
                    i++;
                }
                while (i < count);
            }
        }

        /// <summary>
        /// Same loop as Point2dArray, applied to Point3d elements and the 3D block type.
        /// </summary>
        public static unsafe void Point3dArray(Point3d[] points, void* astPoints)
        {
            int i = 0;
            int count = points.Length;
            if (count > 0)
            {
                do
                {
                    unsafe
                    {
                        AstGeomPoint3d* native = points[i].Native;
                        XG.Point3dArray_setAt((OpaqueLongBlock32C*)astPoints, *((int*)astPoints), native);
                    }
                    i++;
                }
                while (i < count);
            }
        }
    }
}
