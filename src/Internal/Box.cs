/*
 * Binds the native box functions and wraps box pointers in SafeHandle types that decide who frees
 * them. Box holds the extern entry points, and BoxHandle holds the pointer logic the wrappers
 * share. BoxUnownedHandle borrows a pointer and never frees it, BoxOwnedHandle frees through the
 * GObject boxed-type free for the box GType, and BoxManagedHandle allocates a zeroed BoxData with
 * GLib and frees it with GLib. Calls that produce a box write into a handle the caller supplies,
 * so that handle must already point to box-sized memory.
 */
namespace Graphene.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    using static Graphene.Global;

    /// <summary>
    /// Every entry point names the library "Graphene", which ImportResolver maps to the platform's
    /// file name once its resolver is registered.
    /// </summary>
    public class Box
    {
        /// <summary>
        /// The marshaller builds the returned BoxOwnedHandle through its parameterless constructor
        /// and stores the pointer in it, so the box is freed when that handle is disposed or
        /// finalized.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_box_alloc")]
        [Version ("1.2")]
        public static extern BoxOwnedHandle Alloc();

        /// <summary>
        /// Returns the GType as a pointer-sized integer; the handle classes cast it to GObject.Type
        /// before the boxed copy and free calls.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_box_get_type")]
        public static extern UIntPtr GetGType ();

        /// <summary>
        /// This and the next five calls return unowned handles, so disposing the result never frees
        /// the box it points to.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_box_empty")]
        [Version ("1.2")]
        public static extern BoxUnownedHandle Empty();

        [DllImport ("Graphene", EntryPoint = "graphene_box_infinite")]
        [Version ("1.2")]
        public static extern BoxUnownedHandle Infinite();

        [DllImport ("Graphene", EntryPoint = "graphene_box_minus_one")]
        [Version ("1.2")]
        public static extern BoxUnownedHandle MinusOne();

        [DllImport ("Graphene", EntryPoint = "graphene_box_one")]
        [Version ("1.2")]
        public static extern BoxUnownedHandle One();

        [DllImport ("Graphene", EntryPoint = "graphene_box_one_minus_one")]
        [Version ("1.2")]
        public static extern BoxUnownedHandle OneMinusOne();

        [DllImport ("Graphene", EntryPoint = "graphene_box_zero")]
        [Version ("1.2")]
        public static extern BoxUnownedHandle Zero();

        /// <summary>
        /// The native result is a one-byte bool, so I1 marshalling is required; the default
        /// four-byte bool form would read bytes the call never set.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_box_contains_box")]
        [Version ("1.2")]
        [return: MarshalAs (UnmanagedType.I1)]
        public static extern bool ContainsBox (BoxHandle a, BoxHandle b);

        [DllImport ("Graphene", EntryPoint = "graphene_box_contains_point")]
        [Version ("1.2")]
        [return: MarshalAs (UnmanagedType.I1)]
        public static extern bool ContainsPoint (BoxHandle box, Point3DHandle point);

        /// <summary>
        /// Compares the two boxes through the native call, unlike BoxHandle.Equals, which only
        /// compares pointers.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_box_equal")]
        [Version ("1.2")]
        [return: MarshalAs (UnmanagedType.I1)]
        public static extern bool Equal (BoxHandle a, BoxHandle b);

        /// <summary>
        /// The expanded box goes to res rather than back into box, and res must point to writable
        /// box memory; the scalar and vector variants below follow the same pattern.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_box_expand")]
        [Version ("1.2")]
        public static extern void Expand (BoxHandle box, Point3DHandle point, BoxHandle res);

        [DllImport ("Graphene", EntryPoint = "graphene_box_expand_scalar")]
        [Version ("1.2")]
        public static extern void ExpandScalar (BoxHandle box, float scalar, BoxHandle res);

        [DllImport ("Graphene", EntryPoint = "graphene_box_expand_vec3")]
        [Version ("1.2")]
        public static extern void ExpandVec3 (BoxHandle box, Vec3Handle vec, BoxHandle res);

        [DllImport ("Graphene", EntryPoint = "graphene_box_free")]
        [Version ("1.2")]
        public static extern void Free (BoxHandle box);

        [DllImport ("Graphene", EntryPoint = "graphene_box_get_bounding_sphere")]
        [Version ("1.2")]
        public static extern void GetBoundingSphere (BoxHandle box, SphereHandle sphere);

        [DllImport ("Graphene", EntryPoint = "graphene_box_get_center")]
        [Version ("1.2")]
        public static extern void GetCenter (BoxHandle box, Point3DHandle center);

        [DllImport ("Graphene", EntryPoint = "graphene_box_get_depth")]
        [Version ("1.2")]
        public static extern float GetDepth (BoxHandle box);

        [DllImport ("Graphene", EntryPoint = "graphene_box_get_height")]
        [Version ("1.2")]
        public static extern float GetHeight (BoxHandle box);

        [DllImport ("Graphene", EntryPoint = "graphene_box_get_max")]
        [Version ("1.2")]
        public static extern void GetMax (BoxHandle box, Point3DHandle max);

        [DllImport ("Graphene", EntryPoint = "graphene_box_get_min")]
        [Version ("1.2")]
        public static extern void GetMin (BoxHandle box, Point3DHandle min);

        [DllImport ("Graphene", EntryPoint = "graphene_box_get_size")]
        [Version ("1.2")]
        public static extern void GetSize (BoxHandle box, Vec3Handle size);

        [DllImport ("Graphene", EntryPoint = "graphene_box_get_width")]
        [Version ("1.2")]
        public static extern float GetWidth (BoxHandle box);

        /// <summary>
        /// Ownership stays with the handle passed as box; the returned handle is unowned and frees
        /// nothing when disposed.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_box_init")]
        [Version ("1.2")]
        public static extern BoxUnownedHandle Init (BoxHandle box, Point3DHandle min, Point3DHandle max);

        [DllImport ("Graphene", EntryPoint = "graphene_box_init_from_box")]
        [Version ("1.2")]
        public static extern BoxUnownedHandle InitFromBox (BoxHandle box, BoxHandle src);

        /// <summary>
        /// nPoints must equal the number of points the array handle holds, since the native side
        /// reads that many.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_box_init_from_points")]
        [Version ("1.2")]
        public static extern BoxUnownedHandle InitFromPoints (BoxHandle box, uint nPoints, Point3DArrayHandle points);

        [DllImport ("Graphene", EntryPoint = "graphene_box_init_from_vec3")]
        [Version ("1.2")]
        public static extern BoxUnownedHandle InitFromVec3 (BoxHandle box, Vec3Handle min, Vec3Handle max);

        [DllImport ("Graphene", EntryPoint = "graphene_box_init_from_vectors")]
        [Version ("1.2")]
        public static extern BoxUnownedHandle InitFromVectors (BoxHandle box, uint nVectors, Vec3ArrayHandle vectors);

        /// <summary>
        /// The bool is read as one byte and reports whether the two boxes overlap; res receives the
        /// output box.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_box_intersection")]
        [Version ("1.2")]
        [return: MarshalAs (UnmanagedType.I1)]
        public static extern bool Intersection (BoxHandle a, BoxHandle b, BoxHandle res);

        [DllImport ("Graphene", EntryPoint = "graphene_box_union")]
        [Version ("1.2")]
        public static extern void Union (BoxHandle a, BoxHandle b, BoxHandle res);
    }

    /// <summary>
    /// A new handle starts on the zero pointer, which IsInvalid treats as holding no box, until
    /// SetHandle or the marshaller stores a real address.
    /// </summary>
    public abstract class BoxHandle : SafeHandle, IEquatable<BoxHandle>
    {
        public sealed override bool IsInvalid {
            get { return handle == IntPtr.Zero; }
        }

        protected BoxHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
        {
        }

        /// <summary>
        /// Asks GObject for a boxed copy under the box GType, giving an owned handle whose lifetime
        /// is independent of this one.
        /// </summary>
        public Graphene.Internal.BoxOwnedHandle OwnedCopy ()
        {
            return new Graphene.Internal.BoxOwnedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Box.GetGType (), handle));
        }

        /// <summary>
        /// Equality is by address: an owned and an unowned handle over the same pointer are equal,
        /// while two handles over separate but identical boxes are not; use Box.Equal to compare
        /// contents.
        /// </summary>
        public bool Equals (BoxHandle other)
        {
            if (other == null)
                return false;
            if (this == other)
                return true;
            return handle.Equals (other.handle);
        }

        /// <summary>
        /// Any object that is not a BoxHandle, null included, fails the cast and compares unequal.
        /// </summary>
        public override bool Equals (object obj)
        {
            if (this == obj)
                return true;
            var backing_object = obj as BoxHandle;
            return backing_object != null && Equals (backing_object);
        }

        /// <summary>
        /// Hashes the pointer alone, which keeps the hash consistent with the address-based Equals.
        /// </summary>
        public override int GetHashCode ()
        {
            return handle.GetHashCode ();
        }
    }

    public class BoxUnownedHandle : BoxHandle
    {
        /// <summary>
        /// The interop marshaller needs this parameterless constructor to build handles returned
        /// from native calls.
        /// </summary>
        internal BoxUnownedHandle () : base (false)
        {
        }

        public BoxUnownedHandle (IntPtr ptr) : base (false)
        {
            SetHandle (ptr);
        }

        /// <summary>
        /// SafeHandle calls this only for handles that own their pointer; this class passes false
        /// to its base, so the throw marks a path that must never run.
        /// </summary>
        protected override bool ReleaseHandle ()
        {
            throw new Exception ("UnownedHandle must not be freed");
        }
    }

    public class BoxOwnedHandle : BoxHandle
    {
        /// <summary>
        /// Used by the marshaller for Alloc, which hands ownership of the new box to the caller.
        /// </summary>
        internal BoxOwnedHandle () : base (true)
        {
        }

        public BoxOwnedHandle (IntPtr ptr) : base (true)
        {
            SetHandle (ptr);
        }

        /// <summary>
        /// Copies instead of adopting ptr, so the original pointer stays with whoever owns it and
        /// the new handle frees only its own copy.
        /// </summary>
        public static BoxOwnedHandle FromUnowned (IntPtr ptr)
        {
            return new BoxOwnedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Box.GetGType (), ptr));
        }

        /// <summary>
        /// Frees through the boxed-type free for the box GType, matching memory that came from
        /// Alloc or BoxedCopy; returning true reports a successful release.
        /// </summary>
        protected override bool ReleaseHandle ()
        {
            GObject.Internal.Functions.BoxedFree ((GObject.Type) Box.GetGType (), handle);
            return true;
        }
    }

    /// <summary>
    /// Owns memory allocated here with GLib rather than by the library, so it replaces the
    /// inherited release with GLib's free.
    /// </summary>
    public class BoxManagedHandle : BoxOwnedHandle
    {
        BoxManagedHandle (IntPtr handle) : base (handle)
        {
        }

        /// <summary>
        /// Allocates exactly Marshal.SizeOf&lt;BoxData&gt; bytes and writes a default BoxData into
        /// them, so Min and Max start zeroed; passing false skips freeing old contents, since the
        /// block is fresh.
        /// </summary>
        public static BoxManagedHandle Create ()
        {
            var ptr = GLib.Functions.Malloc ((UIntPtr) Marshal.SizeOf<BoxData>());
            Marshal.StructureToPtr<BoxData> (new BoxData (), ptr, false);
            return new BoxManagedHandle (ptr);
        }

        protected override bool ReleaseHandle ()
        {
            GLib.Functions.Free (handle);
            return true;
        }
    }

    /// <summary>
    /// Mirrors the native box layout; Sequential keeps Min before Max, and swapping the fields
    /// would swap the corners native code reads.
    /// </summary>
    [StructLayout (LayoutKind.Sequential)]
    public struct BoxData
    {
        public Vec3Data Min;
        public Vec3Data Max;
    }
}
