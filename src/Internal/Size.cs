/*
 * Binds the native size functions and wraps size structs in SafeHandles that separate borrowed
 * pointers from owned ones. Native calls take the abstract SizeHandle, so either ownership kind
 * can be passed in. Owned handles free through the GObject boxed free for the size GType. Copies
 * go through BoxedCopy and come back owned or unowned as requested. The width and height accessors
 * read and write the struct in place, and array handles convert between native blocks and managed
 * Size objects.
 */
namespace Graphene.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    using static Graphene.Global;

    public class Size
    {
        /// <summary>
        /// The result is wrapped as owned, so disposing it releases the new struct through boxed
        /// free.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_size_alloc")]
        [Version ("1.0")]
        public static extern SizeOwnedHandle Alloc();

        [DllImport ("Graphene", EntryPoint = "graphene_size_get_type")]
        public static extern UIntPtr GetGType ();
        /// <summary>
        /// Wrapped as unowned, so the returned pointer is never freed through this handle.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_size_zero")]
        [Version ("1.0")]
        public static extern SizeUnownedHandle Zero();

        /// <summary>
        /// Compares the two structs in native code, unlike SizeHandle.Equals, which only compares
        /// addresses.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_size_equal")]
        [Version ("1.0")]
        [return: MarshalAs (UnmanagedType.I1)]
        public static extern bool Equal (SizeHandle a, SizeHandle b);

        /// <summary>
        /// Frees s. The caller marks the handle invalid afterwards, so it is not freed again.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_size_free")]
        [Version ("1.0")]
        public static extern void Free (SizeHandle s);

        /// <summary>
        /// Writes width and height into s. The return value is wrapped unowned, so it is never
        /// freed through the result.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_size_init")]
        [Version ("1.0")]
        public static extern SizeUnownedHandle Init (SizeHandle s, float width, float height);

        [DllImport ("Graphene", EntryPoint = "graphene_size_init_from_size")]
        [Version ("1.0")]
        public static extern SizeUnownedHandle InitFromSize (SizeHandle s, SizeHandle src);

        /// <summary>
        /// Writes into res, which must already point to an allocated size. The factor here is a
        /// double, while Scale takes a float.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_size_interpolate")]
        [Version ("1.0")]
        public static extern void Interpolate (SizeHandle a, SizeHandle b, double factor, SizeHandle res);

        [DllImport ("Graphene", EntryPoint = "graphene_size_scale")]
        [Version ("1.0")]
        public static extern void Scale (SizeHandle s, float factor, SizeHandle res);
    }

    /// <summary>
    /// Implements IEquatable so that collections use the address-based Equals below.
    /// </summary>
    public abstract class SizeHandle : SafeHandle, IEquatable<SizeHandle>
    {
        public sealed override bool IsInvalid {
            get { return handle == IntPtr.Zero; }
        }

        protected SizeHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
        {
        }

        public Graphene.Internal.SizeOwnedHandle OwnedCopy ()
        {
            // The copy is owned by the returned handle and freed with boxed free when that handle
            // is released.
            return new Graphene.Internal.SizeOwnedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Size.GetGType (), handle));
        }

        public Graphene.Internal.SizeUnownedHandle UnownedCopy ()
        {
            // The copy is wrapped unowned, so disposing the result does not free it.
            return new Graphene.Internal.SizeUnownedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Size.GetGType (), handle));
        }

        public float GetWidth ()
        {
            // A closed or null handle would make PtrToStructure read freed or null memory, so both
            // are rejected.
            if (IsClosed || IsInvalid)
                throw new InvalidOperationException ("Handle is closed or invalid");
            return Marshal.PtrToStructure<SizeData> (handle).Width;
        }

        public void SetWidth (float value)
        {
            if (IsClosed || IsInvalid)
                throw new InvalidOperationException ("Handle is closed or invalid");

            // Reads the whole struct, changes one field and writes it all back, which keeps
            // Height. For a 4 by 3 size, SetWidth(10) leaves 10 by 3.
            var data = Marshal.PtrToStructure<SizeData> (handle);
            data.Width = value;
            Marshal.StructureToPtr (data, handle, false);
        }

        public float GetHeight ()
        {
            if (IsClosed || IsInvalid)
                throw new InvalidOperationException ("Handle is closed or invalid");
            return Marshal.PtrToStructure<SizeData> (handle).Height;
        }

        public void SetHeight (float value)
        {
            if (IsClosed || IsInvalid)
                throw new InvalidOperationException ("Handle is closed or invalid");

            // Same read-modify-write as SetWidth: for a 4 by 3 size, SetHeight(7) stores 4 by 7
            // and Width is untouched.
            var data = Marshal.PtrToStructure<SizeData> (handle);
            data.Height = value;
            Marshal.StructureToPtr (data, handle, false);
        }

        public bool Equals (SizeHandle other)
        {
            if (other == null)
                return false;
            if (this == other)
                return true;
            // Address equality, so two separate structs holding the same width and height compare
            // unequal here.
            return handle.Equals (other.handle);
        }

        public override bool Equals (object obj)
        {
            if (this == obj)
                return true;
            var backing_object = obj as SizeHandle;
            return backing_object != null && Equals (backing_object);
        }

        public override int GetHashCode ()
        {
            // Hashes the address, consistent with the address-based Equals.
            return handle.GetHashCode ();
        }
    }

    public class SizeUnownedHandle : SizeHandle
    {
        /// <summary>
        /// Shared instance wrapping a zero pointer, created on first access. Its IsInvalid is true,
        /// and it marshals as a null pointer.
        /// </summary>
        static SizeUnownedHandle nullHandle = null;

        public static SizeUnownedHandle NullHandle {
            get { return nullHandle ?? (nullHandle = new SizeUnownedHandle ()); }
        }

        internal SizeUnownedHandle () : base (false)
        {
        }

        public SizeUnownedHandle (IntPtr ptr) : base (false)
        {
            SetHandle (ptr);
        }

        protected override bool ReleaseHandle ()
        {
            // The handle does not own its pointer, so disposal never calls this. The throw only
            // fires on a direct call.
            throw new Exception ("UnownedHandle must not be freed");
        }
    }

    public class SizeOwnedHandle : SizeHandle
    {
        internal SizeOwnedHandle () : base (true)
        {
        }

        public SizeOwnedHandle (IntPtr ptr) : base (true)
        {
            SetHandle (ptr);
        }

        public static SizeOwnedHandle FromUnowned (IntPtr ptr)
        {
            // Boxed-copies the borrowed pointer and takes ownership of the copy only.
            return new SizeOwnedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Size.GetGType (), ptr));
        }

        protected override bool ReleaseHandle ()
        {
            GObject.Internal.Functions.BoxedFree ((GObject.Type) Size.GetGType (), handle);
            return true;
        }
    }

    public class SizeManagedHandle : SizeOwnedHandle
    {
        SizeManagedHandle (IntPtr handle) : base (handle)
        {
        }

        public static SizeManagedHandle Create ()
        {
            // Allocates one GLib block and writes a default SizeData into it, so width and height
            // start at zero.
            var ptr = GLib.Functions.Malloc ((UIntPtr) Marshal.SizeOf<SizeData>());
			Marshal.StructureToPtr<SizeData> (new SizeData (), ptr, false);
			return new SizeManagedHandle (ptr);
        }

        protected override bool ReleaseHandle ()
        {
            GLib.Functions.Free (handle);
            return true;
        }
    }

    public abstract class SizeArrayHandle : SafeHandle
    {
        public sealed override bool IsInvalid {
            get { return handle == IntPtr.Zero; }
        }

        protected SizeArrayHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
        {
        }
    }

    public class SizeArrayUnownedHandle : SizeArrayHandle
    {
        static SizeArrayUnownedHandle nullHandle = null;
        int length;

        public static SizeArrayUnownedHandle NullHandle {
            get { return nullHandle ?? (nullHandle = new SizeArrayUnownedHandle ()); }
        }

        internal SizeArrayUnownedHandle () : base (false)
        {
        }

        public SizeArrayUnownedHandle (IntPtr ptr, int length) : base (false)
        { SetHandle (ptr);
            this.length = length;
        }

        public global::Graphene.Size[] ToArray (int length)
        {
            return ToNullableArray (length) ?? throw new InvalidOperationException("Handle is invalid");
        }

        public global::Graphene.Size[]? ToNullableArray (int length)
        {
            if (IsInvalid)
                return null;
            // Returns null for an invalid handle, and the length parameter decides how many
            // elements are read. Element i starts at handle plus i times SizeOf<SizeData>(). Each
            // element is boxed-copied into an owned handle, so the managed Sizes are independent
            // of this block.
            var result = new global::Graphene.Size[length];
            var raw_ptr = handle;
            for (int i = 0; i < length; i++) {
                var ownedHandle = new Internal.SizeUnownedHandle (raw_ptr).OwnedCopy();
                result [i] = new Graphene.Size(ownedHandle);
                raw_ptr += Marshal.SizeOf<SizeData>();
            }
            return result;
        }

        protected override bool ReleaseHandle ()
        {
            throw new Exception ("UnownedHandle must not be freed");
        }
    }

    public class SizeArrayOwnedHandle : SizeArrayHandle
    {
        SizeArrayOwnedHandle (IntPtr ptr) : base (true)
        {
            SetHandle (ptr);
        }

		public static unsafe SizeArrayOwnedHandle Create (Graphene.Size[] data)
		{
			var size = Marshal.SizeOf<SizeData>();
			// MallocN reserves data.Length times size bytes. An empty input gets a null pointer
			// from GLib, and the handle is then invalid.
			var ptr = (SizeData*) GLib.Functions.MallocN ((UIntPtr) data.Length, (UIntPtr) size);
			SizeData* dest = ptr;
			for (int i = 0; i < data.Length; i++) {
				SizeData* src = (SizeData*) data [i].Handle.DangerousGetHandle ();
				// Copies each element's raw bytes, so its handle must be open. dest++ moves one
				// struct forward.
				System.Buffer.MemoryCopy (src, dest, size, size);
				dest++;
			}
			return new SizeArrayOwnedHandle ((IntPtr) ptr);
		}

        protected override bool ReleaseHandle ()
        {
            // All elements share this one block, so a single GLib Free releases the whole array.
            GLib.Functions.Free (handle);
            return true;
        }
    }

    [StructLayout (LayoutKind.Sequential)]
    public struct SizeData
    {
        public float Width;
        public float Height;
    }
}
