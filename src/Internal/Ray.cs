/*
 * Supplies the GType lookup for Graphene's ray and the SafeHandle types that own its native
 * memory. Owned handles free through GObject's boxed free. The managed subclass allocates a zeroed
 * RayData with GLib malloc and frees it with GLib free. Equality and hashing use the pointer
 * address.
 */
namespace Graphene.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    using static Graphene.Global;

    public class Ray
    {
        [DllImport ("Graphene", EntryPoint = "graphene_ray_get_type")]
        public static extern UIntPtr GetGType ();
    }

    /// <summary>
    /// A zero pointer means invalid, so release is skipped for handles that never received memory.
    /// </summary>
    public abstract class RayHandle : SafeHandle, IEquatable<RayHandle>
    {
        public sealed override bool IsInvalid {
            get { return handle == IntPtr.Zero; }
        }

        protected RayHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
        {
        }

        public bool Equals (RayHandle other)
        {
            if (other == null)
                return false;
            if (this == other)
                return true;
            // Address equality: equal rays at two addresses are different handles.
            return handle.Equals (other.handle);
        }

        public override bool Equals (object obj)
        {
            if (this == obj)
                return true;
            var backing_object = obj as RayHandle;
            return backing_object != null && Equals (backing_object);
        }

        public override int GetHashCode ()
        {
            return handle.GetHashCode ();
        }
    }

    public class RayOwnedHandle : RayHandle
    {
        public RayOwnedHandle (IntPtr ptr) : base (true)
        {
            SetHandle (ptr);
        }

        /// <summary>
        /// Copies first, so disposing the result leaves ptr untouched.
        /// </summary>
        public static RayOwnedHandle FromUnowned (IntPtr ptr)
        {
            return new RayOwnedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Ray.GetGType (), ptr));
        }

        protected override bool ReleaseHandle ()
        {
            GObject.Internal.Functions.BoxedFree ((GObject.Type) Ray.GetGType (), handle);
            return true;
        }
    }

    public class RayManagedHandle : RayOwnedHandle
    {
        RayManagedHandle (IntPtr handle) : base (handle)
        {
        }

        public static RayManagedHandle Create ()
        {
            var ptr = GLib.Functions.Malloc ((UIntPtr) Marshal.SizeOf<RayData>());
            // Sized to RayData and zero-filled, so origin and direction both start at zero.
            Marshal.StructureToPtr<RayData> (new RayData (), ptr, false);
            return new RayManagedHandle (ptr);
        }

        /// <summary>
        /// Overrides the base's boxed free because this block came from GLib malloc, not from
        /// GObject.
        /// </summary>
        protected override bool ReleaseHandle ()
        {
            GLib.Functions.Free (handle);
            return true;
        }
    }

    /// <summary>
    /// Origin then Direction, each a Vec3Data, in native order.
    /// </summary>
    [StructLayout (LayoutKind.Sequential)]
    public struct RayData
    {
        public Vec3Data Origin;
        public Vec3Data Direction;
    }
}
