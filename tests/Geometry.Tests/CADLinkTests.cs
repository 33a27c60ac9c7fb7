/*
 * Tests the extents and object-id wrappers by writing straight into their native memory. Box fills
 * the six doubles behind an extents, minimum corner first and then maximum corner, and the tests
 * check the union made by AddExt and equality by value.
 */
using System;
using Autodesk.RenreDex.CADLink.Database;
using Xunit;

namespace Geometry.Tests
{
    public class CADLinkTests
    {
        private static unsafe DbExtents Box(double x0, double y0, double z0, double x1, double y1, double z1)
        {
            DbExtents ext = new DbExtents();
            // Native is read as six consecutive doubles in x, y, z order, minimum corner first.
            double* e = (double*)ext.Native;
            e[0] = x0; e[1] = y0; e[2] = z0; e[3] = x1; e[4] = y1; e[5] = z1;
            return ext;
        }

        [Fact]
        public void AddExtGrowsTheBox()
        {
            DbExtents ext = Box(0, 0, 0, 1, 1, 1);
            ext.AddExt(Box(2, -1, 0, 3, 0, 5));
            // The union keeps the smaller minimum and the larger maximum on each axis: x 0..3, y
            // -1..1, z 0..5.
            Assert.True(ext.op_Equality(Box(0, -1, 0, 3, 1, 5)));
            Assert.False(ext.op_Equality(Box(0, 0, 0, 1, 1, 1)));
        }

        [Fact]
        public unsafe void ObjectIdsCompareByValue()
        {
            ObjectId empty = new ObjectId(), id = new ObjectId(), copy = new ObjectId();
            *(long*)id.Native = 42;
            // copy is pointed at id's native storage, so AsOldId below returns the stored 42 as an
            // IntPtr.
            copy.Native = id.Native;
            Assert.True(empty.IsNull());
            Assert.False(id.IsNull());
            Assert.True(copy == id);
            Assert.False(empty == id);
            Assert.Equal(new IntPtr(42), copy.AsOldId());
        }
    }
}
