/*
 * Declares the GType lookup for Graphene's four-component vector along with its handle types.
 * Owned handles, including those from OwnedCopy and FromUnowned, free through GObject's boxed
 * free, and unowned handles never free. Vec4ManagedHandle allocates a zeroed Vec4Data with GLib
 * and returns it with GLib free. Equality and hashing go by pointer address.
 */
namespace Graphene.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    using static Graphene.Global;

    public class Vec4
    {
        [DllImport ("Graphene", EntryPoint = "graphene_vec4_get_type")]
        public static extern UIntPtr GetGType ();
    }

    public abstract class Vec4Handle : SafeHandle, IEquatable<Vec4Handle>
    {
        public sealed override bool IsInvalid {
            get { return handle == IntPtr.Zero; }
        }

        protected Vec4Handle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
        {
        }

        public Graphene.Internal.Vec4OwnedHandle OwnedCopy ()
        {
            // Duplicates the boxed value so the result has its own lifetime.
            return new Graphene.Internal.Vec4OwnedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Vec4.GetGType (), handle));
        }

        public bool Equals (Vec4Handle other)
        {
            if (other == null)
                return false;
            if (this == other)
                return true;
            // True only for handles pointing at the same address.
            return handle.Equals (other.handle);
        }

        public override bool Equals (object obj)
        {
            if (this == obj)
                return true;
            var backing_object = obj as Vec4Handle;
            return backing_object != null && Equals (backing_object);
        }

        public override int GetHashCode ()
        {
            return handle.GetHashCode ();
        }
    }

    /// <summary>
    /// For memory owned elsewhere; never released by this handle.
    /// </summary>
    public class Vec4UnownedHandle : Vec4Handle
    {
        internal Vec4UnownedHandle () : base (false)
        {
        }

        public Vec4UnownedHandle (IntPtr ptr) : base (false)
        {
            SetHandle (ptr);
        }

        protected override bool ReleaseHandle ()
        {
            // ownsHandle is false, so SafeHandle does not call this; the exception marks a broken
            // ownership rule.
            throw new Exception ("UnownedHandle must not be freed");
        }
    }

    public class Vec4OwnedHandle : Vec4Handle
    {
        public Vec4OwnedHandle (IntPtr ptr) : base (true)
        {
            SetHandle (ptr);
        }

        public static Vec4OwnedHandle FromUnowned (IntPtr ptr)
        {
            // The copy lets the caller drop ptr's owner without invalidating this handle.
            return new Vec4OwnedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Vec4.GetGType (), ptr));
        }

        protected override bool ReleaseHandle ()
        {
            GObject.Internal.Functions.BoxedFree ((GObject.Type) Vec4.GetGType (), handle);
            return true;
        }
    }

    public class Vec4ManagedHandle : Vec4OwnedHandle
    {
        Vec4ManagedHandle (IntPtr handle) : base (handle)
        {
        }

        public static Vec4ManagedHandle Create ()
        {
            // Allocates a Vec4Data and zero-fills it.
            var ptr = GLib.Functions.Malloc ((UIntPtr) Marshal.SizeOf<Vec4Data>());
            Marshal.StructureToPtr<Vec4Data> (new Vec4Data (), ptr, false);
            return new Vec4ManagedHandle (ptr);
        }

        protected override bool ReleaseHandle ()
        {
            GLib.Functions.Free (handle);
            return true;
        }
    }

    /// <summary>
    /// Same single Simd4FData field as Vec2Data and Vec3Data, so the three structs share one size.
    /// </summary>
    [StructLayout (LayoutKind.Sequential)]
    public struct Vec4Data
    {
        public Simd4FData Value;
    }
}
