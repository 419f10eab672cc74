/*
 * Builds planes and frusta from each supported source and checks their geometry, comparing planes
 * either with Equal or by their normal and constant rounded to five places.
 */
using Xunit;
using static Graphene.Tests.Make;

namespace Graphene.Tests
{
    public class PlaneFrustumTests
    {
        static (float, float, float, float) NormalAndConstant (Plane p)
        {
            p.GetNormal (out var n);
            var (x, y, z, _) = Values (n.Handle);
            // Rounding to five places lets planes reached by different arithmetic compare equal
            // despite float error.
            return Round ((x, y, z, p.GetConstant ()), 5);
        }

        [Fact]
        public void PlanesFromEachSource ()
        {
            var p = new Plane ().Init (V3 (0, 0, 1), -2);
            Assert.Equal ((0f, 0f, 1f, -2f), NormalAndConstant (p));
            // Normal (0, 0, 1) and constant -2 give 5 - 2 = 3 for a point at z 5.
            Assert.Equal (3f, p.Distance (P3 (4, 4, 5)));
            Assert.True (new Plane ().InitFromPoint (V3 (0, 0, 1), P3 (3, 3, 2)).Equal (p));
            // Three points in the plane z = 2 yield the same normal and constant once rounded.
            Assert.Equal (NormalAndConstant (p), NormalAndConstant (new Plane ().InitFromPoints (P3 (0, 0, 2), P3 (1, 0, 2), P3 (0, 1, 2))));
            Assert.True (new Plane ().InitFromVec4 (V4 (0, 0, 1, -2)).Equal (p));
            Assert.True (new Plane ().InitFromPlane (p).Equal (p));
            Assert.False (new Plane ().Init (V3 (0, 0, 1), 2).Equal (p));
        }

        [Fact]
        public void PlaneNormalizeNegateTransform ()
        {
            // Normalizing divides the normal (0, 0, 2) and the constant -4 by the normal's length,
            // 2.
            new Plane ().Init (V3 (0, 0, 2), -4).Normalize (out var n);
            Assert.Equal ((0f, 0f, 1f, -2f), NormalAndConstant (n));
            n.Negate (out var neg);
            Assert.Equal ((0f, 0f, -1f, 2f), NormalAndConstant (neg));
            // Translating the plane z = 2 by 3 along z moves it to z = 5, so the constant becomes
            // -5. No second matrix is passed.
            n.Transform (new Matrix ().InitTranslate (P3 (0, 0, 3)), null, out var moved);
            var (_, _, z, constant) = NormalAndConstant (moved);
            Assert.Equal (1f, z, 5);
            Assert.Equal (-5f, constant, 5);
        }

        static Frustum Cube ()
        {
            // Each side has constant 1, so the six planes bound -1 to 1 on every axis, as the
            // point checks below show.
            Plane Side (float x, float y, float z) => new Plane ().Init (V3 (x, y, z), 1);
            return new Frustum ().Init (Side (1, 0, 0), Side (-1, 0, 0), Side (0, -1, 0), Side (0, 1, 0), Side (0, 0, -1), Side (0, 0, 1));
        }

        [Fact]
        public void FrustumFromPlanes ()
        {
            var f = Cube ();
            Assert.True (f.ContainsPoint (P3 (0.5f, -0.5f, 0)));
            Assert.False (f.ContainsPoint (P3 (2, 0, 0)));
            Assert.True (f.IntersectsBox (new Box ().Init (P3 (0.5f, 0.5f, 0.5f), P3 (3, 3, 3))));
            Assert.False (f.IntersectsBox (new Box ().Init (P3 (2, 2, 2), P3 (3, 3, 3))));
            // A sphere of radius 1 at x 1.5 reaches in to 0.5, while one at x 3 stops at 2,
            // outside the cube.
            Assert.True (f.IntersectsSphere (new Sphere ().Init (P3 (1.5f, 0, 0), 1)));
            Assert.False (f.IntersectsSphere (new Sphere ().Init (P3 (3, 0, 0), 1)));
            Assert.True (new Frustum ().InitFromFrustum (f).Equal (f));
        }

        [Fact]
        public void FrustumFromProjectionMatrix ()
        {
            var f = new Frustum ().InitFromMatrix (new Matrix ().InitPerspective (90, 1, 1, 100));
            Assert.True (f.ContainsPoint (P3 (0, 0, -10)));
            Assert.False (f.ContainsPoint (P3 (0, 0, 10)));
            // At 90 degrees and depth 10 the view spans x from -10 to 10, so x 20 lies outside,
            // and z 10 lies behind the camera.
            Assert.False (f.ContainsPoint (P3 (20, 0, -10)));
            Assert.False (f.Equal (Cube ()));
        }
    }
}
