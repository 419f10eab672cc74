/*
 * Tests Matrix building, combining, reading and transforming by the points it moves, with Moves
 * comparing within 1e-5 through Point3D.Near rather than exactly. Helpers build a translation and
 * a matrix with rows 1 to 16, and apply a matrix to a point through TransformPoint3d.
 */
using System;
using Graphene.Internal;
using Xunit;
using static Graphene.Tests.Make;

namespace Graphene.Tests
{
    public class MatrixTests
    {
        static Matrix Translate (float x, float y, float z) => new Matrix ().InitTranslate (P3 (x, y, z));

        /// <summary>
        /// Row r holds 4r+1 to 4r+4, so GetValue(row, column) can be checked by eye: (1,2) is 7.
        /// </summary>
        static Matrix Rows () => new Matrix ().InitFromVec4 (V4 (1, 2, 3, 4), V4 (5, 6, 7, 8), V4 (9, 10, 11, 12), V4 (13, 14, 15, 16));

        static Point3D Apply (Matrix m, Point3D p)
        {
            m.TransformPoint3d (p, out var res);
            return res;
        }

        static void Moves (Matrix m, Point3D from, Point3D to) => Assert.True (Apply (m, from).Near (to, 1e-5f));

        [Fact]
        public void Building ()
        {
            Assert.True (new Matrix ().InitIdentity ().IsIdentity ());
            Moves (Translate (1, 2, 3), P3 (1, 1, 1), P3 (2, 3, 4));
            Moves (new Matrix ().InitScale (2, 3, 4), P3 (1, 1, 1), P3 (2, 3, 4));
            // Rotation angles are in degrees: 90 about z takes the x axis to the y axis.
            Moves (new Matrix ().InitRotate (90, V3 (0, 0, 1)), P3 (1, 0, 0), P3 (0, 1, 0));
            // Skew angles are in radians: tan(π/4) = 1 adds y to x, so (0,1,0) goes to (1,1,0).
            Moves (new Matrix ().InitSkew ((float) Math.PI / 4, 0), P3 (0, 1, 0), P3 (1, 1, 0));
            // From2d with xx 2, yy 3, x0 5, y0 6 maps (1,1) to (2+5, 3+6) = (7,9).
            Moves (new Matrix ().InitFrom2d (2, 0, 0, 3, 5, 6), P3 (1, 1, 0), P3 (7, 9, 0));
            Assert.Equal (7f, Rows ().GetValue (1, 2));
            Assert.Equal (-1f, new Matrix ().InitPerspective (90, 1, 1, 100).GetValue (2, 3));
            // A 90 degree field of view at aspect 1 and near plane 1 gives the frustum with sides
            // at ±1.
            Assert.True (new Matrix ().InitFrustum (-1, 1, -1, 1, 1, 100).Near (new Matrix ().InitPerspective (90, 1, 1, 100), 1e-5f));
            var ortho = new Matrix ().InitOrtho (0, 4, 2, 0, 0, 10);
            // 0.5 is 2 / (right - left) for a width of 4.
            Assert.Equal ((0.5f, -1f, 1f), (ortho.GetValue (0, 0), ortho.GetValue (1, 1), ortho.GetValue (3, 1)));
            // A camera at z 5 looking at the origin puts the origin 5 units ahead, at z -5.
            Moves (new Matrix ().InitLookAt (V3 (0, 0, 5), V3 (0, 0, 0), V3 (0, 1, 0)), P3 (0, 0, 0), P3 (0, 0, -5));
        }

        [Fact]
        public void Combining ()
        {
            var t = Translate (1, 2, 3);
            var s = new Matrix ().InitScale (2, 3, 4);
            // The product applies t first, then s: (0,0,0) moves to (1,2,3) and is scaled to
            // (2,6,12).
            t.Multiply (s, out var ts);
            Moves (ts, P3 (0, 0, 0), P3 (2, 6, 12));
            Assert.True (t.Inverse (out var inv));
            Moves (inv, P3 (1, 2, 3), P3 (0, 0, 0));
            // A zero scale is singular, so Inverse returns false.
            Assert.False (new Matrix ().InitScale (0, 1, 1).Inverse (out _));
            Rows ().Transpose (out var tr);
            Assert.Equal (7f, tr.GetValue (2, 1));
            // 2 · 3 · 4 = 24.
            Assert.Equal (24f, Math.Abs (s.Determinant ()));
            new Matrix ().InitIdentity ().Interpolate (t, 0.5, out var half);
            // Halfway between identity and t moves the origin to half of (1,2,3).
            Assert.True (Apply (half, P3 (0, 0, 0)).Near (P3 (0.5f, 1, 1.5f), 1e-2f));
            // Normalizing scales by the last element, 2, so the doubled diagonal becomes the
            // identity.
            new Matrix ().InitFromVec4 (V4 (2, 0, 0, 0), V4 (0, 2, 0, 0), V4 (0, 0, 2, 0), V4 (0, 0, 0, 2)).Normalize (out var n);
            Assert.True (n.IsIdentity ());
            new Matrix ().InitIdentity ().Perspective (10, out var p);
            Assert.Equal ((1f, 0.9f), (p.GetValue (2, 3), p.GetValue (3, 3)));

            // Translate on an existing matrix applies after it, so Decompose recovers translation
            // (1,2,3) and scale (2,3,4) apart, with the identity rotation quaternion (0,0,0,1) and
            // no shear or perspective.
            var m = new Matrix ().InitScale (2, 3, 4);
            m.Translate (P3 (1, 2, 3));
            Assert.True (m.Decompose (out var translate, out var scale, out var rotate, out var shear, out var perspective));
            Assert.Equal ((1f, 2f, 3f, 0f), Values (translate.Handle));
            Assert.Equal ((2f, 3f, 4f, 0f), Values (scale.Handle));
            Assert.Equal ((0f, 0f, 0f, 1f), Round (Values (rotate.Handle), 2));
            Assert.Equal ((0f, 0f, 0f, 0f), Values (shear.Handle));
            Assert.Equal ((0f, 0f, 0f, 1f), Values (perspective.Handle));
        }

        [Fact]
        public void Reading ()
        {
            var rows = Rows ();
            // Row 2 of Rows is 9, 10, 11, 12.
            rows.GetRow (2, out var row);
            Assert.Equal ((9f, 10f, 11f, 12f), Values (row.Handle));
            Assert.Equal (12f, rows.GetValue (2, 3));
            var t = Translate (1, 2, 3);
            Assert.Equal ((1f, 2f, 3f), (t.GetXTranslation (), t.GetYTranslation (), t.GetZTranslation ()));
            var s = new Matrix ().InitScale (2, 3, 4);
            Assert.Equal ((2f, 3f, 4f), (s.GetXScale (), s.GetYScale (), s.GetZScale ()));

            var flat = new Matrix ().InitFrom2d (2, 0, 0, 3, 5, 6);
            // The 2D form counts as 2D; a translation with z 3 does not, and To2d returns false
            // for it below.
            Assert.True (flat.Is2d ());
            Assert.False (t.Is2d ());
            Assert.False (t.IsIdentity ());
            Assert.False (t.IsSingular ());
            Assert.True (new Matrix ().InitScale (0, 1, 1).IsSingular ());
            // A half turn about y shows the back face; a pure translation does not.
            Assert.True (new Matrix ().InitRotate (180, V3 (0, 1, 0)).IsBackfaceVisible ());
            Assert.False (t.IsBackfaceVisible ());
            Assert.True (t.Equal (Translate (1, 2, 3)));
            Assert.False (t.Equal (s));
            Assert.True (t.EqualFast (Translate (1, 2, 3)));
            Assert.False (t.EqualFast (s));
            // 3.05 is within 0.1 of 3, 3.5 is not.
            Assert.True (t.Near (Translate (1, 2, 3.05f), 0.1f));
            Assert.False (t.Near (Translate (1, 2, 3.5f), 0.1f));

            Assert.True (flat.To2d (out var xx, out var yx, out var xy, out var yy, out var x0, out var y0));
            Assert.Equal ((2.0, 0.0, 0.0, 3.0, 5.0, 6.0), (xx, yx, xy, yy, x0, y0));
            Assert.False (t.To2d (out _, out _, out _, out _, out _, out _));
            // Print is only run; its output is not checked.
            t.Print ();
        }

        [Fact]
        public void Transforming ()
        {
            var t = Translate (1, 2, 3);
            var s = new Matrix ().InitScale (2, 3, 4);
            t.TransformPoint (P (1, 1), out var p);
            Assert.True (p.Equal (P (2, 3)));
            Moves (t, P3 (1, 1, 1), P3 (2, 3, 4));
            // The Vec3 is scaled to (2,3,4) and keeps a fourth value of 0, while the Vec4 below
            // with w 1 picks up the translation.
            s.TransformVec3 (V3 (1, 1, 1), out var v3);
            Assert.Equal ((2f, 3f, 4f, 0f), Values (v3.Handle));
            t.TransformVec4 (V4 (1, 1, 1, 1), out var v4);
            Assert.Equal ((2f, 3f, 4f, 1f), Values (v4.Handle));
            // Translating the 2 by 2 rect gives a quad whose point 2 is the corner (2,2) moved to
            // (3,4); its bounds are the rect moved by (1,2).
            t.TransformRect (R (0, 0, 2, 2), out var quad);
            Assert.True (quad.GetPoint (2).Equal (P (3, 4)));
            t.TransformBounds (R (0, 0, 2, 2), out var bounds);
            Assert.Equal ((1f, 2f, 2f, 2f), Rect2D (bounds));
            t.TransformBox (new Box ().Init (P3 (0, 0, 0), P3 (1, 1, 1)), out var box);
            Assert.True (box.Equal (new Box ().Init (P3 (1, 2, 3), P3 (2, 3, 4))));
            t.TransformSphere (new Sphere ().Init (P3 (0, 0, 0), 1), out var sphere);
            Assert.True (sphere.Equal (new Sphere ().Init (P3 (1, 2, 3), 1)));

            var ray = new Ray ();
            // Origin stays zero and direction is (1,0,0); the translation moves the origin to
            // (1,2,3) and leaves the direction, whose x is rounded to 5 decimals.
            var data = new RayData ();
            data.Direction.Value.X = 1;
            System.Runtime.InteropServices.Marshal.StructureToPtr (data, ray.Handle.DangerousGetHandle (), false);
            t.TransformRay (ray, out var moved);
            var res = Read<RayData> (moved.Handle);
            Assert.Equal ((1f, 2f, 3f), (res.Origin.Value.X, res.Origin.Value.Y, res.Origin.Value.Z));
            Assert.Equal ((1f, 0f, 0f), (MathF.Round (res.Direction.Value.X, 5), res.Direction.Value.Y, res.Direction.Value.Z));

            // A z scale of 1 keeps projections flat: (1,1) goes to (2,3), and point 3 of the
            // projected unit rect is that same image (2,3).
            var flat = new Matrix ().InitScale (2, 3, 1);
            flat.ProjectPoint (P (1, 1), out var pp);
            Assert.True (pp.Equal (P (2, 3)));
            flat.ProjectRect (R (0, 0, 1, 1), out var pq);
            Assert.True (pq.GetPoint (3).Equal (P (2, 3)));
            // The rect at (1,1) with size (1,1) is scaled to origin (2,3) and size (2,3).
            flat.ProjectRectBounds (R (1, 1, 1, 1), out var pb);
            Assert.Equal ((2f, 3f, 2f, 3f), Rect2D (pb));
            // With an identity projection, UnprojectPoint3d undoes s: (2,6,12) divided by (2,3,4)
            // is (1,2,3).
            s.UnprojectPoint3d (new Matrix ().InitIdentity (), P3 (2, 6, 12), out var up);
            Assert.True (up.Near (P3 (1, 2, 3), 1e-5f));
            // Untransforming within the 10 by 10 bounds divides by the scale: (2,3,2,3) becomes
            // (1,1,1,1) and the point (2,3) becomes (1,1).
            flat.UntransformBounds (R (2, 3, 2, 3), R (0, 0, 10, 10), out var ub);
            Assert.Equal ((1f, 1f, 1f, 1f), Round (Rect2D (ub), 5));
            Assert.True (flat.UntransformPoint (P (2, 3), R (0, 0, 10, 10), out var upt));
            Assert.True (upt.Equal (P (1, 1)));
        }

        [Fact]
        public void ChangingInPlace ()
        {
            Matrix Identity () => new Matrix ().InitIdentity ();
            var m = Identity ();
            // In-place calls apply after what the matrix already does: (0,1,1) is moved to (1,1,1)
            // and then scaled to (2,3,4).
            m.Translate (P3 (1, 0, 0));
            m.Scale (2, 3, 4);
            Moves (m, P3 (0, 1, 1), P3 (2, 3, 4));

            m = Identity ();
            m.Rotate (90, V3 (0, 0, 1));
            Moves (m, P3 (1, 0, 0), P3 (0, 1, 0));
            m = Identity ();
            m.RotateZ (90);
            Moves (m, P3 (1, 0, 0), P3 (0, 1, 0));
            m = Identity ();
            // 90 degrees about x takes y to z; about y, below, it takes z to x.
            m.RotateX (90);
            Moves (m, P3 (0, 1, 0), P3 (0, 0, 1));
            m = Identity ();
            m.RotateY (90);
            Moves (m, P3 (0, 0, 1), P3 (1, 0, 0));

            // Euler (0,0,90) is a quarter turn about z, so both it and its quaternion act like
            // RotateZ(90).
            var euler = new Euler ().Init (0, 0, 90);
            m = Identity ();
            m.RotateEuler (euler);
            Moves (m, P3 (1, 0, 0), P3 (0, 1, 0));
            euler.ToQuaternion (out var q);
            m = Identity ();
            m.RotateQuaternion (q);
            Moves (m, P3 (1, 0, 0), P3 (0, 1, 0));

            m = Identity ();
            // Each skew by 1 adds the second named axis to the first: Xy moves (0,1,0) to (1,1,0),
            // Xz moves (0,0,1) to (1,0,1), Yz moves (0,0,1) to (0,1,1).
            m.SkewXy (1);
            Moves (m, P3 (0, 1, 0), P3 (1, 1, 0));
            m = Identity ();
            m.SkewXz (1);
            Moves (m, P3 (0, 0, 1), P3 (1, 0, 1));
            m = Identity ();
            m.SkewYz (1);
            Moves (m, P3 (0, 0, 1), P3 (0, 1, 1));
        }
    }
}
