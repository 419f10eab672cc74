/*
 * Binds the native 4x4 matrix functions and wraps matrix pointers in SafeHandle types that decide
 * who frees them. Init calls fill an existing matrix and return an unowned handle; the rotate,
 * scale, skew and translate calls take no result handle and change m in place; most other calls
 * write their result into a caller-supplied handle of the matching type, such as a point, rect,
 * quad, box, ray or sphere. MatrixOwnedHandle frees through the boxed-type free for the matrix
 * GType, MatrixManagedHandle frees with GLib, and MatrixUnownedHandle never frees.
 */
namespace Graphene.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    using static Graphene.Global;

    /// <summary>
    /// Every output handle passed to these calls must already point to writable memory of its type,
    /// for example one made by a managed handle's Create.
    /// </summary>
    public class Matrix
    {
        /// <summary>
        /// The marshaller wraps the returned pointer in a MatrixOwnedHandle, which frees it through
        /// the boxed-type free.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_matrix_alloc")]
        [Version ("1.0")]
        public static extern MatrixOwnedHandle Alloc();

        /// <summary>
        /// The GType read here is what the matrix handle classes pass to BoxedCopy and BoxedFree.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_matrix_get_type")]
        public static extern UIntPtr GetGType ();

        /// <summary>
        /// Splits m into translation, scale, rotation, shear and perspective parts, each written to
        /// its own caller-supplied handle; the bool reports whether the split succeeded.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_matrix_decompose")]
        [Version ("1.10")]
        [return: MarshalAs (UnmanagedType.I1)]
        public static extern bool Decompose (MatrixHandle m, Vec3Handle translate, Vec3Handle scale, QuaternionHandle rotate, Vec3Handle shear, Vec4Handle perspective);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_determinant")]
        [Version ("1.0")]
        public static extern float Determinant (MatrixHandle m);

        /// <summary>
        /// Three comparisons exist: Equal, EqualFast and Near, the last taking an explicit epsilon;
        /// all read their result as a one-byte bool.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_matrix_equal")]
        [Version ("1.10")]
        [return: MarshalAs (UnmanagedType.I1)]
        public static extern bool Equal (MatrixHandle a, MatrixHandle b);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_equal_fast")]
        [Version ("1.10")]
        [return: MarshalAs (UnmanagedType.I1)]
        public static extern bool EqualFast (MatrixHandle a, MatrixHandle b);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_free")]
        [Version ("1.0")]
        public static extern void Free (MatrixHandle m);

        /// <summary>
        /// index picks one of the four rows, and the row is written into res as a Vec4.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_matrix_get_row")]
        [Version ("1.0")]
        public static extern void GetRow (MatrixHandle m, uint index, Vec4Handle res);

        /// <summary>
        /// row and col each pick one of four positions, as the matrix is 4 by 4.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_matrix_get_value")]
        [Version ("1.0")]
        public static extern float GetValue (MatrixHandle m, uint row, uint col);

        /// <summary>
        /// The x, y and z scale and translation getters each read one float from m and change
        /// nothing.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_matrix_get_x_scale")]
        [Version ("1.0")]
        public static extern float GetXScale (MatrixHandle m);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_get_x_translation")]
        [Version ("1.10")]
        public static extern float GetXTranslation (MatrixHandle m);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_get_y_scale")]
        [Version ("1.0")]
        public static extern float GetYScale (MatrixHandle m);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_get_y_translation")]
        [Version ("1.10")]
        public static extern float GetYTranslation (MatrixHandle m);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_get_z_scale")]
        [Version ("1.0")]
        public static extern float GetZScale (MatrixHandle m);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_get_z_translation")]
        [Version ("1.10")]
        public static extern float GetZTranslation (MatrixHandle m);

        /// <summary>
        /// Takes the six 2D affine values as doubles in the order xx, yx, xy, yy, x0, y0, the same
        /// order To2d writes them, so a To2d result can be passed straight back.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_matrix_init_from_2d")]
        [Version ("1.0")]
        public static extern MatrixUnownedHandle InitFrom2d (MatrixHandle m, double xx, double yx, double xy, double yy, double x0, double y0);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_init_from_matrix")]
        [Version ("1.0")]
        public static extern MatrixUnownedHandle InitFromMatrix (MatrixHandle m, MatrixHandle src);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_init_from_vec4")]
        [Version ("1.0")]
        public static extern MatrixUnownedHandle InitFromVec4 (MatrixHandle m, Vec4Handle v0, Vec4Handle v1, Vec4Handle v2, Vec4Handle v3);

        /// <summary>
        /// Bounds come as left, right, bottom, top; InitOrtho below takes top before bottom, so
        /// arguments cannot be copied between the two calls unchanged.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_matrix_init_frustum")]
        [Version ("1.2")]
        public static extern MatrixUnownedHandle InitFrustum (MatrixHandle m, float left, float right, float bottom, float top, float zNear, float zFar);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_init_identity")]
        [Version ("1.0")]
        public static extern MatrixUnownedHandle InitIdentity (MatrixHandle m);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_init_look_at")]
        [Version ("1.0")]
        public static extern MatrixUnownedHandle InitLookAt (MatrixHandle m, Vec3Handle eye, Vec3Handle center, Vec3Handle up);

        /// <summary>
        /// The order here is left, right, top, bottom, which differs from InitFrustum above.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_matrix_init_ortho")]
        [Version ("1.0")]
        public static extern MatrixUnownedHandle InitOrtho (MatrixHandle m, float left, float right, float top, float bottom, float zNear, float zFar);

        /// <summary>
        /// fovy and aspect set the vertical view angle and the width-to-height ratio; zNear and
        /// zFar bound the depth range.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_matrix_init_perspective")]
        [Version ("1.0")]
        public static extern MatrixUnownedHandle InitPerspective (MatrixHandle m, float fovy, float aspect, float zNear, float zFar);

        /// <summary>
        /// Sets m to a rotation by angle about axis; the Rotate call further down instead applies a
        /// rotation to an existing m.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_matrix_init_rotate")]
        [Version ("1.0")]
        public static extern MatrixUnownedHandle InitRotate (MatrixHandle m, float angle, Vec3Handle axis);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_init_scale")]
        [Version ("1.0")]
        public static extern MatrixUnownedHandle InitScale (MatrixHandle m, float x, float y, float z);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_init_skew")]
        [Version ("1.0")]
        public static extern MatrixUnownedHandle InitSkew (MatrixHandle m, float xSkew, float ySkew);

        /// <summary>
        /// Takes the offset as a Point3DHandle; the example passes (10, 20, 0) and then uses the
        /// matrix with TransformPoint.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_matrix_init_translate")]
        [Version ("1.0")]
        public static extern MatrixUnownedHandle InitTranslate (MatrixHandle m, Point3DHandle p);

        /// <summary>
        /// factor is a double, unlike most other numeric arguments here, and the blend of a and b
        /// is written to res.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_matrix_interpolate")]
        [Version ("1.0")]
        public static extern void Interpolate (MatrixHandle a, MatrixHandle b, double factor, MatrixHandle res);

        /// <summary>
        /// The bool reports whether m could be inverted into res; IsSingular tests the same matrix
        /// without writing anything.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_matrix_inverse")]
        [Version ("1.0")]
        [return: MarshalAs (UnmanagedType.I1)]
        public static extern bool Inverse (MatrixHandle m, MatrixHandle res);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_is_2d")]
        [Version ("1.0")]
        [return: MarshalAs (UnmanagedType.I1)]
        public static extern bool Is2d (MatrixHandle m);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_is_backface_visible")]
        [Version ("1.0")]
        [return: MarshalAs (UnmanagedType.I1)]
        public static extern bool IsBackfaceVisible (MatrixHandle m);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_is_identity")]
        [Version ("1.0")]
        [return: MarshalAs (UnmanagedType.I1)]
        public static extern bool IsIdentity (MatrixHandle m);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_is_singular")]
        [Version ("1.0")]
        [return: MarshalAs (UnmanagedType.I1)]
        public static extern bool IsSingular (MatrixHandle m);

        /// <summary>
        /// Multiplies a by b into res; the order of a and b matters, as matrix products do not
        /// commute.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_matrix_multiply")]
        [Version ("1.0")]
        public static extern void Multiply (MatrixHandle a, MatrixHandle b, MatrixHandle res);

        /// <summary>
        /// Compares within epsilon, for matrices that differ only by rounding.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_matrix_near")]
        [Version ("1.10")]
        [return: MarshalAs (UnmanagedType.I1)]
        public static extern bool Near (MatrixHandle a, MatrixHandle b, float epsilon);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_normalize")]
        [Version ("1.0")]
        public static extern void Normalize (MatrixHandle m, MatrixHandle res);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_perspective")]
        [Version ("1.0")]
        public static extern void Perspective (MatrixHandle m, float depth, MatrixHandle res);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_print")]
        [Version ("1.0")]
        public static extern void Print (MatrixHandle m);

        /// <summary>
        /// Shares its signature with TransformPoint but binds a different entry point.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_matrix_project_point")]
        [Version ("1.0")]
        public static extern void ProjectPoint (MatrixHandle m, PointHandle p, PointHandle res);

        /// <summary>
        /// ProjectRect writes a quad, while ProjectRectBounds below writes a rect.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_matrix_project_rect")]
        [Version ("1.2")]
        public static extern void ProjectRect (MatrixHandle m, RectHandle r, QuadHandle res);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_project_rect_bounds")]
        [Version ("1.0")]
        public static extern void ProjectRectBounds (MatrixHandle m, RectHandle r, RectHandle res);

        /// <summary>
        /// This and the following rotate, scale, skew and translate calls have no result handle, so
        /// each one changes m itself.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_matrix_rotate")]
        [Version ("1.0")]
        public static extern void Rotate (MatrixHandle m, float angle, Vec3Handle axis);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_rotate_euler")]
        [Version ("1.2")]
        public static extern void RotateEuler (MatrixHandle m, EulerHandle e);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_rotate_quaternion")]
        [Version ("1.2")]
        public static extern void RotateQuaternion (MatrixHandle m, QuaternionHandle q);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_rotate_x")]
        [Version ("1.0")]
        public static extern void RotateX (MatrixHandle m, float angle);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_rotate_y")]
        [Version ("1.0")]
        public static extern void RotateY (MatrixHandle m, float angle);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_rotate_z")]
        [Version ("1.0")]
        public static extern void RotateZ (MatrixHandle m, float angle);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_scale")]
        [Version ("1.0")]
        public static extern void Scale (MatrixHandle m, float factorX, float factorY, float factorZ);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_skew_xy")]
        [Version ("1.0")]
        public static extern void SkewXy (MatrixHandle m, float factor);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_skew_xz")]
        [Version ("1.0")]
        public static extern void SkewXz (MatrixHandle m, float factor);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_skew_yz")]
        [Version ("1.0")]
        public static extern void SkewYz (MatrixHandle m, float factor);

        /// <summary>
        /// Writes six doubles through out parameters; the bool reports whether m could be expressed
        /// as a 2D transform.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_matrix_to_2d")]
        [Version ("1.0")]
        [return: MarshalAs (UnmanagedType.I1)]
        public static extern bool To2d (MatrixHandle m, out double xx, out double yx, out double xy, out double yy, out double x0, out double y0);

        /// <summary>
        /// TransformBounds writes a rect, while TransformRect further down writes a quad holding
        /// the four transformed corners.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_matrix_transform_bounds")]
        [Version ("1.0")]
        public static extern void TransformBounds (MatrixHandle m, RectHandle r, RectHandle res);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_transform_box")]
        [Version ("1.2")]
        public static extern void TransformBox (MatrixHandle m, BoxHandle b, BoxHandle res);

        /// <summary>
        /// With a matrix from InitTranslate with offset (10, 20, 0), point (1, 2) comes back in res
        /// as (11, 22).
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_matrix_transform_point")]
        [Version ("1.0")]
        public static extern void TransformPoint (MatrixHandle m, PointHandle p, PointHandle res);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_transform_point3d")]
        [Version ("1.2")]
        public static extern void TransformPoint3d (MatrixHandle m, Point3DHandle p, Point3DHandle res);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_transform_ray")]
        [Version ("1.4")]
        public static extern void TransformRay (MatrixHandle m, RayHandle r, RayHandle res);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_transform_rect")]
        [Version ("1.0")]
        public static extern void TransformRect (MatrixHandle m, RectHandle r, QuadHandle res);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_transform_sphere")]
        [Version ("1.2")]
        public static extern void TransformSphere (MatrixHandle m, SphereHandle s, SphereHandle res);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_transform_vec3")]
        [Version ("1.0")]
        public static extern void TransformVec3 (MatrixHandle m, Vec3Handle v, Vec3Handle res);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_transform_vec4")]
        [Version ("1.0")]
        public static extern void TransformVec4 (MatrixHandle m, Vec4Handle v, Vec4Handle res);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_translate")]
        [Version ("1.0")]
        public static extern void Translate (MatrixHandle m, Point3DHandle pos);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_transpose")]
        [Version ("1.0")]
        public static extern void Transpose (MatrixHandle m, MatrixHandle res);

        /// <summary>
        /// Needs both the projection and the modelview matrix; the mapped point is written to res.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_matrix_unproject_point3d")]
        [Version ("1.2")]
        public static extern void UnprojectPoint3d (MatrixHandle projection, MatrixHandle modelview, Point3DHandle point, Point3DHandle res);

        [DllImport ("Graphene", EntryPoint = "graphene_matrix_untransform_bounds")]
        [Version ("1.0")]
        public static extern void UntransformBounds (MatrixHandle m, RectHandle r, RectHandle bounds, RectHandle res);

        /// <summary>
        /// Returns a bool, unlike TransformPoint, and takes an extra bounds rect as input.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_matrix_untransform_point")]
        [Version ("1.0")]
        [return: MarshalAs (UnmanagedType.I1)]
        public static extern bool UntransformPoint (MatrixHandle m, PointHandle p, RectHandle bounds, PointHandle res);
    }

    /// <summary>
    /// The zero pointer means no matrix; a handle begins there until the marshaller or SetHandle
    /// stores a real address.
    /// </summary>
    public abstract class MatrixHandle : SafeHandle, IEquatable<MatrixHandle>
    {
        public sealed override bool IsInvalid {
            get { return handle == IntPtr.Zero; }
        }

        protected MatrixHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
        {
        }

        /// <summary>
        /// GObject copies the matrix for its GType, and the owned result frees the copy with
        /// BoxedFree when released.
        /// </summary>
        public Graphene.Internal.MatrixOwnedHandle OwnedCopy ()
        {
            return new Graphene.Internal.MatrixOwnedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Matrix.GetGType (), handle));
        }

        /// <summary>
        /// Compares addresses only; two separate matrices with the same sixteen values are not
        /// equal here, so use Matrix.Equal, EqualFast or Near for contents.
        /// </summary>
        public bool Equals (MatrixHandle other)
        {
            if (other == null)
                return false;
            if (this == other)
                return true;
            return handle.Equals (other.handle);
        }

        /// <summary>
        /// Any object that is not a MatrixHandle, null included, compares unequal.
        /// </summary>
        public override bool Equals (object obj)
        {
            if (this == obj)
                return true;
            var backing_object = obj as MatrixHandle;
            return backing_object != null && Equals (backing_object);
        }

        /// <summary>
        /// Hashes the pointer, consistent with the address-based Equals.
        /// </summary>
        public override int GetHashCode ()
        {
            return handle.GetHashCode ();
        }
    }

    public class MatrixUnownedHandle : MatrixHandle
    {
        /// <summary>
        /// Backing field for NullHandle, filled on first read.
        /// </summary>
        static MatrixUnownedHandle nullHandle = null;

        /// <summary>
        /// Every instance holds the zero pointer and frees nothing, so it does not matter which
        /// instance a caller gets if two threads build one at the same time.
        /// </summary>
        public static MatrixUnownedHandle NullHandle {
            get { return nullHandle ?? (nullHandle = new MatrixUnownedHandle ()); }
        }

        /// <summary>
        /// Parameterless form for the marshaller and NullHandle; the pointer stays zero until
        /// SetHandle.
        /// </summary>
        internal MatrixUnownedHandle () : base (false)
        {
        }

        /// <summary>
        /// Wraps a pointer someone else owns; this handle never frees it.
        /// </summary>
        public MatrixUnownedHandle (IntPtr ptr) : base (false)
        {
            SetHandle (ptr);
        }

        /// <summary>
        /// SafeHandle skips this because the base is built with ownsHandle false.
        /// </summary>
        protected override bool ReleaseHandle ()
        {
            throw new Exception ("UnownedHandle must not be freed");
        }
    }

    public class MatrixOwnedHandle : MatrixHandle
    {
        /// <summary>
        /// Used by the marshaller for Alloc, which hands ownership of the new matrix to the caller.
        /// </summary>
        internal MatrixOwnedHandle () : base (true)
        {
        }

        public MatrixOwnedHandle (IntPtr ptr) : base (true)
        {
            SetHandle (ptr);
        }

        /// <summary>
        /// Copies rather than adopting ptr, so the original owner still frees its own matrix.
        /// </summary>
        public static MatrixOwnedHandle FromUnowned (IntPtr ptr)
        {
            return new MatrixOwnedHandle (GObject.Internal.Functions.BoxedCopy ((GObject.Type) Matrix.GetGType (), ptr));
        }

        /// <summary>
        /// Frees memory from Alloc or BoxedCopy through the boxed-type free for the matrix GType;
        /// returning true reports success.
        /// </summary>
        protected override bool ReleaseHandle ()
        {
            GObject.Internal.Functions.BoxedFree ((GObject.Type) Matrix.GetGType (), handle);
            return true;
        }
    }

    /// <summary>
    /// Holds a matrix whose memory was allocated with GLib in Create rather than by the library.
    /// </summary>
    public class MatrixManagedHandle : MatrixOwnedHandle
    {
        MatrixManagedHandle (IntPtr handle) : base (handle)
        {
        }

        /// <summary>
        /// The block starts all zero, not as the identity, so InitIdentity or another init call
        /// should run before it is used as a transform.
        /// </summary>
        public static MatrixManagedHandle Create ()
        {
            var ptr = GLib.Functions.Malloc ((UIntPtr) Marshal.SizeOf<MatrixData>());
            Marshal.StructureToPtr<MatrixData> (new MatrixData (), ptr, false);
            return new MatrixManagedHandle (ptr);
        }

        /// <summary>
        /// Memory from GLib's malloc goes back through GLib's free, not the boxed-type free.
        /// </summary>
        protected override bool ReleaseHandle ()
        {
            GLib.Functions.Free (handle);
            return true;
        }
    }

    /// <summary>
    /// Wraps one Simd4X4FData field, so the size Create passes to Malloc comes entirely from that
    /// type.
    /// </summary>
    [StructLayout (LayoutKind.Sequential)]
    public struct MatrixData
    {
        public Simd4X4FData Value;
    }
}
