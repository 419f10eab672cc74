/*
 * Sets up the binding module once and gives the tests short helpers. Points, sizes and Vec3 values
 * are built through library calls, while Vec4 and Rect values are written straight into native
 * memory with Marshal.StructureToPtr. Vectors and rects are read back with Marshal.PtrToStructure,
 * which relies on the Internal data structs matching the native layout.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Graphene.Internal;

namespace Graphene.Tests
{
    // Builds test values through the library's own calls, and reads raw vectors back.
    static class Make
    {
        /// <summary>
        /// ModuleInitializer runs this before any other code in the test assembly, so every test
        /// sees an initialized module.
        /// </summary>
        [ModuleInitializer]
        internal static void Start () => Module.Initialize ();

        public static Point P (float x, float y) => new Point ().Init (x, y);

        public static Point3D P3 (float x, float y, float z) => new Point3D ().Init (x, y, z);

        public static Size S (float width, float height) => new Size ().Init (width, height);

        public static Vec3 V3 (float x, float y, float z)
        {
            // Goes through a Point3D because Vec3 has no setters of its own.
            P3 (x, y, z).ToVec3 (out var v);
            return v;
        }

        public static Vec4 V4 (float x, float y, float z, float w)
        {
            var v = new Vec4 ();
            // false: the fresh memory holds no earlier structure to clean up first.
            Marshal.StructureToPtr (new Simd4FData { X = x, Y = y, Z = z, W = w }, v.Handle.DangerousGetHandle (), false);
            return v;
        }

        public static Rect R (float x, float y, float width, float height)
        {
            var r = new Rect ();
            var data = new RectData { Origin = new PointData { X = x, Y = y }, Size = new SizeData { Width = width, Height = height } };
            Marshal.StructureToPtr (data, r.Handle.DangerousGetHandle (), false);
            return r;
        }

        public static T Read<T> (SafeHandle handle) => Marshal.PtrToStructure<T> (handle.DangerousGetHandle ());

        /// <summary>
        /// Reads any vector handle as four floats; a Vec3 comes back with its fourth value, 0 in
        /// these tests.
        /// </summary>
        public static (float, float, float, float) Values (SafeHandle vector)
        {
            var d = Read<Simd4FData> (vector);
            return (d.X, d.Y, d.Z, d.W);
        }

        public static (float, float, float, float) Rect2D (Rect r)
        {
            var d = Read<RectData> (r.Handle);
            return (d.Origin.X, d.Origin.Y, d.Size.Width, d.Size.Height);
        }

        public static (float, float, float) Xyz (Point3D p) => (p.X, p.Y, p.Z);

        // libgraphene's SSE code normalizes and divides through approximate reciprocals whose last
        // bits differ from one processor to another: such answers are compared rounded.
        public static (float, float, float, float) Round ((float, float, float, float) v, int digits) =>
            (MathF.Round (v.Item1, digits), MathF.Round (v.Item2, digits), MathF.Round (v.Item3, digits), MathF.Round (v.Item4, digits));
    }
}
