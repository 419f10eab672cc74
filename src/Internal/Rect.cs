/*
 * Keeps native rectangle memory inside SafeHandle subclasses, and each subclass decides who frees
 * the memory. Owned handles release the pointer through the GObject boxed free function for the
 * rectangle GType. The array handles move a contiguous native block to managed Rect objects and
 * back. Reading copies each element into its own owned handle. Writing packs byte copies of the
 * managed elements into one GLib allocation, which is freed as a whole.
 */
namespace Graphene.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    using static Graphene.Global;

    public class Rect
    {
        [DllImport ("Graphene", EntryPoint = "graphene_rect_get_type")]
        public static extern UIntPtr GetGType ();
    }

    public abstract class RectHandle : SafeHandle, IEquatable<RectHandle>
    {
        public sealed override bool IsInvalid {
            get { return handle == IntPtr.Zero; }
        }

        protected RectHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
        {
        }

        public Graphene.Internal.RectOwnedHandle OwnedCopy ()
        {
            return new Graphene.Internal.RectOwnedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Rect.GetGType (), handle));
        }

        public bool Equals (RectHandle other)
        {
            if (other == null)
                return false;
            if (this == other)
                return true;
            return handle.Equals (other.handle);
        }

        public override bool Equals (object obj)
        {
            if (this == obj)
                return true;
            var backing_object = obj as RectHandle;
            return backing_object != null && Equals (backing_object);
        }

        public override int GetHashCode ()
        {
            return handle.GetHashCode ();
        }
    }

    public class RectUnownedHandle : RectHandle
    {
        static RectUnownedHandle nullHandle = null;

        public static RectUnownedHandle NullHandle {
            get { return nullHandle ?? (nullHandle = new RectUnownedHandle ()); }
        }

        internal RectUnownedHandle () : base (false)
        {
        }

        public RectUnownedHandle (IntPtr ptr) : base (false)
        {
            SetHandle (ptr);
        }

        protected override bool ReleaseHandle ()
        {
            throw new Exception ("UnownedHandle must not be freed");
        }
    }

    public class RectOwnedHandle : RectHandle
    {
        internal RectOwnedHandle () : base (true)
        {
        }

        public RectOwnedHandle (IntPtr ptr) : base (true)
        {
            SetHandle (ptr);
        }

        /// <summary>
        /// Boxed-copies a pointer that the caller keeps, and owns only the copy. Releasing the
        /// returned handle frees the copy and leaves the original pointer alone.
        /// </summary>
        public static RectOwnedHandle FromUnowned (IntPtr ptr)
        {
            return new RectOwnedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Rect.GetGType (), ptr));
        }

        protected override bool ReleaseHandle ()
        {
            GObject.Internal.Functions.BoxedFree ((GObject.Type) Rect.GetGType (), handle);
            return true;
        }
    }

    public class RectManagedHandle : RectOwnedHandle
    {
        RectManagedHandle (IntPtr handle) : base (handle)
        {
        }

        public static RectManagedHandle Create ()
        {
            // Allocates one struct-sized GLib block and writes a default RectData into it, so
            // every field starts zeroed rather than holding leftover heap bytes.
            var ptr = GLib.Functions.Malloc ((UIntPtr) Marshal.SizeOf<RectData>());
			Marshal.StructureToPtr<RectData> (new RectData (), ptr, false);
			return new RectManagedHandle (ptr);
        }

        protected override bool ReleaseHandle ()
        {
            GLib.Functions.Free (handle);
            return true;
        }
    }

    public abstract class RectArrayHandle : SafeHandle
    {
        public sealed override bool IsInvalid {
            get { return handle == IntPtr.Zero; }
        }

        protected RectArrayHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
        {
        }
    }

    public class RectArrayUnownedHandle : RectArrayHandle
    {
        static RectArrayUnownedHandle nullHandle = null;
        int length;

        public static RectArrayUnownedHandle NullHandle {
            get { return nullHandle ?? (nullHandle = new RectArrayUnownedHandle ()); }
        }

        internal RectArrayUnownedHandle () : base (false)
        {
        }

        public RectArrayUnownedHandle (IntPtr ptr, int length) : base (false)
        { SetHandle (ptr);
            this.length = length;
        }

        public global::Graphene.Rect[] ToArray (int length)
        {
            // Wraps ToNullableArray for callers that need a non-null result: an invalid handle
            // becomes an InvalidOperationException instead of null.
            return ToNullableArray (length) ?? throw new InvalidOperationException("Handle is invalid");
        }

        public global::Graphene.Rect[]? ToNullableArray (int length)
        {
            if (IsInvalid)
                return null;
            // The count comes from the length parameter, not the stored field, and zero gives an
            // empty array. Element i is read at handle plus i times SizeOf<RectData>(), so the
            // third element starts two struct sizes past the start. Each element is copied into an
            // owned handle, so the managed Rects stay usable after the native block is gone.
            var result = new global::Graphene.Rect[length];
            var raw_ptr = handle;
            for (int i = 0; i < length; i++) {
                var ownedHandle = new RectUnownedHandle (raw_ptr).OwnedCopy();
                result [i] = new Graphene.Rect(ownedHandle);
                raw_ptr += Marshal.SizeOf<RectData>();
            }
            return result;
        }

        protected override bool ReleaseHandle ()
        {
            // The base is told it does not own the pointer, so normal SafeHandle disposal never
            // calls this. The throw fires only on a direct call.
            throw new Exception ("UnownedHandle must not be freed");
        }
    }

    public class RectArrayOwnedHandle : RectArrayHandle
    {
        RectArrayOwnedHandle (IntPtr ptr) : base (true)
        {
            SetHandle (ptr);
        }

		public static unsafe RectArrayOwnedHandle Create (Graphene.Rect[] data)
		{
			var size = Marshal.SizeOf<RectData>();
			// MallocN reserves data.Length times size bytes. For an empty input GLib returns a
			// null pointer, so the resulting handle reports IsInvalid.
			var ptr = (RectData*) GLib.Functions.MallocN ((UIntPtr) data.Length, (UIntPtr) size);
			RectData* dest = ptr;
			for (int i = 0; i < data.Length; i++) {
				// Copies raw bytes straight out of each element's native block, so every element's
				// handle must still be open at this point.
				RectData* src = (RectData*) data [i].Handle.DangerousGetHandle ();
				System.Buffer.MemoryCopy (src, dest, size, size);
				dest++;
			}
			return new RectArrayOwnedHandle ((IntPtr) ptr);
		}

        protected override bool ReleaseHandle ()
        {
            // Every element lives inside this single block, so one GLib Free releases them all.
            GLib.Functions.Free (handle);
            return true;
        }
    }

    [StructLayout (LayoutKind.Sequential)]
    public struct RectData
    {
        public PointData Origin;
        public SizeData Size;
    }
}
