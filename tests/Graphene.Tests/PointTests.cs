/*
 * Checks 2D points, 3D points, sizes and the constant values from Functions against results worked
 * out by hand, including field setters, conversions to vectors and back, and the zero
 * constructors.
 */
using Xunit;
using static Graphene.Tests.Make;

namespace Graphene.Tests
{
    public class PointTests
    {
        [Fact]
        public void Points2D ()
        {
            var a = P (1, 2);
            var b = P (4, 6);
            Assert.Equal ((1f, 2f), (a.X, a.Y));
            a.Y = 3;
            Assert.Equal ((1f, 3f), (a.X, a.Y));
            // Restores Y so the later assertions work from (1, 2).
            a.Y = 2;

            // From (1, 2) to (4, 6) the offsets are 3 and 4, giving distance 5.
            Assert.Equal (5f, a.Distance (b, out var dx, out var dy));
            Assert.Equal ((3f, 4f), (dx, dy));
            a.Interpolate (b, 0.5, out var mid);
            Assert.Equal ((2.5f, 4f), (mid.X, mid.Y));
            // An offset of 0.05 is within the 0.1 tolerance, but 0.5 is not.
            Assert.True (a.Near (P (1.05f, 2), 0.1f));
            Assert.False (a.Near (P (1.5f, 2), 0.1f));
            Assert.True (a.Equal (new Point ().InitFromPoint (a)));

            b.ToVec2 (out var v);
            // The vector's values come back as four floats, with the last two zero.
            Assert.Equal ((4f, 6f, 0f, 0f), Values (v.Handle));
            Assert.True (new Point ().InitFromVec2 (v).Equal (b));

            var zero = Point.Zero ();
            Assert.Equal ((0f, 0f), (zero.X, zero.Y));
        }

        [Fact]
        public void Points3D ()
        {
            var x = P3 (1, 0, 0);
            var y = P3 (0, 1, 0);
            Assert.Equal ((1f, 0f, 0f), Xyz (x));
            y.Z = 5;
            Assert.Equal ((0f, 1f, 5f), Xyz (y));
            // Restores Z so the cross product uses the plain y axis.
            y.Z = 0;

            x.Cross (y, out var z);
            Assert.Equal ((0f, 0f, 1f), Xyz (z));
            // The dot product is 4 + 10 + 18 = 32.
            Assert.Equal (32f, P3 (1, 2, 3).Dot (P3 (4, 5, 6)));
            Assert.Equal (5f, P3 (3, 4, 0).Length ());
            P3 (3, 4, 0).Normalize (out var n);
            // Normalizing (3, 4, 0) divides by length 5, giving (0.6, 0.8, 0) within 1e-6.
            Assert.True (n.Near (P3 (0.6f, 0.8f, 0), 1e-6f));

            // From (1, 0, 0) to (4, 4, 0) the delta is (3, 4, 0) and the distance is 5.
            Assert.Equal (5f, x.Distance (P3 (4, 4, 0), out var delta));
            Assert.Equal ((3f, 4f, 0f, 0f), Values (delta.Handle));
            x.Interpolate (P3 (3, 2, 4), 0.5, out var mid);
            Assert.Equal ((2f, 1f, 2f), Xyz (mid));
            P3 (1, 2, 3).Scale (2, out var scaled);
            Assert.Equal ((2f, 4f, 6f), Xyz (scaled));
            // In a 100 by 100 viewport with depth 0 to 100, x 75 maps to 75 / 100 * 2 - 1 = 0.5, y
            // 25 maps to -0.5 and depth 50 maps to 0.
            P3 (75, 25, 50).NormalizeViewport (R (0, 0, 100, 100), 0, 100, out var ndc);
            Assert.Equal ((0.5f, -0.5f, 0f), Xyz (ndc));

            var p = P3 (7, 8, 9);
            p.ToVec3 (out var v);
            Assert.Equal ((7f, 8f, 9f, 0f), Values (v.Handle));
            Assert.True (new Point3D ().InitFromVec3 (v).Equal (p));
            Assert.True (new Point3D ().InitFromPoint (p).Equal (p));
            Assert.Equal ((0f, 0f, 0f), Xyz (Point3D.Zero ()));
        }

        [Fact]
        public void Sizes ()
        {
            var s = S (4, 3);
            Assert.Equal ((4f, 3f), (s.Width, s.Height));
            s.Width = 10;
            Assert.Equal ((10f, 3f), (s.Width, s.Height));

            // With width now 10, halving gives (5, 1.5) and the midpoint toward (20, 5) is (15,
            // 4).
            s.Scale (0.5f, out var half);
            Assert.Equal ((5f, 1.5f), (half.Width, half.Height));
            s.Interpolate (S (20, 5), 0.5, out var mid);
            Assert.Equal ((15f, 4f), (mid.Width, mid.Height));
            Assert.True (new Size ().InitFromSize (s).Equal (S (10, 3)));
            Assert.False (s.Equal (S (10, 4)));
            var zero = Size.Zero ();
            Assert.Equal ((0f, 0f), (zero.Width, zero.Height));
        }

        [Fact]
        public void ConstantsOfFunctions ()
        {
            var zero = Functions.PointZero ();
            Assert.Equal ((0f, 0f), (zero.X, zero.Y));
            Assert.Equal ((0f, 0f, 0f), Xyz (Functions.Point3dZero ()));
            Assert.Equal (0f, Functions.SizeZero ().Width);

            // Vec2 constants are checked by turning them into points and comparing with Equal.
            Assert.True (new Point ().InitFromVec2 (Functions.Vec2One ()).Equal (P (1, 1)));
            Assert.True (new Point ().InitFromVec2 (Functions.Vec2XAxis ()).Equal (P (1, 0)));
            Assert.True (new Point ().InitFromVec2 (Functions.Vec2YAxis ()).Equal (P (0, 1)));
            Assert.True (new Point ().InitFromVec2 (Functions.Vec2Zero ()).Equal (P (0, 0)));

            Assert.Equal ((1f, 1f, 1f), Xyz (new Point3D ().InitFromVec3 (Functions.Vec3One ())));
            Assert.Equal ((1f, 0f, 0f), Xyz (new Point3D ().InitFromVec3 (Functions.Vec3XAxis ())));
            Assert.Equal ((0f, 1f, 0f), Xyz (new Point3D ().InitFromVec3 (Functions.Vec3YAxis ())));
            Assert.Equal ((0f, 0f, 1f), Xyz (new Point3D ().InitFromVec3 (Functions.Vec3ZAxis ())));
            Assert.Equal ((0f, 0f, 0f), Xyz (new Point3D ().InitFromVec3 (Functions.Vec3Zero ())));

            // Vec4 constants have no point form, so their four values are read directly.
            Assert.Equal ((1f, 1f, 1f, 1f), Values (Functions.Vec4One ().Handle));
            Assert.Equal ((0f, 0f, 0f, 1f), Values (Functions.Vec4WAxis ().Handle));
            Assert.Equal ((1f, 0f, 0f, 0f), Values (Functions.Vec4XAxis ().Handle));
            Assert.Equal ((0f, 1f, 0f, 0f), Values (Functions.Vec4YAxis ().Handle));
            Assert.Equal ((0f, 0f, 1f, 0f), Values (Functions.Vec4ZAxis ().Handle));
            Assert.Equal ((0f, 0f, 0f, 0f), Values (Functions.Vec4Zero ().Handle));
        }
    }
}
