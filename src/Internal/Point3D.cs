/*
 * Binds libgraphene's 3D point functions through P/Invoke and wraps native pointers in the same
 * unowned, owned and managed SafeHandle types as the 2D point, with accessors for X, Y and Z.
 * Point3DArrayOwnedHandle also packs the native data of an array of managed Graphene.Point3D
 * values into one contiguous GLib allocation, for native calls that take a C array of points. That
 * block is a copy and shares no memory with the source points.
 */
namespace Graphene.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    using static Graphene.Global;

    public class Point3D
    {
        [DllImport ("Graphene", EntryPoint = "graphene_point3d_alloc")]
        [Version ("1.0")]
        public static extern Point3DOwnedHandle Alloc();

        [DllImport ("Graphene", EntryPoint = "graphene_point3d_get_type")]
        public static extern UIntPtr GetGType ();

        /// <summary>
        /// The pointer belongs to the library, so it is wrapped unowned and is never freed from
        /// here.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_point3d_zero")]
        [Version ("1.0")]
        public static extern Point3DUnownedHandle Zero();

        /// <summary>
        /// Treats both points as vectors, and res receives the cross product, so it must be
        /// allocated before the call.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_point3d_cross")]
        [Version ("1.0")]
        public static extern void Cross (Point3DHandle a, Point3DHandle b, Point3DHandle res);

        /// <summary>
        /// delta receives the difference as a Vec3Handle, not a point, and the distance is the
        /// return value.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_point3d_distance")]
        [Version ("1.4")]
        public static extern float Distance (Point3DHandle a, Point3DHandle b, Vec3Handle delta);

        [DllImport ("Graphene", EntryPoint = "graphene_point3d_dot")]
        [Version ("1.0")]
        public static extern float Dot (Point3DHandle a, Point3DHandle b);

        [DllImport ("Graphene", EntryPoint = "graphene_point3d_equal")]
        [Version ("1.0")]
        [return: MarshalAs (UnmanagedType.I1)]
        public static extern bool Equal (Point3DHandle a, Point3DHandle b);

        [DllImport ("Graphene", EntryPoint = "graphene_point3d_free")]
        [Version ("1.0")]
        public static extern void Free (Point3DHandle p);

        [DllImport ("Graphene", EntryPoint = "graphene_point3d_init")]
        [Version ("1.0")]
        public static extern Point3DUnownedHandle Init (Point3DHandle p, float x, float y, float z);

        [DllImport ("Graphene", EntryPoint = "graphene_point3d_init_from_point")]
        [Version ("1.0")]
        public static extern Point3DUnownedHandle InitFromPoint (Point3DHandle p, Point3DHandle src);

        [DllImport ("Graphene", EntryPoint = "graphene_point3d_init_from_vec3")]
        [Version ("1.0")]
        public static extern Point3DUnownedHandle InitFromVec3 (Point3DHandle p, Vec3Handle v);

        [DllImport ("Graphene", EntryPoint = "graphene_point3d_interpolate")]
        [Version ("1.0")]
        public static extern void Interpolate (Point3DHandle a, Point3DHandle b, double factor, Point3DHandle res);

        [DllImport ("Graphene", EntryPoint = "graphene_point3d_length")]
        [Version ("1.0")]
        public static extern float Length (Point3DHandle p);

        [DllImport ("Graphene", EntryPoint = "graphene_point3d_near")]
        [Version ("1.0")]
        [return: MarshalAs (UnmanagedType.I1)]
        public static extern bool Near (Point3DHandle a, Point3DHandle b, float epsilon);

        [DllImport ("Graphene", EntryPoint = "graphene_point3d_normalize")]
        [Version ("1.0")]
        public static extern void Normalize (Point3DHandle p, Point3DHandle res);

        /// <summary>
        /// viewport is a rectangle and zNear and zFar give the depth range, and the result goes
        /// into the preallocated res.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_point3d_normalize_viewport")]
        [Version ("1.4")]
        public static extern void NormalizeViewport (Point3DHandle p, RectHandle viewport, float zNear, float zFar, Point3DHandle res);

        /// <summary>
        /// Multiplies the coordinates by factor and writes the result into res.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_point3d_scale")]
        [Version ("1.0")]
        public static extern void Scale (Point3DHandle p, float factor, Point3DHandle res);

        [DllImport ("Graphene", EntryPoint = "graphene_point3d_to_vec3")]
        [Version ("1.0")]
        public static extern void ToVec3 (Point3DHandle p, Vec3Handle v);
    }

    public abstract class Point3DHandle : SafeHandle, IEquatable<Point3DHandle>
    {
        public sealed override bool IsInvalid {
            get { return handle == IntPtr.Zero; }
        }

        protected Point3DHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
        {
        }

        public Graphene.Internal.Point3DOwnedHandle OwnedCopy ()
        {
            return new Graphene.Internal.Point3DOwnedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Point3D.GetGType (), handle));
        }

        /// <summary>
        /// Throws InvalidOperationException when the handle is closed or zero; otherwise it copies
        /// the struct out and returns X.
        /// </summary>
        public float GetX ()
        {
            if (IsClosed || IsInvalid)
                throw new InvalidOperationException ("Handle is closed or invalid");
            return Marshal.PtrToStructure<Point3DData> (handle).X;
        }

        /// <summary>
        /// Read-modify-write of the whole struct keeps Y and Z: for (1, 2, 3), SetX(7) reads {1, 2,
        /// 3} and writes {7, 2, 3}. fDeleteOld is false because the struct holds only floats.
        /// </summary>
        public void SetX (float value)
        {
            if (IsClosed || IsInvalid)
                throw new InvalidOperationException ("Handle is closed or invalid");
            var data = Marshal.PtrToStructure<Point3DData> (handle);
            data.X = value;
            Marshal.StructureToPtr (data, handle, false);
        }

        public float GetY ()
        {
            if (IsClosed || IsInvalid)
                throw new InvalidOperationException ("Handle is closed or invalid");
            return Marshal.PtrToStructure<Point3DData> (handle).Y;
        }

        public void SetY (float value)
        {
            if (IsClosed || IsInvalid)
                throw new InvalidOperationException ("Handle is closed or invalid");
            var data = Marshal.PtrToStructure<Point3DData> (handle);
            data.Y = value;
            Marshal.StructureToPtr (data, handle, false);
        }

        public float GetZ ()
        {
            if (IsClosed || IsInvalid)
                throw new InvalidOperationException ("Handle is closed or invalid");
            return Marshal.PtrToStructure<Point3DData> (handle).Z;
        }

        public void SetZ (float value)
        {
            if (IsClosed || IsInvalid)
                throw new InvalidOperationException ("Handle is closed or invalid");
            var data = Marshal.PtrToStructure<Point3DData> (handle);
            data.Z = value;
            Marshal.StructureToPtr (data, handle, false);
        }

        /// <summary>
        /// Pointer identity only; Point3D.Equal and Point3D.Near compare coordinates.
        /// </summary>
        public bool Equals (Point3DHandle other)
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
            var backing_object = obj as Point3DHandle;
            return backing_object != null && Equals (backing_object);
        }

        public override int GetHashCode ()
        {
            return handle.GetHashCode ();
        }
    }

    public class Point3DUnownedHandle : Point3DHandle
    {
        /// <summary>
        /// Lazily created and shared, with a zero pointer, so it is invalid and marshals as a null
        /// point.
        /// </summary>
        static Point3DUnownedHandle nullHandle = null;

        public static Point3DUnownedHandle NullHandle {
            get { return nullHandle ?? (nullHandle = new Point3DUnownedHandle ()); }
        }

        internal Point3DUnownedHandle () : base (false)
        {
        }

        public Point3DUnownedHandle (IntPtr ptr) : base (false)
        {
            SetHandle (ptr);
        }

        /// <summary>
        /// ownsHandle is false, so SafeHandle does not call this during normal disposal.
        /// </summary>
        protected override bool ReleaseHandle ()
        {
            throw new Exception ("UnownedHandle must not be freed");
        }
    }

    public class Point3DOwnedHandle : Point3DHandle
    {
        internal Point3DOwnedHandle () : base (true)
        {
        }

        public Point3DOwnedHandle (IntPtr ptr) : base (true)
        {
            SetHandle (ptr);
        }

        /// <summary>
        /// Copies rather than adopts, so the original pointer stays with its owner and this handle
        /// frees only the copy.
        /// </summary>
        public static Point3DOwnedHandle FromUnowned (IntPtr ptr)
        {
            return new Point3DOwnedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Point3D.GetGType (), ptr));
        }

        protected override bool ReleaseHandle ()
        {
            GObject.Internal.Functions.BoxedFree ((GObject.Type) Point3D.GetGType (), handle);
            return true;
        }
    }

    public class Point3DManagedHandle : Point3DOwnedHandle
    {
        Point3DManagedHandle (IntPtr handle) : base (handle)
        {
        }

        /// <summary>
        /// Allocates Marshal.SizeOf&lt;Point3DData&gt;() bytes, 12 for three floats, and zero-fills
        /// them, so a new point is (0, 0, 0).
        /// </summary>
        public static Point3DManagedHandle Create ()
        {
            var ptr = GLib.Functions.Malloc ((UIntPtr) Marshal.SizeOf<Point3DData>());
            Marshal.StructureToPtr<Point3DData> (new Point3DData (), ptr, false);
            return new Point3DManagedHandle (ptr);
        }

        /// <summary>
        /// Memory from GLib.Functions.Malloc goes back through GLib.Functions.Free, not BoxedFree.
        /// </summary>
        protected override bool ReleaseHandle ()
        {
            GLib.Functions.Free (handle);
            return true;
        }
    }

    /// <summary>
    /// Holds a pointer to a contiguous block of Point3DData. As with the single-point handles, zero
    /// means invalid, so a null block is never released.
    /// </summary>
    public abstract class Point3DArrayHandle : SafeHandle
    {
        public sealed override bool IsInvalid {
            get { return handle == IntPtr.Zero; }
        }

        protected Point3DArrayHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
        {
        }
    }

    public class Point3DArrayOwnedHandle : Point3DArrayHandle
    {
        Point3DArrayOwnedHandle (IntPtr ptr) : base (true)
        {
            SetHandle (ptr);
        }

        /// <summary>
        /// Allocates data.Length blocks of Marshal.SizeOf&lt;Point3DData&gt;() bytes each, 12 per
        /// point, then copies each element's native struct byte for byte. dest is a typed pointer,
        /// so dest++ advances one whole struct: for three points the block is 36 bytes, with copies
        /// at offsets 0, 12 and 24. A null array throws at data.Length, and for an empty array
        /// g_malloc_n returns NULL, which gives an invalid handle that is never freed.
        /// </summary>
        public static unsafe Point3DArrayOwnedHandle Create (Graphene.Point3D[] data)
        {
            var size = Marshal.SizeOf<Point3DData>();
            var ptr = (Point3DData*) GLib.Functions.MallocN ((UIntPtr) data.Length, (UIntPtr) size);
            Point3DData* dest = ptr;
            for (int i = 0; i < data.Length; i++) {
                // Reads the raw pointer behind each source point's handle, and size bytes are
                // copied from it, so each source must hold a full Point3DData.
                Point3DData* src = (Point3DData*) data [i].Handle.DangerousGetHandle ();
                System.Buffer.MemoryCopy (src, dest, size, size);
                dest++;
            }
            return new Point3DArrayOwnedHandle ((IntPtr) ptr);
        }

        /// <summary>
        /// The block came from MallocN, so a single GLib Free releases all the copies, and the
        /// source points are unaffected.
        /// </summary>
        protected override bool ReleaseHandle ()
        {
            GLib.Functions.Free (handle);
            return true;
        }
    }

    /// <summary>
    /// Three floats laid out sequentially, 12 bytes in total. This size fixes the element stride in
    /// Point3DArrayOwnedHandle.Create and must match the native struct.
    /// </summary>
    [StructLayout (LayoutKind.Sequential)]
    public struct Point3DData
    {
        public float X;
        public float Y;
        public float Z;
    }
}
