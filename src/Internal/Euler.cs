/*
 * Binds the native Euler-angle functions and wraps Euler pointers in owned, unowned and managed
 * SafeHandle types. Euler holds the extern calls; several take or return an EulerOrder by value
 * and convert to or from matrices, quaternions and vectors through those types' handles.
 * EulerUnownedHandle also offers a shared handle over the zero pointer, and EulerManagedHandle
 * allocates a 32-byte EulerData with GLib and frees it with GLib.
 */
namespace Graphene.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    using static Graphene.Global;

    /// <summary>
    /// Calls that take an order pass EulerOrder by its integer value, so Default crosses as -1 and
    /// Xyz as 0.
    /// </summary>
    public class Euler
    {
        /// <summary>
        /// The marshaller wraps the returned pointer in an EulerOwnedHandle, which later frees it
        /// through the boxed-type free.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_euler_alloc")]
        [Version ("1.2")]
        public static extern EulerOwnedHandle Alloc();

        [DllImport ("Graphene", EntryPoint = "graphene_euler_get_type")]
        public static extern UIntPtr GetGType ();

        [DllImport ("Graphene", EntryPoint = "graphene_euler_equal")]
        [Version ("1.2")]
        [return: MarshalAs (UnmanagedType.I1)]
        public static extern bool Equal (EulerHandle a, EulerHandle b);

        [DllImport ("Graphene", EntryPoint = "graphene_euler_free")]
        [Version ("1.2")]
        public static extern void Free (EulerHandle e);

        [DllImport ("Graphene", EntryPoint = "graphene_euler_get_alpha")]
        [Version ("1.10")]
        public static extern float GetAlpha (EulerHandle e);

        [DllImport ("Graphene", EntryPoint = "graphene_euler_get_beta")]
        [Version ("1.10")]
        public static extern float GetBeta (EulerHandle e);

        [DllImport ("Graphene", EntryPoint = "graphene_euler_get_gamma")]
        [Version ("1.10")]
        public static extern float GetGamma (EulerHandle e);

        /// <summary>
        /// The native value comes back as an int and is cast to EulerOrder; a number outside the
        /// listed members still converts without error, so switch statements over the result need a
        /// default branch.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_euler_get_order")]
        [Version ("1.2")]
        public static extern EulerOrder GetOrder (EulerHandle e);

        [DllImport ("Graphene", EntryPoint = "graphene_euler_get_x")]
        [Version ("1.2")]
        public static extern float GetX (EulerHandle e);

        [DllImport ("Graphene", EntryPoint = "graphene_euler_get_y")]
        [Version ("1.2")]
        public static extern float GetY (EulerHandle e);

        [DllImport ("Graphene", EntryPoint = "graphene_euler_get_z")]
        [Version ("1.2")]
        public static extern float GetZ (EulerHandle e);

        /// <summary>
        /// Unlike InitWithOrder just below, this takes no order argument.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_euler_init")]
        [Version ("1.2")]
        public static extern EulerUnownedHandle Init (EulerHandle e, float x, float y, float z);

        [DllImport ("Graphene", EntryPoint = "graphene_euler_init_from_euler")]
        [Version ("1.2")]
        public static extern EulerUnownedHandle InitFromEuler (EulerHandle e, EulerHandle src);

        /// <summary>
        /// Reads the rotation out of m; order chooses which EulerOrder sequence the stored angles
        /// follow.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_euler_init_from_matrix")]
        [Version ("1.2")]
        public static extern EulerUnownedHandle InitFromMatrix (EulerHandle e, MatrixHandle m, EulerOrder order);

        [DllImport ("Graphene", EntryPoint = "graphene_euler_init_from_quaternion")]
        [Version ("1.2")]
        public static extern EulerUnownedHandle InitFromQuaternion (EulerHandle e, QuaternionHandle q, EulerOrder order);

        [DllImport ("Graphene", EntryPoint = "graphene_euler_init_from_radians")]
        [Version ("1.10")]
        public static extern EulerUnownedHandle InitFromRadians (EulerHandle e, float x, float y, float z, EulerOrder order);

        [DllImport ("Graphene", EntryPoint = "graphene_euler_init_from_vec3")]
        [Version ("1.2")]
        public static extern EulerUnownedHandle InitFromVec3 (EulerHandle e, Vec3Handle v, EulerOrder order);

        [DllImport ("Graphene", EntryPoint = "graphene_euler_init_with_order")]
        [Version ("1.2")]
        public static extern EulerUnownedHandle InitWithOrder (EulerHandle e, float x, float y, float z, EulerOrder order);

        /// <summary>
        /// Writes the angles re-expressed in order into res, which must point to writable Euler
        /// memory.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_euler_reorder")]
        [Version ("1.2")]
        public static extern void Reorder (EulerHandle e, EulerOrder order, EulerHandle res);

        /// <summary>
        /// ToMatrix, ToQuaternion and ToVec3 each write into a caller-supplied result handle
        /// instead of returning a new one.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_euler_to_matrix")]
        [Version ("1.2")]
        public static extern void ToMatrix (EulerHandle e, MatrixHandle res);

        [DllImport ("Graphene", EntryPoint = "graphene_euler_to_quaternion")]
        [Version ("1.10")]
        public static extern void ToQuaternion (EulerHandle e, QuaternionHandle res);

        [DllImport ("Graphene", EntryPoint = "graphene_euler_to_vec3")]
        [Version ("1.2")]
        public static extern void ToVec3 (EulerHandle e, Vec3Handle res);
    }

    /// <summary>
    /// The zero pointer means no Euler value, and equality and hashing use the pointer, not the
    /// angles, so compare contents with Euler.Equal.
    /// </summary>
    public abstract class EulerHandle : SafeHandle, IEquatable<EulerHandle>
    {
        public sealed override bool IsInvalid {
            get { return handle == IntPtr.Zero; }
        }

        protected EulerHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
        {
        }

        /// <summary>
        /// GObject makes the copy for the Euler GType, and the returned handle frees it with
        /// BoxedFree when released.
        /// </summary>
        public Graphene.Internal.EulerOwnedHandle OwnedCopy ()
        {
            return new Graphene.Internal.EulerOwnedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Euler.GetGType (), handle));
        }

        /// <summary>
        /// A reference-equal handle returns early; otherwise two wrappers are equal only when they
        /// hold the same address.
        /// </summary>
        public bool Equals (EulerHandle other)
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
            var backing_object = obj as EulerHandle;
            return backing_object != null && Equals (backing_object);
        }

        public override int GetHashCode ()
        {
            return handle.GetHashCode ();
        }
    }

    public class EulerUnownedHandle : EulerHandle
    {
        /// <summary>
        /// Backing field for NullHandle, filled on first read.
        /// </summary>
        static EulerUnownedHandle nullHandle = null;

        /// <summary>
        /// Every instance holds the zero pointer and frees nothing, so it does not matter which
        /// instance a caller gets if two threads build one at the same time.
        /// </summary>
        public static EulerUnownedHandle NullHandle {
            get { return nullHandle ?? (nullHandle = new EulerUnownedHandle ()); }
        }

        /// <summary>
        /// Parameterless form used by the marshaller and by NullHandle; the pointer stays zero
        /// until SetHandle runs.
        /// </summary>
        internal EulerUnownedHandle () : base (false)
        {
        }

        public EulerUnownedHandle (IntPtr ptr) : base (false)
        {
            SetHandle (ptr);
        }

        /// <summary>
        /// SafeHandle skips this for handles built with ownsHandle false, which every constructor
        /// here passes.
        /// </summary>
        protected override bool ReleaseHandle ()
        {
            throw new Exception ("UnownedHandle must not be freed");
        }
    }

    public class EulerOwnedHandle : EulerHandle
    {
        internal EulerOwnedHandle () : base (true)
        {
        }

        public EulerOwnedHandle (IntPtr ptr) : base (true)
        {
            SetHandle (ptr);
        }

        /// <summary>
        /// Copies rather than adopting ptr, so the original owner still frees its own pointer.
        /// </summary>
        public static EulerOwnedHandle FromUnowned (IntPtr ptr)
        {
            return new EulerOwnedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Euler.GetGType (), ptr));
        }

        /// <summary>
        /// Pairs with memory from Alloc or BoxedCopy; returning true tells SafeHandle the release
        /// succeeded.
        /// </summary>
        protected override bool ReleaseHandle ()
        {
            GObject.Internal.Functions.BoxedFree ((GObject.Type) Euler.GetGType (), handle);
            return true;
        }
    }

    /// <summary>
    /// Memory here comes from GLib's malloc, not from the library, which is why release differs
    /// from the owned base.
    /// </summary>
    public class EulerManagedHandle : EulerOwnedHandle
    {
        EulerManagedHandle (IntPtr handle) : base (handle)
        {
        }

        /// <summary>
        /// Writes a default EulerData into the fresh block, so the angles are zero and Order holds
        /// 0, which is Xyz, not Default.
        /// </summary>
        public static EulerManagedHandle Create ()
        {
            var ptr = GLib.Functions.Malloc ((UIntPtr) Marshal.SizeOf<EulerData>());
            Marshal.StructureToPtr<EulerData> (new EulerData (), ptr, false);
            return new EulerManagedHandle (ptr);
        }

        /// <summary>
        /// The block came from GLib's malloc, so it goes back through GLib's free instead of the
        /// boxed-type free.
        /// </summary>
        protected override bool ReleaseHandle ()
        {
            GLib.Functions.Free (handle);
            return true;
        }
    }

    // 16-byte aligned vectors pad the struct to libgraphene's size.
    [StructLayout (LayoutKind.Sequential, Size = 32)]
    public struct EulerData
    {
        /// <summary>
        /// Sequential layout puts Angles first and Order after it; Marshal.SizeOf reports 32
        /// because of the explicit Size, even if the two fields need fewer bytes.
        /// </summary>
        public Vec3Data Angles;
        public EulerOrder Order;
    }
}
