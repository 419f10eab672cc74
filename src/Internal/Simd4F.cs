/*
 * Wraps a native SIMD vector struct and arrays of it in SafeHandles, duplicating raw bytes with
 * GLib instead of using boxed copies. An unowned handle borrows a pointer, and its Copy duplicates
 * the bytes into an owned handle that GLib Free releases. Owned handles can be created
 * zero-filled, copied into memory the caller supplies, or duplicated again. Array handles turn a
 * contiguous native block into separate managed Simd4F objects, or pack managed values into one
 * GLib block that is freed as a unit. Handle equality compares the wrapped address, never the
 * bytes at it.
 */
namespace Graphene.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    using static Graphene.Global;

    public class Simd4F
    {
        public Simd4F ()
        {
        }
    }

    public abstract class Simd4FHandle : SafeHandle
    {
        public sealed override bool IsInvalid {
            get { return handle == IntPtr.Zero; }
        }

        protected Simd4FHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
        {
        }

        /// <summary>
        /// Two handles are equal when they are the same object or wrap the same address, whatever
        /// their ownership. Two separate copies with identical contents compare unequal.
        /// </summary>
        public bool Equals (Simd4FHandle other)
        {
            if (other == null)
                return false;
            if (this == other)
                return true;
            return handle.Equals (other.handle);
        }

        public override bool Equals (object obj)
        {
            // A null or foreign obj fails the as-cast, so the result is false rather than an
            // exception.
            if (this == obj)
                return true;
            var backing_object = obj as Simd4FHandle;
            return backing_object != null && Equals (backing_object);
        }

        public override int GetHashCode ()
        {
            // Hashing the address keeps this consistent with Equals: equal handles share a pointer
            // and therefore a hash.
            return handle.GetHashCode ();
        }
    }

    public class Simd4FUnownedHandle : Simd4FHandle
    {
        static Simd4FUnownedHandle nullHandle = null;

        public static Simd4FUnownedHandle NullHandle {
            get { return nullHandle ?? (nullHandle = new Simd4FUnownedHandle ()); }
        }

        internal Simd4FUnownedHandle () : base (false)
        {
        }

        public Simd4FUnownedHandle (IntPtr ptr) : base (false)
        {
            SetHandle (ptr);
        }

        public Simd4FOwnedHandle Copy ()
        {
            // Memdup2 duplicates exactly one struct's bytes from the borrowed pointer into fresh
            // GLib memory. The returned owned handle later frees that memory with GLib Free.
            var size = Marshal.SizeOf<Simd4FData>();
            return new Simd4FOwnedHandle (GLib.Functions.Memdup2 (handle, (UIntPtr) size));
        }

        protected override bool ReleaseHandle ()
        {
            throw new Exception ("UnownedHandle must not be freed");
        }
    }

    public class Simd4FOwnedHandle : Simd4FHandle
    {
        internal Simd4FOwnedHandle () : base (true)
        {
        }
        public Simd4FOwnedHandle (IntPtr ptr) : base (true)
        {
            SetHandle (ptr);
        }

        public static Simd4FOwnedHandle Create ()
        {
            // Marshals a default Simd4FData into the new block so the value starts zeroed.
            var ptr = GLib.Functions.Malloc ((UIntPtr) Marshal.SizeOf<Simd4FData>());
			Marshal.StructureToPtr<Simd4FData> (new Simd4FData (), ptr, false);
			return new Simd4FOwnedHandle (ptr);
        }

        public void CopyTo (IntPtr ptr)
        {
            // Reads the struct out of this block and writes it to ptr, which must have room for
            // one Simd4FData. Passing false means ptr's previous contents are overwritten without
            // being cleaned up first.
            Marshal.StructureToPtr (
            Marshal.PtrToStructure<Simd4FData>(handle), ptr, false);
        }

        public Simd4FUnownedHandle UnownedCopy ()
        {
            var size = Marshal.SizeOf<Simd4FData>();
            // The duplicate sits in an unowned handle, so disposing the result never releases that
            // block.
            return new Simd4FUnownedHandle (GLib.Functions.Memdup2 (handle, (UIntPtr) size));
        }

        protected override bool ReleaseHandle ()
        {
            // Matches the GLib allocation used by Create and by Copy's Memdup2.
            GLib.Functions.Free (handle);
            return true;
        }
    }

    public abstract class Simd4FArrayHandle : SafeHandle
    {
        public sealed override bool IsInvalid {
            get { return handle == IntPtr.Zero; }
        }

        protected Simd4FArrayHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
        {
        }
    }

    public class Simd4FArrayUnownedHandle : Simd4FArrayHandle
    {
        static Simd4FArrayUnownedHandle nullHandle = null;
        int length;

        public static Simd4FArrayUnownedHandle NullHandle {
            get { return nullHandle ?? (nullHandle = new Simd4FArrayUnownedHandle ()); }
        }

        internal Simd4FArrayUnownedHandle () : base (false)
        {
        }

        public Simd4FArrayUnownedHandle (IntPtr ptr, int length) : base (false)
        { SetHandle (ptr);
            this.length = length;
        }

        public global::Graphene.Simd4F[] ToArray (int length)
        {
            return ToNullableArray (length) ?? throw new InvalidOperationException("Handle is invalid");
        }

        public global::Graphene.Simd4F[]? ToNullableArray (int length)
        {
            if (IsInvalid)
                return null;
            // Returns null for an invalid handle, and gives an empty array when length is zero.
            // Element i is read at handle plus i times SizeOf<Simd4FData>() and duplicated through
            // Copy. Each managed Simd4F therefore owns separate memory and does not depend on this
            // block.
            var result = new global::Graphene.Simd4F[length];
            var raw_ptr = handle;
            for (int i = 0; i < length; i++) {
                var ownedHandle = new Simd4FUnownedHandle (raw_ptr).Copy();
                result [i] = new Graphene.Simd4F(ownedHandle);
                raw_ptr += Marshal.SizeOf<Simd4FData>();
            }
            return result;
        }

        protected override bool ReleaseHandle ()
        {
            // Never reached through disposal because the handle was built with ownsHandle false.
            throw new Exception ("UnownedHandle must not be freed");
        }
    }

    public class Simd4FArrayOwnedHandle : Simd4FArrayHandle
    {
        Simd4FArrayOwnedHandle (IntPtr ptr) : base (true)
        {
            SetHandle (ptr);
        }

		public static unsafe Simd4FArrayOwnedHandle Create (Graphene.Simd4F[] data)
		{
			var size = Marshal.SizeOf<Simd4FData>();
			// Reserves data.Length times size bytes in one block. An empty input makes GLib return
			// a null pointer, so the handle reports IsInvalid.
			var ptr = (Simd4FData*) GLib.Functions.MallocN ((UIntPtr) data.Length, (UIntPtr) size);
			Simd4FData* dest = ptr;
			for (int i = 0; i < data.Length; i++) {
				Simd4FData* src = (Simd4FData*) data [i].Handle.DangerousGetHandle ();
				// Copies each element's bytes directly from its live handle into the next slot.
				// dest++ then advances by one struct.
				System.Buffer.MemoryCopy (src, dest, size, size);
				dest++;
			}
			return new Simd4FArrayOwnedHandle ((IntPtr) ptr);
		}

        protected override bool ReleaseHandle ()
        {
            GLib.Functions.Free (handle);
            return true;
        }
    }

    [StructLayout (LayoutKind.Sequential)]
    public struct Simd4FData
    {
        public float X;
        public float Y;
        public float Z;
        public float W;
    }
}
