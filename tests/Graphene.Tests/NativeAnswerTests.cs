/*
 * Checks how the record wrappers behave natively: Equal must report false for differing values of
 * each kind, freeing and then disposing a record must release it once, and each data struct must
 * marshal at a fixed byte size.
 */
using System;
using System.Runtime.InteropServices;
using Graphene.Internal;
using Xunit;
using static Graphene.Tests.Make;

namespace Graphene.Tests
{
    public class NativeAnswerTests
    {
        [Fact]
        public void EqualAnswersFalseForEveryKind ()
        {
            // Each comparison runs 100 times, so a true that appears on only some calls still
            // fails the test.
            for (int i = 0; i < 100; i++) {
                Assert.False (P (1, 2).Equal (P (1, 3)));
                Assert.False (P3 (1, 2, 3).Equal (P3 (1, 2, 4)));
                Assert.False (S (1, 2).Equal (S (2, 2)));
                Assert.False (new Sphere ().Init (P3 (0, 0, 0), 1).Equal (new Sphere ().Init (P3 (0, 0, 0), 2)));
                Assert.False (Box.One ().Equal (Box.Zero ()));
                Assert.False (new Plane ().Init (V3 (0, 0, 1), 1).Equal (new Plane ().Init (V3 (0, 1, 0), 1)));
                // The two frusta differ only in field of view, 60 against 90.
                Assert.False (new Frustum ().InitFromMatrix (new Matrix ().InitPerspective (60, 1, 1, 10))
                    .Equal (new Frustum ().InitFromMatrix (new Matrix ().InitPerspective (90, 1, 1, 10))));
                Assert.False (new Matrix ().InitIdentity ().Equal (new Matrix ().InitScale (2, 1, 1)));
                Assert.False (new Euler ().Init (1, 2, 3).Equal (new Euler ().Init (1, 2, 4)));
            }
        }

        [Fact]
        public void FreeThenDisposeFreesOnce ()
        {
            // Mixes records made by Alloc with records made by constructors, all held as
            // IDisposable.
            var records = new IDisposable[] {
                Box.Alloc (), Euler.Alloc (), Frustum.Alloc (), Matrix.Alloc (), Plane.Alloc (),
                Point.Alloc (), Point3D.Alloc (), Quad.Alloc (), Size.Alloc (), Sphere.Alloc (),
                new Box (), new Matrix (), new Point (), new Size (), new Sphere (),
            };
            // dynamic is needed because Free and Handle are not members of IDisposable, so each
            // call binds at run time to the record's own type.
            foreach (dynamic r in records) {
                r.Free ();
                Assert.True (r.Handle.IsClosed);
                // Dispose after Free must not release the native memory a second time.
                r.Dispose ();
            }
            // Forcing a collection and waiting for finalizers makes any finalizer of these records
            // run inside this test.
            GC.Collect ();
            GC.WaitForPendingFinalizers ();
        }

        [Fact]
        public void DataHasLibgraphenesSize ()
        {
            // These byte counts are what the marshalled structs must occupy, since a mismatch
            // would shift the fields read from native memory.
            Assert.Equal (8, Marshal.SizeOf<PointData> ());
            Assert.Equal (8, Marshal.SizeOf<SizeData> ());
            Assert.Equal (12, Marshal.SizeOf<Point3DData> ());
            foreach (var size in new[] { Marshal.SizeOf<RectData> (), Marshal.SizeOf<QuaternionData> (), Marshal.SizeOf<Vec2Data> (),
                Marshal.SizeOf<Vec3Data> (), Marshal.SizeOf<Vec4Data> (), Marshal.SizeOf<Simd4FData> () })
                Assert.Equal (16, size);
            foreach (var size in new[] { Marshal.SizeOf<QuadData> (), Marshal.SizeOf<BoxData> (), Marshal.SizeOf<SphereData> (),
                Marshal.SizeOf<PlaneData> (), Marshal.SizeOf<EulerData> (), Marshal.SizeOf<RayData> () })
                Assert.Equal (32, size);
            Assert.Equal (64, Marshal.SizeOf<MatrixData> ());
            Assert.Equal (64, Marshal.SizeOf<Simd4X4FData> ());
            Assert.Equal (192, Marshal.SizeOf<FrustumData> ());
        }
    }
}
