/*
 * Exposes libgraphene's plane functions to C# through P/Invoke and wraps native plane pointers in
 * SafeHandle subclasses that decide who frees them. PlaneHandle holds the pointer and defines
 * pointer-based equality. PlaneUnownedHandle never frees, PlaneOwnedHandle releases through the
 * GObject boxed free for the plane GType, and PlaneManagedHandle frees memory it got from GLib's
 * allocator. Init functions fill an existing plane passed as p, while Negate, Normalize and
 * Transform write into a separate res plane that must already be allocated, for example with Alloc
 * or PlaneManagedHandle.Create.
 */
namespace Graphene.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    using static Graphene.Global;

    public class Plane
    {
        /// <summary>
        /// Returns an owned handle, so the native memory is released through BoxedFree when the
        /// handle is disposed or finalized.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_plane_alloc")]
        [Version ("1.2")]
        public static extern PlaneOwnedHandle Alloc();

        [DllImport ("Graphene", EntryPoint = "graphene_plane_get_type")]
        public static extern UIntPtr GetGType ();

        [DllImport ("Graphene", EntryPoint = "graphene_plane_distance")]
        [Version ("1.2")]
        public static extern float Distance (PlaneHandle p, Point3DHandle point);

        /// <summary>
        /// The native result is a one-byte C bool, and I1 makes the marshaller read one byte
        /// instead of the default four-byte Win32 BOOL.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_plane_equal")]
        [Version ("1.2")]
        [return: MarshalAs (UnmanagedType.I1)]
        public static extern bool Equal (PlaneHandle a, PlaneHandle b);

        [DllImport ("Graphene", EntryPoint = "graphene_plane_free")]
        [Version ("1.2")]
        public static extern void Free (PlaneHandle p);

        [DllImport ("Graphene", EntryPoint = "graphene_plane_get_constant")]
        [Version ("1.2")]
        public static extern float GetConstant (PlaneHandle p);

        [DllImport ("Graphene", EntryPoint = "graphene_plane_get_normal")]
        [Version ("1.2")]
        public static extern void GetNormal (PlaneHandle p, Vec3Handle normal);

        /// <summary>
        /// The returned handle is unowned, so disposing it never frees anything, and ownership
        /// stays with whatever handle was passed as p.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_plane_init")]
        [Version ("1.2")]
        public static extern PlaneUnownedHandle Init (PlaneHandle p, Vec3Handle normal, float constant);

        [DllImport ("Graphene", EntryPoint = "graphene_plane_init_from_plane")]
        [Version ("1.2")]
        public static extern PlaneUnownedHandle InitFromPlane (PlaneHandle p, PlaneHandle src);

        [DllImport ("Graphene", EntryPoint = "graphene_plane_init_from_point")]
        [Version ("1.2")]
        public static extern PlaneUnownedHandle InitFromPoint (PlaneHandle p, Vec3Handle normal, Point3DHandle point);

        [DllImport ("Graphene", EntryPoint = "graphene_plane_init_from_points")]
        [Version ("1.2")]
        public static extern PlaneUnownedHandle InitFromPoints (PlaneHandle p, Point3DHandle a, Point3DHandle b, Point3DHandle c);

        [DllImport ("Graphene", EntryPoint = "graphene_plane_init_from_vec4")]
        [Version ("1.2")]
        public static extern PlaneUnownedHandle InitFromVec4 (PlaneHandle p, Vec4Handle src);

        /// <summary>
        /// res receives the result and must point to allocated plane storage before the call.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_plane_negate")]
        [Version ("1.2")]
        public static extern void Negate (PlaneHandle p, PlaneHandle res);

        [DllImport ("Graphene", EntryPoint = "graphene_plane_normalize")]
        [Version ("1.2")]
        public static extern void Normalize (PlaneHandle p, PlaneHandle res);

        [DllImport ("Graphene", EntryPoint = "graphene_plane_transform")]
        [Version ("1.10")]
        public static extern void Transform (PlaneHandle p, MatrixHandle matrix, MatrixHandle normalMatrix, PlaneHandle res);
    }

    public abstract class PlaneHandle : SafeHandle, IEquatable<PlaneHandle>
    {
        /// <summary>
        /// A zero pointer counts as invalid, so SafeHandle skips ReleaseHandle for handles that
        /// were never set.
        /// </summary>
        public sealed override bool IsInvalid {
            get { return handle == IntPtr.Zero; }
        }

        protected PlaneHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
        {
        }

        /// <summary>
        /// Duplicates the native plane with BoxedCopy using the plane GType, giving a handle that
        /// owns and frees its own copy independently of this one.
        /// </summary>
        public Graphene.Internal.PlaneOwnedHandle OwnedCopy ()
        {
            return new Graphene.Internal.PlaneOwnedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Plane.GetGType (), handle));
        }

        /// <summary>
        /// Compares pointer identity, not plane values: handles to two distinct planes with the
        /// same normal and constant are unequal here, while Plane.Equal compares contents.
        /// </summary>
        public bool Equals (PlaneHandle other)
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
            var backing_object = obj as PlaneHandle;
            return backing_object != null && Equals (backing_object);
        }

        public override int GetHashCode ()
        {
            return handle.GetHashCode ();
        }
    }

    public class PlaneUnownedHandle : PlaneHandle
    {
        internal PlaneUnownedHandle () : base (false)
        {
        }

        public PlaneUnownedHandle (IntPtr ptr) : base (false)
        {
            SetHandle (ptr);
        }

        /// <summary>
        /// The base constructor passes ownsHandle false, so SafeHandle does not call this during
        /// normal disposal, and the throw flags any other path that reaches it.
        /// </summary>
        protected override bool ReleaseHandle ()
        {
            throw new Exception ("UnownedHandle must not be freed");
        }
    }

    public class PlaneOwnedHandle : PlaneHandle
    {
        internal PlaneOwnedHandle () : base (true)
        {
        }

        public PlaneOwnedHandle (IntPtr ptr) : base (true)
        {
            SetHandle (ptr);
        }

        /// <summary>
        /// Copies the given pointer instead of adopting it, so the caller keeps its original and
        /// the new handle frees only the copy.
        /// </summary>
        public static PlaneOwnedHandle FromUnowned (IntPtr ptr)
        {
            return new PlaneOwnedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Plane.GetGType (), ptr));
        }

        protected override bool ReleaseHandle ()
        {
            GObject.Internal.Functions.BoxedFree ((GObject.Type) Plane.GetGType (), handle);
            return true;
        }
    }

    public class PlaneManagedHandle : PlaneOwnedHandle
    {
        PlaneManagedHandle (IntPtr handle) : base (handle)
        {
        }

        /// <summary>
        /// Allocates Marshal.SizeOf&lt;PlaneData&gt;() bytes, 32 per the struct layout, with GLib's
        /// allocator and zero-fills them by marshalling a default PlaneData, so the plane starts
        /// with a zero normal and constant.
        /// </summary>
        public static PlaneManagedHandle Create ()
        {
            var ptr = GLib.Functions.Malloc ((UIntPtr) Marshal.SizeOf<PlaneData>());
            Marshal.StructureToPtr<PlaneData> (new PlaneData (), ptr, false);
            return new PlaneManagedHandle (ptr);
        }

        /// <summary>
        /// This memory came from GLib.Functions.Malloc rather than a boxed copy, so it is returned
        /// with GLib.Functions.Free instead of the inherited BoxedFree.
        /// </summary>
        protected override bool ReleaseHandle ()
        {
            GLib.Functions.Free (handle);
            return true;
        }
    }

    // 16-byte aligned vectors pad the struct to libgraphene's size.
    [StructLayout (LayoutKind.Sequential, Size = 32)]
    public struct PlaneData
    {
        public Vec3Data Normal;
        public float Constant;
    }
}
