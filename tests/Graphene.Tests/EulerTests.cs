/*
 * Checks how Euler angles are built, read and converted, comparing them as degrees to three
 * decimal places through Angles, since results that pass through matrices and quaternions are not
 * exact.
 */
using System;
using Xunit;
using static Graphene.Tests.Make;

namespace Graphene.Tests
{
    public class EulerTests
    {
        static void Angles (Euler e, float x, float y, float z)
        {
            Assert.Equal (x, e.GetX (), 3);
            Assert.Equal (y, e.GetY (), 3);
            Assert.Equal (z, e.GetZ (), 3);
        }

        [Fact]
        public void InitReadAndOrder ()
        {
            // Init takes degrees and the default order Sxyz; GetAlpha, GetBeta and GetGamma give
            // the same angles in radians.
            var e = new Euler ().Init (10, 20, 30);
            Angles (e, 10, 20, 30);
            Assert.Equal (EulerOrder.Sxyz, e.GetOrder ());
            var rad = (float) Math.PI / 180;
            Assert.Equal ((10 * rad, 20 * rad, 30 * rad), (e.GetAlpha (), e.GetBeta (), e.GetGamma ()));

            var zyx = new Euler ().InitWithOrder (10, 20, 30, EulerOrder.Szyx);
            Assert.Equal (EulerOrder.Szyx, zyx.GetOrder ());
            // With order Szyx the alpha angle is the z angle, 30 degrees, so the two Eulers are
            // not Equal.
            Assert.Equal (30 * rad, zyx.GetAlpha ());
            Assert.False (zyx.Equal (e));

            Angles (new Euler ().InitFromRadians ((float) Math.PI / 2, 0, 0, EulerOrder.Default), 90, 0, 0);
            Assert.True (new Euler ().InitFromVec3 (V3 (10, 20, 30), EulerOrder.Default).Equal (e));
            Assert.True (new Euler ().InitFromEuler (e).Equal (e));
            // A null source gives all-zero angles, as do a null matrix or quaternion below.
            Angles (new Euler ().InitFromEuler (null), 0, 0, 0);
            e.ToVec3 (out var v);
            Assert.True (new Point3D ().InitFromVec3 (v).Near (P3 (10, 20, 30), 1e-4f));
        }

        [Fact]
        public void ConversionsAndReorder ()
        {
            var e = new Euler ().Init (10, 20, 30);
            e.ToMatrix (out var m);
            Angles (new Euler ().InitFromMatrix (m, EulerOrder.Default), 10, 20, 30);
            Angles (new Euler ().InitFromMatrix (null, EulerOrder.Default), 0, 0, 0);
            e.ToQuaternion (out var q);
            Angles (new Euler ().InitFromQuaternion (q, EulerOrder.Default), 10, 20, 30);
            Angles (new Euler ().InitFromQuaternion (null, EulerOrder.Default), 0, 0, 0);

            e.Reorder (EulerOrder.Szyx, out var r);
            Assert.Equal (EulerOrder.Szyx, r.GetOrder ());
            // Reordering keeps the rotation but changes the angles; the expected values are as the
            // library computes them.
            Angles (r, 28.4518f, 22.2422f, -1.11606f);
        }
    }
}
