/*
 * Wraps Graphene's three-component vector: the GType lookup, owned, unowned and managed handles
 * like those of the other Graphene types, and an array handle. Vec3ArrayOwnedHandle.Create packs
 * the native memory of several Graphene.Vec3 objects into one contiguous GLib block. It copies
 * each element, so the block is independent of its sources, and it frees the block with GLib.
 * Single-vector handles compare and hash by address.
 */
namespace Graphene.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    using static Graphene.Global;

    public class Vec3
    {
        [DllImport ("Graphene", EntryPoint = "graphene_vec3_get_type")]
        public static extern UIntPtr GetGType ();
    }

    public abstract class Vec3Handle : SafeHandle, IEquatable<Vec3Handle>
    {
        public sealed override bool IsInvalid {
            get { return handle == IntPtr.Zero; }
        }

        protected Vec3Handle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
        {
        }

        public Graphene.Internal.Vec3OwnedHandle OwnedCopy ()
        {
            return new Graphene.Internal.Vec3OwnedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Vec3.GetGType (), handle));
        }

        public bool Equals (Vec3Handle other)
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
            var backing_object = obj as Vec3Handle;
            return backing_object != null && Equals (backing_object);
        }

        public override int GetHashCode ()
        {
            return handle.GetHashCode ();
        }
    }

    public class Vec3UnownedHandle : Vec3Handle
    {
        static Vec3UnownedHandle nullHandle = null;

        public static Vec3UnownedHandle NullHandle {
            // Lazily created once and reused; with a zero pointer it reports IsInvalid.
            get { return nullHandle ?? (nullHandle = new Vec3UnownedHandle ()); }
        }

        internal Vec3UnownedHandle () : base (false)
        {
        }

        public Vec3UnownedHandle (IntPtr ptr) : base (false)
        {
            SetHandle (ptr);
        }

        protected override bool ReleaseHandle ()
        {
            throw new Exception ("UnownedHandle must not be freed");
        }
    }

    public class Vec3OwnedHandle : Vec3Handle
    {
        public Vec3OwnedHandle (IntPtr ptr) : base (true)
        {
            SetHandle (ptr);
        }

        public static Vec3OwnedHandle FromUnowned (IntPtr ptr)
        {
            // Boxed copy, freed later by ReleaseHandle below.
            return new Vec3OwnedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Vec3.GetGType (), ptr));
        }

        protected override bool ReleaseHandle ()
        {
            GObject.Internal.Functions.BoxedFree ((GObject.Type) Vec3.GetGType (), handle);
            return true;
        }
    }

    public class Vec3ManagedHandle : Vec3OwnedHandle
    {
        Vec3ManagedHandle (IntPtr handle) : base (handle)
        {
        }

        public static Vec3ManagedHandle Create ()
        {
            var ptr = GLib.Functions.Malloc ((UIntPtr) Marshal.SizeOf<Vec3Data>());
            Marshal.StructureToPtr<Vec3Data> (new Vec3Data (), ptr, false);
            return new Vec3ManagedHandle (ptr);
        }

        protected override bool ReleaseHandle ()
        {
            GLib.Functions.Free (handle);
            return true;
        }
    }

    /// <summary>
    /// Base for handles to contiguous Vec3Data blocks; invalid when the pointer is zero. It has no
    /// equality members.
    /// </summary>
    public abstract class Vec3ArrayHandle : SafeHandle
    {
        public sealed override bool IsInvalid {
            get { return handle == IntPtr.Zero; }
        }

        protected Vec3ArrayHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
        {
        }
    }

    public class Vec3ArrayOwnedHandle : Vec3ArrayHandle
    {
        Vec3ArrayOwnedHandle (IntPtr ptr) : base (true)
        {
            SetHandle (ptr);
        }

        /// <summary>
        /// data must not be null, since data.Length throws first. For three vectors of Vec3Data
        /// size S, MallocN reserves 3 × S bytes, and the loop copies S bytes per element, moving
        /// dest forward by one Vec3Data each time.
        /// </summary>
        public static unsafe Vec3ArrayOwnedHandle Create (Graphene.Vec3[] data)
        {
            var size = Marshal.SizeOf<Vec3Data>();
            var ptr = (Vec3Data*) GLib.Functions.MallocN ((UIntPtr) data.Length, (UIntPtr) size);
            Vec3Data* dest = ptr;
            for (int i = 0; i < data.Length; i++) {
                // DangerousGetHandle takes no reference on the element's handle, so each element
                // must stay undisposed until its copy finishes.
                Vec3Data* src = (Vec3Data*) data [i].Handle.DangerousGetHandle ();
                System.Buffer.MemoryCopy (src, dest, size, size);
                dest++;
            }
            // The caller owns the block; disposing the result frees all the copies at once.
            return new Vec3ArrayOwnedHandle ((IntPtr) ptr);
        }

        protected override bool ReleaseHandle ()
        {
            GLib.Functions.Free (handle);
            return true;
        }
    }

    /// <summary>
    /// A single Simd4FData, so the array stride follows that struct's size.
    /// </summary>
    [StructLayout (LayoutKind.Sequential)]
    public struct Vec3Data
    {
        public Simd4FData Value;
    }
}
