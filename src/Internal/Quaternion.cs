/*
 * Provides the GType lookup for Graphene's quaternion and the handle types that manage its native
 * memory. Owned handles free through GObject's boxed free, unowned handles never free, and the
 * managed handle allocates and frees a zeroed QuaternionData with GLib. FromUnowned copies
 * borrowed memory so the result can be freed independently. Handles compare and hash by pointer
 * address.
 */
namespace Graphene.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    using static Graphene.Global;

    public class Quaternion
    {
        [DllImport ("Graphene", EntryPoint = "graphene_quaternion_get_type")]
        public static extern UIntPtr GetGType ();
    }

    /// <summary>
    /// A handle is invalid exactly when its pointer is zero.
    /// </summary>
    public abstract class QuaternionHandle : SafeHandle, IEquatable<QuaternionHandle>
    {
        public sealed override bool IsInvalid {
            get { return handle == IntPtr.Zero; }
        }

        protected QuaternionHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
        {
        }

        public bool Equals (QuaternionHandle other)
        {
            if (other == null)
                return false;
            if (this == other)
                return true;
            // Compares addresses, not the four components.
            return handle.Equals (other.handle);
        }

        public override bool Equals (object obj)
        {
            if (this == obj)
                return true;
            var backing_object = obj as QuaternionHandle;
            return backing_object != null && Equals (backing_object);
        }

        public override int GetHashCode ()
        {
            return handle.GetHashCode ();
        }
    }

    public class QuaternionUnownedHandle : QuaternionHandle
    {
        static QuaternionUnownedHandle nullHandle = null;

        /// <summary>
        /// Created on first access and reused afterwards. Its pointer stays zero, so it reports
        /// IsInvalid.
        /// </summary>
        public static QuaternionUnownedHandle NullHandle {
            get { return nullHandle ?? (nullHandle = new QuaternionUnownedHandle ()); }
        }

        internal QuaternionUnownedHandle () : base (false)
        {
        }

        public QuaternionUnownedHandle (IntPtr ptr) : base (false)
        {
            SetHandle (ptr);
        }

        /// <summary>
        /// Unreachable while ownsHandle is false; the throw exposes any path that would free
        /// borrowed memory.
        /// </summary>
        protected override bool ReleaseHandle ()
        {
            throw new Exception ("UnownedHandle must not be freed");
        }
    }

    public class QuaternionOwnedHandle : QuaternionHandle
    {
        public QuaternionOwnedHandle (IntPtr ptr) : base (true)
        {
            SetHandle (ptr);
        }

        public static QuaternionOwnedHandle FromUnowned (IntPtr ptr)
        {
            // The boxed copy detaches the result from ptr, which its owner may free at any time.
            return new QuaternionOwnedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Quaternion.GetGType (), ptr));
        }

        protected override bool ReleaseHandle ()
        {
            // Frees through the boxed type, so memory from BoxedCopy or libgraphene is returned
            // the way it was obtained.
            GObject.Internal.Functions.BoxedFree ((GObject.Type) Quaternion.GetGType (), handle);
            return true;
        }
    }

    public class QuaternionManagedHandle : QuaternionOwnedHandle
    {
        QuaternionManagedHandle (IntPtr handle) : base (handle)
        {
        }

        public static QuaternionManagedHandle Create ()
        {
            var ptr = GLib.Functions.Malloc ((UIntPtr) Marshal.SizeOf<QuaternionData>());
            // Zero-fills X, Y, Z and W in the new allocation.
            Marshal.StructureToPtr<QuaternionData> (new QuaternionData (), ptr, false);
            return new QuaternionManagedHandle (ptr);
        }

        protected override bool ReleaseHandle ()
        {
            GLib.Functions.Free (handle);
            return true;
        }
    }

    /// <summary>
    /// Must match the native layout: X, Y, Z and W as consecutive floats.
    /// </summary>
    [StructLayout (LayoutKind.Sequential)]
    public struct QuaternionData
    {
        public float X;
        public float Y;
        public float Z;
        public float W;
    }
}
