/*
 * Gives the GType lookup for Graphene's two-component vector and the handle types that own or
 * borrow its native memory. OwnedCopy and FromUnowned produce boxed copies that the new owned
 * handle frees through GObject. Unowned handles never free. Vec2ManagedHandle allocates a zeroed
 * Vec2Data with GLib and frees it with GLib. Handles compare and hash by address.
 */
namespace Graphene.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    using static Graphene.Global;

    public class Vec2
    {
        [DllImport ("Graphene", EntryPoint = "graphene_vec2_get_type")]
        public static extern UIntPtr GetGType ();
    }

    public abstract class Vec2Handle : SafeHandle, IEquatable<Vec2Handle>
    {
        public sealed override bool IsInvalid {
            get { return handle == IntPtr.Zero; }
        }

        protected Vec2Handle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
        {
        }

        /// <summary>
        /// The copy is independent of this handle, so it remains valid after this one is disposed.
        /// </summary>
        public Graphene.Internal.Vec2OwnedHandle OwnedCopy ()
        {
            return new Graphene.Internal.Vec2OwnedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Vec2.GetGType (), handle));
        }

        public bool Equals (Vec2Handle other)
        {
            if (other == null)
                return false;
            if (this == other)
                return true;
            // Compares addresses, not vector components.
            return handle.Equals (other.handle);
        }

        public override bool Equals (object obj)
        {
            if (this == obj)
                return true;
            var backing_object = obj as Vec2Handle;
            return backing_object != null && Equals (backing_object);
        }

        public override int GetHashCode ()
        {
            return handle.GetHashCode ();
        }
    }

    /// <summary>
    /// Borrows memory. No release happens because ownsHandle is false, and the throw guards that.
    /// </summary>
    public class Vec2UnownedHandle : Vec2Handle
    {
        internal Vec2UnownedHandle () : base (false)
        {
        }

        public Vec2UnownedHandle (IntPtr ptr) : base (false)
        {
            SetHandle (ptr);
        }

        protected override bool ReleaseHandle ()
        {
            throw new Exception ("UnownedHandle must not be freed");
        }
    }

    public class Vec2OwnedHandle : Vec2Handle
    {
        public Vec2OwnedHandle (IntPtr ptr) : base (true)
        {
            SetHandle (ptr);
        }

        public static Vec2OwnedHandle FromUnowned (IntPtr ptr)
        {
            // Duplicates ptr so that the handle frees only its own copy.
            return new Vec2OwnedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Vec2.GetGType (), ptr));
        }

        protected override bool ReleaseHandle ()
        {
            GObject.Internal.Functions.BoxedFree ((GObject.Type) Vec2.GetGType (), handle);
            return true;
        }
    }

    public class Vec2ManagedHandle : Vec2OwnedHandle
    {
        Vec2ManagedHandle (IntPtr handle) : base (handle)
        {
        }

        public static Vec2ManagedHandle Create ()
        {
            // Sized by Vec2Data, which holds a Simd4FData rather than two floats.
            var ptr = GLib.Functions.Malloc ((UIntPtr) Marshal.SizeOf<Vec2Data>());
            Marshal.StructureToPtr<Vec2Data> (new Vec2Data (), ptr, false);
            return new Vec2ManagedHandle (ptr);
        }

        protected override bool ReleaseHandle ()
        {
            // GLib free matches the GLib malloc in Create.
            GLib.Functions.Free (handle);
            return true;
        }
    }

    /// <summary>
    /// One Simd4FData field, so the layout of that struct decides the size and alignment of a Vec2.
    /// </summary>
    [StructLayout (LayoutKind.Sequential)]
    public struct Vec2Data
    {
        public Simd4FData Value;
    }
}
