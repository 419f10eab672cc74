/*
 * Wraps native pointers in record objects with and without ownership, and round-trips an array of
 * rects through an owned handle and an unowned view of it.
 */
using System;
using System.Runtime.InteropServices;
using Graphene.Internal;
using Xunit;
using static Graphene.Tests.Make;

namespace Graphene.Tests
{
    public class NativePointerTests
    {
        /// <summary>
        /// Calls the static Create that the InstanceFactory constraint requires of T, then casts
        /// the result.
        /// </summary>
        static T Wrap<T> (IntPtr handle, bool ownsHandle) where T : GObject.InstanceFactory => (T) T.Create (handle, ownsHandle);

        [Fact]
        public void WrapsPointersAndCarriesArrays ()
        {
            var original = P (1, 2);
            var borrowed = Wrap<Point> (original.Handle.DangerousGetHandle (), false);
            // Without ownership the wrapper holds its own copy, so changing and disposing the
            // original leaves it at (1, 2).
            Assert.NotEqual (original.Handle.DangerousGetHandle (), borrowed.Handle.DangerousGetHandle ());
            original.X = 9;
            original.Dispose ();
            Assert.Equal ((1f, 2f), (borrowed.X, borrowed.Y));

            var ptr = GLib.Functions.Malloc ((UIntPtr) Marshal.SizeOf<PointData> ());
            Marshal.StructureToPtr (new PointData { X = 3, Y = 4 }, ptr, false);
            var owned = Wrap<Point> (ptr, true);
            // With ownership the wrapper keeps the given pointer itself.
            Assert.Equal (ptr, owned.Handle.DangerousGetHandle ());
            Assert.Equal ((3f, 4f), (owned.X, owned.Y));
            owned.Dispose ();
            GC.Collect ();
            GC.WaitForPendingFinalizers ();

            using var array = RectArrayOwnedHandle.Create (new[] { R (0, 0, 1, 1), R (2, 3, 4, 5) });
            // The unowned view reads two rects from the owned array's memory, which the using
            // declaration keeps alive until the method ends.
            var rects = new RectArrayUnownedHandle (array.DangerousGetHandle (), 2).ToArray (2);
            Assert.Equal ((2f, 3f, 4f, 5f), Rect2D (rects[1]));
        }
    }
}
