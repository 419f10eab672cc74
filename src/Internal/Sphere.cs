/*
 * Binds the native sphere functions and wraps sphere structs in SafeHandles that record whether
 * the memory is borrowed or owned. Native calls accept the abstract SphereHandle, so owned and
 * unowned handles can be mixed freely. Output-style functions write into handles the caller has
 * already allocated. Owned handles release through the GObject boxed free for the sphere GType,
 * and copies come from BoxedCopy. Array handles copy native blocks into managed Sphere objects, or
 * pack managed spheres into one GLib block.
 */
namespace Graphene.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    using static Graphene.Global;

    public class Sphere
    {
        /// <summary>
        /// The new struct is wrapped as owned and is freed through boxed free when the handle is
        /// released.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_sphere_alloc")]
        [Version ("1.2")]
        public static extern SphereOwnedHandle Alloc();

        [DllImport ("Graphene", EntryPoint = "graphene_sphere_get_type")]
        public static extern UIntPtr GetGType ();
        /// <summary>
        /// Runs entirely in native code. Both handles must be open, and the handles only pass their
        /// pointers.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_sphere_contains_point")]
        [Version ("1.2")]
        [return: MarshalAs (UnmanagedType.I1)]
        public static extern bool ContainsPoint (SphereHandle s, Point3DHandle point);

        [DllImport ("Graphene", EntryPoint = "graphene_sphere_distance")]
        [Version ("1.2")]
        public static extern float Distance (SphereHandle s, Point3DHandle point);

        /// <summary>
        /// Compares sphere contents natively, whereas SphereHandle.Equals compares only addresses.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_sphere_equal")]
        [Version ("1.2")]
        [return: MarshalAs (UnmanagedType.I1)]
        public static extern bool Equal (SphereHandle a, SphereHandle b);

        /// <summary>
        /// Frees s. The caller marks the handle invalid afterwards, so it is not freed again.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_sphere_free")]
        [Version ("1.2")]
        public static extern void Free (SphereHandle s);

        /// <summary>
        /// Writes the result into box, which must already be allocated.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_sphere_get_bounding_box")]
        [Version ("1.2")]
        public static extern void GetBoundingBox (SphereHandle s, BoxHandle box);

        /// <summary>
        /// Fills the caller's center point rather than returning a new one.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_sphere_get_center")]
        [Version ("1.2")]
        public static extern void GetCenter (SphereHandle s, Point3DHandle center);

        [DllImport ("Graphene", EntryPoint = "graphene_sphere_get_radius")]
        [Version ("1.2")]
        public static extern float GetRadius (SphereHandle s);

        /// <summary>
        /// Writes into s. The returned pointer is wrapped unowned, so it is never freed through the
        /// result.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_sphere_init")]
        [Version ("1.2")]
        public static extern SphereUnownedHandle Init (SphereHandle s, Point3DHandle center, float radius);

        /// <summary>
        /// nPoints tells native code how many elements to read from points, so it must not exceed
        /// the array's length.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_sphere_init_from_points")]
        [Version ("1.2")]
        public static extern SphereUnownedHandle InitFromPoints (SphereHandle s, uint nPoints, Point3DArrayHandle points, Point3DHandle center);

        /// <summary>
        /// Same contract as InitFromPoints, using vectors: nVectors must not exceed the number of
        /// elements behind the array handle.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_sphere_init_from_vectors")]
        [Version ("1.2")]
        public static extern SphereUnownedHandle InitFromVectors (SphereHandle s, uint nVectors, Vec3ArrayHandle vectors, Point3DHandle center);

        [DllImport ("Graphene", EntryPoint = "graphene_sphere_is_empty")]
        [Version ("1.2")]
        [return: MarshalAs (UnmanagedType.I1)]
        public static extern bool IsEmpty (SphereHandle s);

        /// <summary>
        /// The translated sphere is written into res, which must point to an existing sphere
        /// struct.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_sphere_translate")]
        [Version ("1.2")]
        public static extern void Translate (SphereHandle s, Point3DHandle point, SphereHandle res);
    }

    public abstract class SphereHandle : SafeHandle, IEquatable<SphereHandle>
    {
        public sealed override bool IsInvalid {
            get { return handle == IntPtr.Zero; }
        }

        protected SphereHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
        {
        }

        public Graphene.Internal.SphereOwnedHandle OwnedCopy ()
        {
            // The returned handle owns the boxed copy and frees it when released.
            return new Graphene.Internal.SphereOwnedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Sphere.GetGType (), handle));
        }

        public Graphene.Internal.SphereUnownedHandle UnownedCopy ()
        {
            // The boxed copy is wrapped unowned, so disposing the result leaves it allocated.
            return new Graphene.Internal.SphereUnownedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Sphere.GetGType (), handle));
        }

        public bool Equals (SphereHandle other)
        {
            if (other == null)
                return false;
            if (this == other)
                return true;
            // Address equality only: two spheres with the same center and radius in different
            // blocks compare unequal.
            return handle.Equals (other.handle);
        }

        public override bool Equals (object obj)
        {
            if (this == obj)
                return true;
            var backing_object = obj as SphereHandle;
            return backing_object != null && Equals (backing_object);
        }

        public override int GetHashCode ()
        {
            // Uses the address hash so that handles equal under Equals hash alike.
            return handle.GetHashCode ();
        }
    }

    public class SphereUnownedHandle : SphereHandle
    {
        static SphereUnownedHandle nullHandle = null;

        /// <summary>
        /// Lazily created shared handle over a zero pointer. It is invalid and marshals to native
        /// code as null.
        /// </summary>
        public static SphereUnownedHandle NullHandle {
            get { return nullHandle ?? (nullHandle = new SphereUnownedHandle ()); }
        }

        internal SphereUnownedHandle () : base (false)
        {
        }

        public SphereUnownedHandle (IntPtr ptr) : base (false)
        {
            SetHandle (ptr);
        }

        protected override bool ReleaseHandle ()
        {
            // ownsHandle is false, so SafeHandle disposal never reaches this throw.
            throw new Exception ("UnownedHandle must not be freed");
        }
    }

    public class SphereOwnedHandle : SphereHandle
    {
        internal SphereOwnedHandle () : base (true)
        {
        }

        public SphereOwnedHandle (IntPtr ptr) : base (true)
        {
            SetHandle (ptr);
        }

        public static SphereOwnedHandle FromUnowned (IntPtr ptr)
        {
            // Copies a pointer the caller keeps and owns only the copy.
            return new SphereOwnedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Sphere.GetGType (), ptr));
        }

        protected override bool ReleaseHandle ()
        {
            GObject.Internal.Functions.BoxedFree ((GObject.Type) Sphere.GetGType (), handle);
            return true;
        }
    }

    public class SphereManagedHandle : SphereOwnedHandle
    {
        SphereManagedHandle (IntPtr handle) : base (handle)
        {
        }

        public static SphereManagedHandle Create ()
        {
            // Writes a default SphereData into a fresh GLib block so every field starts zeroed.
            var ptr = GLib.Functions.Malloc ((UIntPtr) Marshal.SizeOf<SphereData>());
			Marshal.StructureToPtr<SphereData> (new SphereData (), ptr, false);
			return new SphereManagedHandle (ptr);
        }

        protected override bool ReleaseHandle ()
        {
            GLib.Functions.Free (handle);
            return true;
        }
    }

    public abstract class SphereArrayHandle : SafeHandle
    {
        public sealed override bool IsInvalid {
            get { return handle == IntPtr.Zero; }
        }

        protected SphereArrayHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
        {
        }
    }

    public class SphereArrayUnownedHandle : SphereArrayHandle
    {
        static SphereArrayUnownedHandle nullHandle = null;
        int length;

        public static SphereArrayUnownedHandle NullHandle {
            get { return nullHandle ?? (nullHandle = new SphereArrayUnownedHandle ()); }
        }

        internal SphereArrayUnownedHandle () : base (false)
        {
        }

        public SphereArrayUnownedHandle (IntPtr ptr, int length) : base (false)
        { SetHandle (ptr);
            this.length = length;
        }

        public global::Graphene.Sphere[] ToArray (int length)
        {
            return ToNullableArray (length) ?? throw new InvalidOperationException("Handle is invalid");
        }

        public global::Graphene.Sphere[]? ToNullableArray (int length)
        {
            if (IsInvalid)
                return null;
            // An invalid handle returns null, and length zero returns an empty array. Element i is
            // read SizeOf<SphereData>() times i bytes past the start, so the second element is one
            // struct in. Each element is boxed-copied into its own owned handle.
            var result = new global::Graphene.Sphere[length];
            var raw_ptr = handle;
            for (int i = 0; i < length; i++) {
                var ownedHandle = new Internal.SphereUnownedHandle (raw_ptr).OwnedCopy();
                result [i] = new Graphene.Sphere(ownedHandle);
                raw_ptr += Marshal.SizeOf<SphereData>();
            }
            return result;
        }

        protected override bool ReleaseHandle ()
        {
            throw new Exception ("UnownedHandle must not be freed");
        }
    }

    public class SphereArrayOwnedHandle : SphereArrayHandle
    {
        SphereArrayOwnedHandle (IntPtr ptr) : base (true)
        {
            SetHandle (ptr);
        }

		public static unsafe SphereArrayOwnedHandle Create (Graphene.Sphere[] data)
		{
			var size = Marshal.SizeOf<SphereData>();
			// Reserves data.Length times size bytes at once. GLib returns a null pointer for an
			// empty input, so the handle is then invalid.
			var ptr = (SphereData*) GLib.Functions.MallocN ((UIntPtr) data.Length, (UIntPtr) size);
			SphereData* dest = ptr;
			for (int i = 0; i < data.Length; i++) {
				SphereData* src = (SphereData*) data [i].Handle.DangerousGetHandle ();
				// Copies raw bytes from each element's open handle. dest++ steps to the next
				// sphere slot.
				System.Buffer.MemoryCopy (src, dest, size, size);
				dest++;
			}
			return new SphereArrayOwnedHandle ((IntPtr) ptr);
		}

        protected override bool ReleaseHandle ()
        {
            // The whole array is one GLib allocation, so it is released with a single Free.
            GLib.Functions.Free (handle);
            return true;
        }
    }

    // 16-byte aligned vectors pad the struct to libgraphene's size.
    [StructLayout (LayoutKind.Sequential, Size = 32)]
    public struct SphereData
    {
        public Vec3Data Center;
        public float Radius;
    }
}
