/*
 * Binds the native frustum functions and wraps frustum pointers in SafeHandle types that differ in
 * who frees the memory. A frustum is built from six planes or from one matrix, then tested against
 * points, boxes and spheres whose handles come from their own binding classes. FrustumOwnedHandle
 * frees through the boxed-type free for the frustum GType, FrustumManagedHandle frees with GLib,
 * and FrustumUnownedHandle never frees.
 */
namespace Graphene.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    using static Graphene.Global;

    public class Frustum
    {
        /// <summary>
        /// Returns an owned handle, so the frustum is released through BoxedFree when that handle
        /// is disposed or finalized.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_frustum_alloc")]
        [Version ("1.2")]
        public static extern FrustumOwnedHandle Alloc();

        [DllImport ("Graphene", EntryPoint = "graphene_frustum_get_type")]
        public static extern UIntPtr GetGType ();

        /// <summary>
        /// Each bool result in this class is read as a single byte to match the native bool.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_frustum_contains_point")]
        [Version ("1.2")]
        [return: MarshalAs (UnmanagedType.I1)]
        public static extern bool ContainsPoint (FrustumHandle f, Point3DHandle point);

        /// <summary>
        /// Compares frustum contents, unlike FrustumHandle.Equals, which compares only pointers.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_frustum_equal")]
        [Version ("1.6")]
        [return: MarshalAs (UnmanagedType.I1)]
        public static extern bool Equal (FrustumHandle a, FrustumHandle b);

        [DllImport ("Graphene", EntryPoint = "graphene_frustum_free")]
        [Version ("1.2")]
        public static extern void Free (FrustumHandle f);

        /// <summary>
        /// Takes six plane handles in a fixed order; FrustumData stores its six planes in the same
        /// P0 to P5 sequence.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_frustum_init")]
        [Version ("1.2")]
        public static extern FrustumUnownedHandle Init (FrustumHandle f, PlaneHandle p0, PlaneHandle p1, PlaneHandle p2, PlaneHandle p3, PlaneHandle p4, PlaneHandle p5);

        [DllImport ("Graphene", EntryPoint = "graphene_frustum_init_from_frustum")]
        [Version ("1.2")]
        public static extern FrustumUnownedHandle InitFromFrustum (FrustumHandle f, FrustumHandle src);

        /// <summary>
        /// Derives all six planes from one matrix instead of taking them as arguments.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_frustum_init_from_matrix")]
        [Version ("1.2")]
        public static extern FrustumUnownedHandle InitFromMatrix (FrustumHandle f, MatrixHandle matrix);

        /// <summary>
        /// box is a BoxHandle from the box bindings, so an owned, unowned or managed box can be
        /// tested alike.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_frustum_intersects_box")]
        [Version ("1.2")]
        [return: MarshalAs (UnmanagedType.I1)]
        public static extern bool IntersectsBox (FrustumHandle f, BoxHandle box);

        [DllImport ("Graphene", EntryPoint = "graphene_frustum_intersects_sphere")]
        [Version ("1.2")]
        [return: MarshalAs (UnmanagedType.I1)]
        public static extern bool IntersectsSphere (FrustumHandle f, SphereHandle sphere);
    }

    /// <summary>
    /// The zero pointer means no frustum; a handle begins there and holds it until a real address
    /// is stored.
    /// </summary>
    public abstract class FrustumHandle : SafeHandle, IEquatable<FrustumHandle>
    {
        public sealed override bool IsInvalid {
            get { return handle == IntPtr.Zero; }
        }

        protected FrustumHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
        {
        }

        /// <summary>
        /// GObject copies the frustum for its GType, and the owned result frees the copy with
        /// BoxedFree.
        /// </summary>
        public Graphene.Internal.FrustumOwnedHandle OwnedCopy ()
        {
            return new Graphene.Internal.FrustumOwnedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Frustum.GetGType (), handle));
        }

        /// <summary>
        /// Address comparison only: two separate frustums with equal planes are not equal here.
        /// </summary>
        public bool Equals (FrustumHandle other)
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
            var backing_object = obj as FrustumHandle;
            return backing_object != null && Equals (backing_object);
        }

        public override int GetHashCode ()
        {
            return handle.GetHashCode ();
        }
    }

    /// <summary>
    /// Wraps a frustum the caller does not own, such as one returned from an init call.
    /// </summary>
    public class FrustumUnownedHandle : FrustumHandle
    {
        /// <summary>
        /// The marshaller uses this parameterless constructor when a native call returns an unowned
        /// frustum.
        /// </summary>
        internal FrustumUnownedHandle () : base (false)
        {
        }

        public FrustumUnownedHandle (IntPtr ptr) : base (false)
        {
            SetHandle (ptr);
        }

        /// <summary>
        /// Never reached in normal use, since the base is built with ownsHandle false and
        /// SafeHandle then skips release.
        /// </summary>
        protected override bool ReleaseHandle ()
        {
            throw new Exception ("UnownedHandle must not be freed");
        }
    }

    /// <summary>
    /// The marshaller builds this type for Alloc, handing the frustum's lifetime to the handle.
    /// </summary>
    public class FrustumOwnedHandle : FrustumHandle
    {
        internal FrustumOwnedHandle () : base (true)
        {
        }

        public FrustumOwnedHandle (IntPtr ptr) : base (true)
        {
            SetHandle (ptr);
        }

        /// <summary>
        /// Copies so that ptr remains the responsibility of its original owner.
        /// </summary>
        public static FrustumOwnedHandle FromUnowned (IntPtr ptr)
        {
            return new FrustumOwnedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Frustum.GetGType (), ptr));
        }

        /// <summary>
        /// Frees memory from Alloc or BoxedCopy through the boxed-type free for the frustum GType.
        /// </summary>
        protected override bool ReleaseHandle ()
        {
            GObject.Internal.Functions.BoxedFree ((GObject.Type) Frustum.GetGType (), handle);
            return true;
        }
    }

    /// <summary>
    /// Holds a frustum whose memory was allocated by GLib in Create, not by the library.
    /// </summary>
    public class FrustumManagedHandle : FrustumOwnedHandle
    {
        FrustumManagedHandle (IntPtr handle) : base (handle)
        {
        }

        /// <summary>
        /// Allocates room for six zeroed planes; the frustum stays all zero until an init call
        /// fills it.
        /// </summary>
        public static FrustumManagedHandle Create ()
        {
            var ptr = GLib.Functions.Malloc ((UIntPtr) Marshal.SizeOf<FrustumData>());
            Marshal.StructureToPtr<FrustumData> (new FrustumData (), ptr, false);
            return new FrustumManagedHandle (ptr);
        }

        /// <summary>
        /// Memory from GLib's malloc is returned through GLib's free.
        /// </summary>
        protected override bool ReleaseHandle ()
        {
            GLib.Functions.Free (handle);
            return true;
        }
    }

    /// <summary>
    /// Field order follows the native struct: six PlaneData values back to back, with the total
    /// size taken from PlaneData.
    /// </summary>
    [StructLayout (LayoutKind.Sequential)]
    public struct FrustumData
    {
        public PlaneData P0;
        public PlaneData P1;
        public PlaneData P2;
        public PlaneData P3;
        public PlaneData P4;
        public PlaneData P5;
    }
}
