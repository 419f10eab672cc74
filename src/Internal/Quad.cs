/*
 * Declares the native entry points for Graphene's quadrilateral and the SafeHandle wrappers that
 * own or borrow its memory. Native results become QuadOwnedHandle or QuadUnownedHandle depending
 * on who must free them. OwnedCopy and FromUnowned turn a borrowed pointer into an owned boxed
 * copy through GObject. QuadManagedHandle instead allocates a zeroed QuadData with GLib and frees
 * it with GLib rather than through the boxed type. Every handle compares and hashes by pointer
 * address.
 */
namespace Graphene.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    using static Graphene.Global;

    public class Quad
    {
        /// <summary>
        /// Returned as an owned handle, so the quad is released through BoxedFree when the handle
        /// is disposed or finalized.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_quad_alloc")]
        [Version ("1.0")]
        public static extern QuadOwnedHandle Alloc();

        [DllImport ("Graphene", EntryPoint = "graphene_quad_get_type")]
        public static extern UIntPtr GetGType ();

        [DllImport ("Graphene", EntryPoint = "graphene_quad_bounds")]
        [Version ("1.0")]
        public static extern void Bounds (QuadHandle q, RectHandle r);

        /// <summary>
        /// The native result is a one-byte boolean; without I1 the marshaller would read a
        /// four-byte value.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_quad_contains")]
        [Version ("1.0")]
        [return: MarshalAs (UnmanagedType.I1)]
        public static extern bool Contains (QuadHandle q, PointHandle p);

        /// <summary>
        /// Frees the memory behind q directly, so an owned handle passed here must not release that
        /// memory a second time afterwards.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_quad_free")]
        [Version ("1.0")]
        public static extern void Free (QuadHandle q);

        /// <summary>
        /// The result is wrapped unowned, so disposing it frees nothing; its memory stays under
        /// native control.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_quad_get_point")]
        [Version ("1.0")]
        public static extern PointUnownedHandle GetPoint (QuadHandle q, uint index);

        /// <summary>
        /// The returned handle is unowned; callers that keep the result should wrap it with
        /// OwnedCopy.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_quad_init")]
        [Version ("1.0")]
        public static extern QuadUnownedHandle Init (QuadHandle q, PointHandle p1, PointHandle p2, PointHandle p3, PointHandle p4);

        [DllImport ("Graphene", EntryPoint = "graphene_quad_init_from_rect")]
        [Version ("1.0")]
        public static extern QuadUnownedHandle InitFromRect (QuadHandle q, RectHandle r);
    }

    /// <summary>
    /// Base for all quad handles. A zero pointer marks the handle invalid, and SafeHandle skips
    /// release for invalid handles.
    /// </summary>
    public abstract class QuadHandle : SafeHandle, IEquatable<QuadHandle>
    {
        public sealed override bool IsInvalid {
            get { return handle == IntPtr.Zero; }
        }

        protected QuadHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
        {
        }

        /// <summary>
        /// Asks GObject to duplicate the boxed value, so the copy stays valid after this handle is
        /// released.
        /// </summary>
        public Graphene.Internal.QuadOwnedHandle OwnedCopy ()
        {
            return new Graphene.Internal.QuadOwnedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Quad.GetGType (), handle));
        }

        /// <summary>
        /// Two handles are equal when they wrap the same native address, so two quads with
        /// identical corners at different addresses compare unequal.
        /// </summary>
        public bool Equals (QuadHandle other)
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
            var backing_object = obj as QuadHandle;
            // Any object that is not a quad handle, including null, yields false here.
            return backing_object != null && Equals (backing_object);
        }

        public override int GetHashCode ()
        {
            return handle.GetHashCode ();
        }
    }

    /// <summary>
    /// Wraps memory owned elsewhere. Because ownsHandle is false, SafeHandle never calls
    /// ReleaseHandle, and the throw only fires if that contract is broken.
    /// </summary>
    public class QuadUnownedHandle : QuadHandle
    {
        internal QuadUnownedHandle () : base (false)
        {
        }

        public QuadUnownedHandle (IntPtr ptr) : base (false)
        {
            SetHandle (ptr);
        }

        protected override bool ReleaseHandle ()
        {
            throw new Exception ("UnownedHandle must not be freed");
        }
    }

    /// <summary>
    /// Owns its memory and returns it through GObject's boxed free for the quad GType.
    /// </summary>
    public class QuadOwnedHandle : QuadHandle
    {
        internal QuadOwnedHandle () : base (true)
        {
        }

        public QuadOwnedHandle (IntPtr ptr) : base (true)
        {
            SetHandle (ptr);
        }

        /// <summary>
        /// Copies the borrowed pointer first, so the new handle owns memory it may free without
        /// touching the original.
        /// </summary>
        public static QuadOwnedHandle FromUnowned (IntPtr ptr)
        {
            return new QuadOwnedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Quad.GetGType (), ptr));
        }

        protected override bool ReleaseHandle ()
        {
            GObject.Internal.Functions.BoxedFree ((GObject.Type) Quad.GetGType (), handle);
            return true;
        }
    }

    /// <summary>
    /// Created from managed code rather than by libgraphene. Its memory comes from GLib malloc and
    /// goes back through GLib free.
    /// </summary>
    public class QuadManagedHandle : QuadOwnedHandle
    {
        QuadManagedHandle (IntPtr handle) : base (handle)
        {
        }

        public static QuadManagedHandle Create ()
        {
            var ptr = GLib.Functions.Malloc ((UIntPtr) Marshal.SizeOf<QuadData>());
            // Writes a default QuadData into the fresh block so all four points start at zero;
            // false because there is no old content to destroy.
            Marshal.StructureToPtr<QuadData> (new QuadData (), ptr, false);
            return new QuadManagedHandle (ptr);
        }

        protected override bool ReleaseHandle ()
        {
            GLib.Functions.Free (handle);
            return true;
        }
    }

    /// <summary>
    /// Sequential layout keeps the fields in native order: four PointData corners, P1 to P4.
    /// </summary>
    [StructLayout (LayoutKind.Sequential)]
    public struct QuadData
    {
        public PointData P1;
        public PointData P2;
        public PointData P3;
        public PointData P4;
    }
}
