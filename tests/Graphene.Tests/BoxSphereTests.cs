/*
 * Exercises Box and Sphere against values worked out by hand, reading boxes back as min and max
 * corners through MinMax and points through Xyz. Each value starts from a parameterless
 * constructor and an Init call, so the tests also rely on Init returning the initialized value.
 */
using Xunit;
using static Graphene.Tests.Make;

namespace Graphene.Tests
{
    public class BoxSphereTests
    {
        static ((float, float, float), (float, float, float)) MinMax (Box b)
        {
            b.GetMin (out var min);
            b.GetMax (out var max);
            return (Xyz (min), Xyz (max));
        }

        [Fact]
        public void BoxInitAndMeasures ()
        {
            // A box from (0,0,0) to (2,3,4): size (2,3,4) with a fourth value of 0, center
            // (1,1.5,2).
            var b = new Box ().Init (P3 (0, 0, 0), P3 (2, 3, 4));
            Assert.Equal ((2f, 3f, 4f), (b.GetWidth (), b.GetHeight (), b.GetDepth ()));
            b.GetSize (out var size);
            Assert.Equal ((2f, 3f, 4f, 0f), Values (size.Handle));
            b.GetCenter (out var center);
            Assert.Equal ((1f, 1.5f, 2f), Xyz (center));
            Assert.Equal (((0f, 0f, 0f), (2f, 3f, 4f)), MinMax (b));
            Assert.True (new Box ().InitFromBox (b).Equal (b));

            // A null maximum stands for the origin, so (-1,-2,-3) becomes the minimum and (0,0,0)
            // the maximum.
            Assert.Equal (((-1f, -2f, -3f), (0f, 0f, 0f)), MinMax (new Box ().Init (P3 (-1, -2, -3), null)));
            var expected = ((-1f, 0f, 0f), (1f, 5f, 3f));
            // Per-axis extremes of the three points: x from -1 to 1, y from 0 to 5, z from 0 to 3.
            Assert.Equal (expected, MinMax (new Box ().InitFromPoints (new[] { P3 (1, 5, 0), P3 (-1, 2, 3), P3 (0, 0, 1) })));
            Assert.Equal (expected, MinMax (new Box ().InitFromVectors (new[] { V3 (1, 5, 0), V3 (-1, 2, 3), V3 (0, 0, 1) })));
            Assert.Equal (expected, MinMax (new Box ().InitFromVec3 (V3 (-1, 0, 0), V3 (1, 5, 3))));
            // A null minimum stands for the origin.
            Assert.Equal (((0f, 0f, 0f), (1f, 5f, 3f)), MinMax (new Box ().InitFromVec3 (null, V3 (1, 5, 3))));

            b.GetBoundingSphere (out var sphere);
            sphere.GetCenter (out var sc);
            Assert.Equal ((1f, 1.5f, 2f), Xyz (sc));
            // The bounding sphere sits at the box center with half the diagonal as radius: sqrt(1
            // + 2.25 + 4) = sqrt(7.25) ≈ 2.6926, compared to 5 decimals.
            Assert.Equal (2.6925824f, sphere.GetRadius (), 5);
        }

        [Fact]
        public void BoxContainsExpandUnionIntersection ()
        {
            var b = new Box ().Init (P3 (0, 0, 0), P3 (2, 2, 2));
            Assert.True (b.ContainsPoint (P3 (1, 1, 1)));
            Assert.False (b.ContainsPoint (P3 (3, 1, 1)));
            Assert.True (b.ContainsBox (new Box ().Init (P3 (0.5f, 0.5f, 0.5f), P3 (1, 1, 1))));
            Assert.False (b.ContainsBox (new Box ().Init (P3 (1, 1, 1), P3 (3, 3, 3))));

            // Expanding to (5,-1,1) moves only the x maximum and the y minimum.
            b.Expand (P3 (5, -1, 1), out var e);
            Assert.Equal (((0f, -1f, 0f), (5f, 2f, 2f)), MinMax (e));
            // ExpandScalar grows every side by 1; ExpandVec3 below only stretches z down to -4.
            b.ExpandScalar (1, out var s);
            Assert.Equal (((-1f, -1f, -1f), (3f, 3f, 3f)), MinMax (s));
            b.ExpandVec3 (V3 (0, 0, -4), out var v);
            Assert.Equal (((0f, 0f, -4f), (2f, 2f, 2f)), MinMax (v));

            var other = new Box ().Init (P3 (1, 1, 1), P3 (3, 4, 5));
            b.Union (other, out var union);
            Assert.Equal (((0f, 0f, 0f), (3f, 4f, 5f)), MinMax (union));
            // The overlap on each axis is [1,2]; a disjoint box makes Intersection return false.
            Assert.True (b.Intersection (other, out var inter));
            Assert.Equal (((1f, 1f, 1f), (2f, 2f, 2f)), MinMax (inter));
            Assert.False (b.Intersection (new Box ().Init (P3 (5, 5, 5), P3 (6, 6, 6)), out _));
        }

        [Fact]
        public void BoxConstants ()
        {
            // The named constants as min and max corners; Infinite is checked through an infinite
            // width and Empty by not containing even the origin.
            Assert.Equal (((0f, 0f, 0f), (0f, 0f, 0f)), MinMax (Box.Zero ()));
            Assert.Equal (((0f, 0f, 0f), (1f, 1f, 1f)), MinMax (Box.One ()));
            Assert.Equal (((-1f, -1f, -1f), (0f, 0f, 0f)), MinMax (Box.MinusOne ()));
            Assert.Equal (((-1f, -1f, -1f), (1f, 1f, 1f)), MinMax (Box.OneMinusOne ()));
            Assert.Equal (float.PositiveInfinity, Box.Infinite ().GetWidth ());
            Assert.False (Box.Empty ().ContainsPoint (P3 (0, 0, 0)));

            // The free functions return the same constants as the static members.
            Assert.True (Functions.BoxZero ().Equal (Box.Zero ()));
            Assert.True (Functions.BoxOne ().Equal (Box.One ()));
            Assert.True (Functions.BoxMinusOne ().Equal (Box.MinusOne ()));
            Assert.True (Functions.BoxOneMinusOne ().Equal (Box.OneMinusOne ()));
            Assert.True (Functions.BoxInfinite ().Equal (Box.Infinite ()));
            Assert.True (Functions.BoxEmpty ().Equal (Box.Empty ()));
            Assert.False (Functions.BoxOne ().Equal (Box.Zero ()));
        }

        [Fact]
        public void Spheres ()
        {
            var s = new Sphere ().Init (P3 (1, 2, 3), 2);
            s.GetCenter (out var center);
            Assert.Equal ((1f, 2f, 3f), Xyz (center));
            Assert.Equal (2f, s.GetRadius ());
            // (1,2,4) lies 1 from the center, inside radius 2; (1,2,6) lies 3 away, outside.
            Assert.True (s.ContainsPoint (P3 (1, 2, 4)));
            Assert.False (s.ContainsPoint (P3 (1, 2, 6)));
            // Distance is measured from the surface: (1,2,7) is 4 from the center, minus radius 2.
            Assert.Equal (2f, s.Distance (P3 (1, 2, 7)));
            s.GetBoundingBox (out var box);
            // The bounding box spans center ± radius on each axis.
            Assert.Equal (((-1f, 0f, 1f), (3f, 4f, 5f)), MinMax (box));
            s.Translate (P3 (1, 1, 1), out var moved);
            moved.GetCenter (out var mc);
            Assert.Equal ((2f, 3f, 4f), Xyz (mc));
            Assert.False (s.IsEmpty ());
            Assert.True (new Sphere ().Init (null, 0).IsEmpty ());
        }

        [Fact]
        public void SpheresFromPointsAndVectors ()
        {
            // Without a center the result is (0,1,0), the middle of the points' bounding box, and
            // the radius reaches the farthest points (±1,0,0): sqrt(1 + 1) ≈ 1.4142. With the
            // origin as center the radius is 2, the distance to (0,2,0).
            var points = new[] { P3 (-1, 0, 0), P3 (1, 0, 0), P3 (0, 2, 0) };
            var vectors = new[] { V3 (-1, 0, 0), V3 (1, 0, 0), V3 (0, 2, 0) };
            var origin = P3 (0, 0, 0);
            foreach (var s in new[] { new Sphere ().InitFromPoints (points, null), new Sphere ().InitFromVectors (vectors, null) }) {
                s.GetCenter (out var c);
                Assert.Equal ((0f, 1f, 0f), Xyz (c));
                Assert.Equal (1.4142135f, s.GetRadius (), 5);
            }
            foreach (var s in new[] { new Sphere ().InitFromPoints (points, origin), new Sphere ().InitFromVectors (vectors, origin) }) {
                s.GetCenter (out var c);
                Assert.Equal ((0f, 0f, 0f), Xyz (c));
                Assert.Equal (2f, s.GetRadius ());
            }
        }
    }
}
