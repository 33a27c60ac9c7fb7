/*
 * Checks ModelerBody.ClosestVertexTo on a box given by its eight corners, with and without a
 * distance limit.
 */
using Autodesk.RenreDex.Geometry;
using Autodesk.RenreDex.Modeler;
using Xunit;

namespace Geometry.Tests
{
    public class ModelerTests
    {
        [Fact]
        public unsafe void ClosestVertexOfAHostBody()
        {
            // A 100 x 50 x 10 box, as the host's modeler hands it over.
            using (var body = new ModelerBody(AstModelerKernel.Create(0, 0, 0, 100, 0, 0, 100, 50, 0, 0, 50, 0,
                                                                      0, 0, 10, 100, 0, 10, 100, 50, 10, 0, 50, 10)))
            {
                // The nearest corner lies sqrt(10²+5²+2²) ≈ 11.4 away.
                Assert.True(body.ClosestVertexTo(new Point3d(90, 45, 12)) == new Point3d(100, 50, 10));
                // The origin is exactly sqrt(3²+4²) = 5 away, so a vertex right at the limit still
                // counts.
                Assert.True(body.ClosestVertexTo(new Point3d(-3, 4, 0), 5.0) == new Point3d(0, 0, 0));
                // The centre is sqrt(50²+25²+5²) ≈ 56.1 from every corner, beyond 20, so no vertex
                // is returned.
                Assert.Null(body.ClosestVertexTo(new Point3d(50, 25, 5), 20.0));
            }
        }
    }
}
