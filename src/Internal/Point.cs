/*
 * Binds libgraphene's 2D point functions through P/Invoke and wraps native point pointers in
 * SafeHandle types that follow the same ownership scheme as the plane bindings. Unowned handles
 * never free, owned handles free through the point GType's boxed free, and managed handles free
 * GLib-allocated memory. PointHandle adds GetX, SetX, GetY and SetY, which marshal PointData to
 * and from the pointer, so changes are visible to any native call that uses the same point.
 */
namespace Graphene.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    using static Graphene.Global;

    public class Point
    {
        [DllImport ("Graphene", EntryPoint = "graphene_point_alloc")]
        [Version ("1.0")]
        public static extern PointOwnedHandle Alloc();

        [DllImport ("Graphene", EntryPoint = "graphene_point_get_type")]
        public static extern UIntPtr GetGType ();

        /// <summary>
        /// The returned pointer belongs to the library, so it is wrapped unowned and must never be
        /// freed.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_point_zero")]
        [Version ("1.0")]
        public static extern PointUnownedHandle Zero();

        /// <summary>
        /// dX and dY are out parameters, so the marshaller always supplies pointers for the
        /// per-axis differences that come back alongside the returned distance.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_point_distance")]
        [Version ("1.0")]
        public static extern float Distance (PointHandle a, PointHandle b, out float dX, out float dY);

        [DllImport ("Graphene", EntryPoint = "graphene_point_equal")]
        [Version ("1.0")]
        [return: MarshalAs (UnmanagedType.I1)]
        public static extern bool Equal (PointHandle a, PointHandle b);

        [DllImport ("Graphene", EntryPoint = "graphene_point_free")]
        [Version ("1.0")]
        public static extern void Free (PointHandle p);

        [DllImport ("Graphene", EntryPoint = "graphene_point_init")]
        [Version ("1.0")]
        public static extern PointUnownedHandle Init (PointHandle p, float x, float y);

        [DllImport ("Graphene", EntryPoint = "graphene_point_init_from_point")]
        [Version ("1.0")]
        public static extern PointUnownedHandle InitFromPoint (PointHandle p, PointHandle src);

        [DllImport ("Graphene", EntryPoint = "graphene_point_init_from_vec2")]
        [Version ("1.4")]
        public static extern PointUnownedHandle InitFromVec2 (PointHandle p, Vec2Handle src);

        /// <summary>
        /// factor is a double although the coordinates are floats, and res receives the
        /// interpolated point, so it must be allocated beforehand.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_point_interpolate")]
        [Version ("1.0")]
        public static extern void Interpolate (PointHandle a, PointHandle b, double factor, PointHandle res);

        /// <summary>
        /// epsilon is the tolerance for the comparison, and I1 reads the one-byte native bool.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_point_near")]
        [Version ("1.0")]
        [return: MarshalAs (UnmanagedType.I1)]
        public static extern bool Near (PointHandle a, PointHandle b, float epsilon);

        [DllImport ("Graphene", EntryPoint = "graphene_point_to_vec2")]
        [Version ("1.4")]
        public static extern void ToVec2 (PointHandle p, Vec2Handle v);
    }

    public abstract class PointHandle : SafeHandle, IEquatable<PointHandle>
    {
        public sealed override bool IsInvalid {
            get { return handle == IntPtr.Zero; }
        }

        protected PointHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
        {
        }

        public Graphene.Internal.PointOwnedHandle OwnedCopy ()
        {
            return new Graphene.Internal.PointOwnedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Point.GetGType (), handle));
        }

        /// <summary>
        /// Throws InvalidOperationException once the handle is closed or holds zero, instead of
        /// dereferencing a dead pointer; otherwise it copies the whole struct out and returns X.
        /// </summary>
        public float GetX ()
        {
            if (IsClosed || IsInvalid)
                throw new InvalidOperationException ("Handle is closed or invalid");
            return Marshal.PtrToStructure<PointData> (handle).X;
        }

        /// <summary>
        /// Read-modify-write: the full struct is copied out, X is replaced and the struct is
        /// written back, so Y is preserved. For a point (1, 2), SetX(5) reads {1, 2} and writes {5,
        /// 2}. fDeleteOld is false because PointData holds only floats, so there is nothing to
        /// release.
        /// </summary>
        public void SetX (float value)
        {
            if (IsClosed || IsInvalid)
                throw new InvalidOperationException ("Handle is closed or invalid");
            var data = Marshal.PtrToStructure<PointData> (handle);
            data.X = value;
            Marshal.StructureToPtr (data, handle, false);
        }

        public float GetY ()
        {
            if (IsClosed || IsInvalid)
                throw new InvalidOperationException ("Handle is closed or invalid");
            return Marshal.PtrToStructure<PointData> (handle).Y;
        }

        public void SetY (float value)
        {
            if (IsClosed || IsInvalid)
                throw new InvalidOperationException ("Handle is closed or invalid");
            var data = Marshal.PtrToStructure<PointData> (handle);
            data.Y = value;
            Marshal.StructureToPtr (data, handle, false);
        }

        /// <summary>
        /// Compares pointers only; use Point.Equal or Point.Near to compare coordinates.
        /// </summary>
        public bool Equals (PointHandle other)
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
            var backing_object = obj as PointHandle;
            return backing_object != null && Equals (backing_object);
        }

        public override int GetHashCode ()
        {
            return handle.GetHashCode ();
        }
    }

    public class PointUnownedHandle : PointHandle
    {
        /// <summary>
        /// Created lazily on first access and then shared. Its pointer stays zero, so it is invalid
        /// and marshals as a null point pointer.
        /// </summary>
        static PointUnownedHandle nullHandle = null;

        public static PointUnownedHandle NullHandle {
            get { return nullHandle ?? (nullHandle = new PointUnownedHandle ()); }
        }

        internal PointUnownedHandle () : base (false)
        {
        }

        public PointUnownedHandle (IntPtr ptr) : base (false)
        {
            SetHandle (ptr);
        }

        /// <summary>
        /// ownsHandle is false, so normal disposal never reaches this throw.
        /// </summary>
        protected override bool ReleaseHandle ()
        {
            throw new Exception ("UnownedHandle must not be freed");
        }
    }

    public class PointOwnedHandle : PointHandle
    {
        internal PointOwnedHandle () : base (true)
        {
        }

        public PointOwnedHandle (IntPtr ptr) : base (true)
        {
            SetHandle (ptr);
        }

        /// <summary>
        /// BoxedCopy makes a private duplicate, so the caller's pointer stays valid and untouched
        /// when this handle is released.
        /// </summary>
        public static PointOwnedHandle FromUnowned (IntPtr ptr)
        {
            return new PointOwnedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Point.GetGType (), ptr));
        }

        protected override bool ReleaseHandle ()
        {
            GObject.Internal.Functions.BoxedFree ((GObject.Type) Point.GetGType (), handle);
            return true;
        }
    }

    public class PointManagedHandle : PointOwnedHandle
    {
        PointManagedHandle (IntPtr handle) : base (handle)
        {
        }

        /// <summary>
        /// Allocates Marshal.SizeOf&lt;PointData&gt;() bytes, 8 for two floats, and zero-fills
        /// them, so a new point is (0, 0).
        /// </summary>
        public static PointManagedHandle Create ()
        {
            var ptr = GLib.Functions.Malloc ((UIntPtr) Marshal.SizeOf<PointData>());
            Marshal.StructureToPtr<PointData> (new PointData (), ptr, false);
            return new PointManagedHandle (ptr);
        }

        /// <summary>
        /// This memory came from GLib.Functions.Malloc, so it goes back through GLib.Functions.Free
        /// rather than BoxedFree.
        /// </summary>
        protected override bool ReleaseHandle ()
        {
            GLib.Functions.Free (handle);
            return true;
        }
    }

    /// <summary>
    /// The sequential layout of two floats must match the native point, and its size drives the
    /// allocation in PointManagedHandle.Create.
    /// </summary>
    [StructLayout (LayoutKind.Sequential)]
    public struct PointData
    {
        public float X;
        public float Y;
    }
}
