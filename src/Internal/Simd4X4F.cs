/*
 * Wraps a native SIMD matrix struct and arrays of it in SafeHandles, managing memory with GLib
 * byte copies rather than boxed copies. An unowned handle only borrows its pointer, and its Copy
 * yields an owned duplicate that GLib Free releases. An owned handle can be created zero-filled,
 * can write its value into caller memory, or can duplicate itself. Array handles copy each element
 * of a contiguous native block into its own managed Simd4X4F, or pack managed values into a single
 * GLib block. Equality and hashing depend only on the wrapped address.
 */
namespace Graphene.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    using static Graphene.Global;

    public class Simd4X4F
    {
        public Simd4X4F ()
        {
        }
    }

    public abstract class Simd4X4FHandle : SafeHandle
    {
        public sealed override bool IsInvalid {
            get { return handle == IntPtr.Zero; }
        }

        protected Simd4X4FHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
        {
        }

        /// <summary>
        /// Checks object identity first, then pointer identity. Two handles over the same address
        /// are equal even if one is owned and the other unowned.
        /// </summary>
        public bool Equals (Simd4X4FHandle other)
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
            // The as-cast turns null or any non-handle argument into false instead of throwing.
            var backing_object = obj as Simd4X4FHandle;
            return backing_object != null && Equals (backing_object);
        }

        public override int GetHashCode ()
        {
            // Uses the pointer's hash so that handles which are equal under Equals always hash
            // alike.
            return handle.GetHashCode ();
        }
    }

    public class Simd4X4FUnownedHandle : Simd4X4FHandle
    {
        static Simd4X4FUnownedHandle nullHandle = null;

        public static Simd4X4FUnownedHandle NullHandle {
            get { return nullHandle ?? (nullHandle = new Simd4X4FUnownedHandle ()); }
        }

        internal Simd4X4FUnownedHandle () : base (false)
        {
        }

        public Simd4X4FUnownedHandle (IntPtr ptr) : base (false)
        {
            SetHandle (ptr);
        }

        public Simd4X4FOwnedHandle Copy ()
        {
            // Duplicates one struct's bytes with Memdup2. The new block belongs to the returned
            // owned handle, which frees it with GLib Free.
            var size = Marshal.SizeOf<Simd4X4FData>();
            return new Simd4X4FOwnedHandle (GLib.Functions.Memdup2 (handle, (UIntPtr) size));
        }

        protected override bool ReleaseHandle ()
        {
            throw new Exception ("UnownedHandle must not be freed");
        }
    }

    public class Simd4X4FOwnedHandle : Simd4X4FHandle
    {
        internal Simd4X4FOwnedHandle () : base (true)
        {
        }
        public Simd4X4FOwnedHandle (IntPtr ptr) : base (true)
        {
            SetHandle (ptr);
        }

        public static Simd4X4FOwnedHandle Create ()
        {
            // Starts the block from a default Simd4X4FData so that no uninitialised heap bytes are
            // exposed.
            var ptr = GLib.Functions.Malloc ((UIntPtr) Marshal.SizeOf<Simd4X4FData>());
			Marshal.StructureToPtr<Simd4X4FData> (new Simd4X4FData (), ptr, false);
			return new Simd4X4FOwnedHandle (ptr);
        }

        public void CopyTo (IntPtr ptr)
        {
            // Round-trips the struct through managed memory into ptr, which needs room for one
            // Simd4X4FData. With false, nothing previously at ptr is released before it is
            // overwritten.
            Marshal.StructureToPtr (
            Marshal.PtrToStructure<Simd4X4FData>(handle), ptr, false);
        }

        public Simd4X4FUnownedHandle UnownedCopy ()
        {
            var size = Marshal.SizeOf<Simd4X4FData>();
            // The new block is wrapped as unowned, so releasing the returned handle leaves that
            // block allocated.
            return new Simd4X4FUnownedHandle (GLib.Functions.Memdup2 (handle, (UIntPtr) size));
        }

        protected override bool ReleaseHandle ()
        {
            // Pairs with the GLib Malloc in Create and the Memdup2 in Copy.
            GLib.Functions.Free (handle);
            return true;
        }
    }

    public abstract class Simd4X4FArrayHandle : SafeHandle
    {
        public sealed override bool IsInvalid {
            get { return handle == IntPtr.Zero; }
        }

        protected Simd4X4FArrayHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
        {
        }
    }

    public class Simd4X4FArrayUnownedHandle : Simd4X4FArrayHandle
    {
        static Simd4X4FArrayUnownedHandle nullHandle = null;
        int length;

        public static Simd4X4FArrayUnownedHandle NullHandle {
            get { return nullHandle ?? (nullHandle = new Simd4X4FArrayUnownedHandle ()); }
        }

        internal Simd4X4FArrayUnownedHandle () : base (false)
        {
        }

        public Simd4X4FArrayUnownedHandle (IntPtr ptr, int length) : base (false)
        { SetHandle (ptr);
            this.length = length;
        }

        public global::Graphene.Simd4X4F[] ToArray (int length)
        {
            return ToNullableArray (length) ?? throw new InvalidOperationException("Handle is invalid");
        }

        public global::Graphene.Simd4X4F[]? ToNullableArray (int length)
        {
            if (IsInvalid)
                return null;
            // An invalid handle yields null, and length zero yields an empty array. The loop steps
            // SizeOf<Simd4X4FData>() bytes per element, so element 3 sits three struct sizes past
            // the start. Each element is duplicated, which lets the managed objects outlive this
            // block.
            var result = new global::Graphene.Simd4X4F[length];
            var raw_ptr = handle;
            for (int i = 0; i < length; i++) {
                var ownedHandle = new Simd4X4FUnownedHandle (raw_ptr).Copy();
                result [i] = new Graphene.Simd4X4F(ownedHandle);
                raw_ptr += Marshal.SizeOf<Simd4X4FData>();
            }
            return result;
        }

        protected override bool ReleaseHandle ()
        {
            // SafeHandle skips this when ownsHandle is false, so only an explicit call reaches the
            // throw.
            throw new Exception ("UnownedHandle must not be freed");
        }
    }

    public class Simd4X4FArrayOwnedHandle : Simd4X4FArrayHandle
    {
        Simd4X4FArrayOwnedHandle (IntPtr ptr) : base (true)
        {
            SetHandle (ptr);
        }

		public static unsafe Simd4X4FArrayOwnedHandle Create (Graphene.Simd4X4F[] data)
		{
			var size = Marshal.SizeOf<Simd4X4FData>();
			// One allocation of data.Length times size bytes. GLib returns a null pointer for an
			// empty input, so the handle is then invalid.
			var ptr = (Simd4X4FData*) GLib.Functions.MallocN ((UIntPtr) data.Length, (UIntPtr) size);
			Simd4X4FData* dest = ptr;
			for (int i = 0; i < data.Length; i++) {
				Simd4X4FData* src = (Simd4X4FData*) data [i].Handle.DangerousGetHandle ();
				// Each element's handle must be open, because its bytes are copied straight from
				// native memory. dest++ moves to the next struct slot.
				System.Buffer.MemoryCopy (src, dest, size, size);
				dest++;
			}
			return new Simd4X4FArrayOwnedHandle ((IntPtr) ptr);
		}

        protected override bool ReleaseHandle ()
        {
            GLib.Functions.Free (handle);
            return true;
        }
    }

    [StructLayout (LayoutKind.Sequential)]
    public struct Simd4X4FData
    {
        public Simd4FData X;
        public Simd4FData Y;
        public Simd4FData Z;
        public Simd4FData W;
    }
}
