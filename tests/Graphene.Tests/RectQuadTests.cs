/*
 * Checks quads built from four points or from a rect for containment, bounding rect and corner
 * order, plus the rects returned by Functions.
 */
using Xunit;
using static Graphene.Tests.Make;

namespace Graphene.Tests
{
    public class RectQuadTests
    {
        [Fact]
        public void QuadFromPointsContainsBoundsAndPoints ()
        {
            // The corners span 0 to 4 in x and 0 to 2 in y, so (5, 1) is outside and the bounds
            // are (0, 0, 4, 2).
            var q = new Quad ().Init (P (0, 0), P (4, 0), P (4, 2), P (0, 2));
            Assert.True (q.Contains (P (1, 1)));
            Assert.False (q.Contains (P (5, 1)));
            q.Bounds (out var bounds);
            Assert.Equal ((0f, 0f, 4f, 2f), Rect2D (bounds));
            Assert.True (q.GetPoint (2).Equal (P (4, 2)));
        }

        [Fact]
        public void QuadFromRect ()
        {
            new Quad ().Init (P (1, 2), P (4, 2), P (4, 7), P (1, 7)).Bounds (out var rect);
            var q = new Quad ().InitFromRect (rect);
            // Corner 0 is the rect's origin and corner 2 is the opposite corner.
            Assert.True (q.GetPoint (0).Equal (P (1, 2)));
            Assert.True (q.GetPoint (2).Equal (P (4, 7)));
            Assert.True (q.Contains (P (2, 3)));
            Assert.False (q.Contains (P (0, 3)));
        }

        [Fact]
        public void RectAllocAndZero ()
        {
            var zero = Functions.RectZero ();
            Assert.Equal ((0f, 0f, 0f, 0f), Rect2D (zero));
            var r = Functions.RectAlloc ();
            Assert.False (r.Handle.IsInvalid);
            new Quad ().InitFromRect (r).Bounds (out var bounds);
            // The allocated rect's contents are not set here, so it is compared with its own round
            // trip through a quad.
            Assert.Equal (Rect2D (r), Rect2D (bounds));
        }
    }
}
