/*
 * Wraps a native Graphene 4x4 matrix behind an owned handle and forwards most operations to the
 * matching function in Graphene.Internal.Matrix. Instances come from the parameterless
 * constructor, from Alloc, or from InstanceFactory.Create when native code supplies a pointer.
 * Methods take one of four shapes. Queries return the native result directly. Init methods write
 * into this matrix and return a new wrapper around result.OwnedCopy(). In-place transforms pass
 * only Handle and their arguments. Producing operations allocate a fresh out object first and let
 * the native call fill it. Free and Dispose end the handle's life, so no other member should be
 * called after either.
 */
using GLib;
using GObject;
using System;
using EventHandler = System.EventHandler;

namespace Graphene
{
    public sealed class Matrix : GLib.BoxedRecord, GObject.GTypeProvider, GObject.InstanceFactory, System.IEquatable<global::Graphene.Matrix>, System.IDisposable
    {
        
        /// <summary>
        /// The handle that every native call receives. It is assigned once in the constructor and
        /// never replaced, so Free or Dispose affects this wrapper for the rest of its life.
        /// </summary>
        public global::Graphene.Internal.MatrixOwnedHandle Handle { get; }
        
        /// <summary>
        /// Stores the handle as given. The caller decides ownership: Alloc passes the native
        /// allocation unchanged, while the Init methods pass result.OwnedCopy().
        /// </summary>
        public Matrix (global::Graphene.Internal.MatrixOwnedHandle handle)
        {
            Handle = handle;
        }
        
        /// <summary>
        /// Obtains storage from MatrixManagedHandle.Create. The out-parameter methods below depend
        /// on this, because they need a destination to exist before the native call writes into it.
        /// </summary>
        public Matrix () : this(global::Graphene.Internal.MatrixManagedHandle.Create ())
        {
        }
        /// <summary>
        /// Entry point for raw pointers coming from the GObject side. When ownsHandle is true, a
        /// new MatrixOwnedHandle takes over the pointer directly. Otherwise the pointer goes
        /// through FromUnowned, the path for pointers this wrapper was not handed ownership of.
        /// </summary>
        static object GObject.InstanceFactory.Create(nint handle, bool ownsHandle)
        {
            return new Matrix (ownsHandle ? new global::Graphene.Internal.MatrixOwnedHandle(handle) : global::Graphene.Internal.MatrixOwnedHandle.FromUnowned(handle));
        }

        /// <summary>
        /// Unlike the Init methods, this wraps the native result handle directly, without
        /// OwnedCopy.
        /// </summary>
        [VersionAttribute("1.0")]
        public static global::Graphene.Matrix Alloc ( )
        {
            var result = global::Graphene.Internal.Matrix.Alloc ( );
            return new Matrix(result);
        }

        /// <summary>
        /// Returns the GObject type id straight from the native side. Nothing is cached in this
        /// class.
        /// </summary>
        public static new GObject.Type GetGType ( )
        {
            var result = global::Graphene.Internal.Matrix.GetGType();
            return result;
        }


        /// <summary>
        /// All five outputs are allocated before the call, because the native function writes each
        /// component into the storage behind their handles. The outputs exist even when the
        /// returned flag is false, so check the flag before reading them.
        /// </summary>
        public bool Decompose (out global::Graphene.Vec3 translate, out global::Graphene.Vec3 scale, out global::Graphene.Quaternion rotate, out global::Graphene.Vec3 shear, out global::Graphene.Vec4 perspective)
        {
            translate = new Vec3();
            scale = new Vec3();
            rotate = new Quaternion();
            shear = new Vec3();
            perspective = new Vec4();
            var result = global::Graphene.Internal.Matrix.Decompose(Handle, translate.Handle, scale.Handle, rotate.Handle, shear.Handle, perspective.Handle);
            return result;
        }
        [VersionAttribute("1.0")]
        public float Determinant ( )
        {
            var result = global::Graphene.Internal.Matrix.Determinant(Handle);
            return result;
        }
        /// <summary>
        /// Compares matrix values natively. Equals(Matrix) below compares only handles. EqualFast
        /// is the other exact comparison here, and Near accepts a caller-supplied epsilon.
        /// </summary>
        [VersionAttribute("1.10")]
        public bool Equal (global::Graphene.Matrix b)
        {
            var result = global::Graphene.Internal.Matrix.Equal(Handle, b.Handle);
            return result;
        }
        [VersionAttribute("1.10")]
        public bool EqualFast (global::Graphene.Matrix b)
        {
            var result = global::Graphene.Internal.Matrix.EqualFast(Handle, b.Handle);
            return result;
        }
        /// <summary>
        /// Releases the native memory first, while the handle is still valid for that call. It then
        /// marks the handle invalid so the handle's own release does not free the same memory again
        /// on Dispose or finalization.
        /// </summary>
        [VersionAttribute("1.0")]
        public void Free ( )
        {
            global::Graphene.Internal.Matrix.Free(Handle);
            Handle.SetHandleAsInvalid ();
        }
        /// <summary>
        /// The row is written into a freshly allocated Vec4. The index goes to the native call with
        /// no range check on this side.
        /// </summary>
        [VersionAttribute("1.0")]
        public void GetRow (uint index, out global::Graphene.Vec4 res)
        {
            res = new Vec4();
            global::Graphene.Internal.Matrix.GetRow(Handle, index, res.Handle);
        }
        /// <summary>
        /// row and col are forwarded unchecked. Any bounds handling happens in the native function.
        /// </summary>
        [VersionAttribute("1.0")]
        public float GetValue (uint row, uint col)
        {
            var result = global::Graphene.Internal.Matrix.GetValue(Handle, row, col);
            return result;
        }
        [VersionAttribute("1.0")]
        public float GetXScale ( )
        {
            var result = global::Graphene.Internal.Matrix.GetXScale(Handle);
            return result;
        }
        /// <summary>
        /// The three translation getters read the translation part of the current matrix. They
        /// mirror the scale getters above and take no arguments.
        /// </summary>
        [VersionAttribute("1.10")]
        public float GetXTranslation ( )
        {
            var result = global::Graphene.Internal.Matrix.GetXTranslation(Handle);
            return result;
        }
        [VersionAttribute("1.0")]
        public float GetYScale ( )
        {
            var result = global::Graphene.Internal.Matrix.GetYScale(Handle);
            return result;
        }
        [VersionAttribute("1.10")]
        public float GetYTranslation ( )
        {
            var result = global::Graphene.Internal.Matrix.GetYTranslation(Handle);
            return result;
        }
        [VersionAttribute("1.0")]
        public float GetZScale ( )
        {
            var result = global::Graphene.Internal.Matrix.GetZScale(Handle);
            return result;
        }
        [VersionAttribute("1.10")]
        public float GetZTranslation ( )
        {
            var result = global::Graphene.Internal.Matrix.GetZTranslation(Handle);
            return result;
        }
        /// <summary>
        /// Overwrites this matrix through Handle with the six 2D affine coefficients, then wraps
        /// result.OwnedCopy() in a new Matrix. After the call the caller holds two wrapper objects,
        /// this one and the returned one, and each needs its own disposal.
        /// </summary>
        [VersionAttribute("1.0")]
        public global::Graphene.Matrix InitFrom2d (double xx, double yx, double xy, double yy, double x0, double y0)
        {
            var result = global::Graphene.Internal.Matrix.InitFrom2d(Handle, xx, yx, xy, yy, x0, y0);
            return new Matrix(result.OwnedCopy());
        }
        /// <summary>
        /// Same shape as InitFrom2d: src is read, this matrix is overwritten, and the result is
        /// rewrapped.
        /// </summary>
        [VersionAttribute("1.0")]
        public global::Graphene.Matrix InitFromMatrix (global::Graphene.Matrix src)
        {
            var result = global::Graphene.Internal.Matrix.InitFromMatrix(Handle, src.Handle);
            return new Matrix(result.OwnedCopy());
        }
        /// <summary>
        /// v0 to v3 are passed in order and become the four rows that GetRow later reads back.
        /// </summary>
        [VersionAttribute("1.0")]
        public global::Graphene.Matrix InitFromVec4 (global::Graphene.Vec4 v0, global::Graphene.Vec4 v1, global::Graphene.Vec4 v2, global::Graphene.Vec4 v3)
        {
            var result = global::Graphene.Internal.Matrix.InitFromVec4(Handle, v0.Handle, v1.Handle, v2.Handle, v3.Handle);
            return new Matrix(result.OwnedCopy());
        }
        /// <summary>
        /// Parameter order is left, right, bottom, top. InitOrtho below puts top before bottom, so
        /// arguments copied between the two calls must be reordered.
        /// </summary>
        [VersionAttribute("1.2")]
        public global::Graphene.Matrix InitFrustum (float left, float right, float bottom, float top, float zNear, float zFar)
        {
            var result = global::Graphene.Internal.Matrix.InitFrustum(Handle, left, right, bottom, top, zNear, zFar);
            return new Matrix(result.OwnedCopy());
        }
        [VersionAttribute("1.0")]
        public global::Graphene.Matrix InitIdentity ( )
        {
            var result = global::Graphene.Internal.Matrix.InitIdentity(Handle);
            return new Matrix(result.OwnedCopy());
        }
        [VersionAttribute("1.0")]
        public global::Graphene.Matrix InitLookAt (global::Graphene.Vec3 eye, global::Graphene.Vec3 center, global::Graphene.Vec3 up)
        {
            var result = global::Graphene.Internal.Matrix.InitLookAt(Handle, eye.Handle, center.Handle, up.Handle);
            return new Matrix(result.OwnedCopy());
        }
        /// <summary>
        /// Values are forwarded in exactly the order shown, with top before bottom, the reverse of
        /// InitFrustum.
        /// </summary>
        [VersionAttribute("1.0")]
        public global::Graphene.Matrix InitOrtho (float left, float right, float top, float bottom, float zNear, float zFar)
        {
            var result = global::Graphene.Internal.Matrix.InitOrtho(Handle, left, right, top, bottom, zNear, zFar);
            return new Matrix(result.OwnedCopy());
        }
        [VersionAttribute("1.0")]
        public global::Graphene.Matrix InitPerspective (float fovy, float aspect, float zNear, float zFar)
        {
            var result = global::Graphene.Internal.Matrix.InitPerspective(Handle, fovy, aspect, zNear, zFar);
            return new Matrix(result.OwnedCopy());
        }
        [VersionAttribute("1.0")]
        public global::Graphene.Matrix InitRotate (float angle, global::Graphene.Vec3 axis)
        {
            var result = global::Graphene.Internal.Matrix.InitRotate(Handle, angle, axis.Handle);
            return new Matrix(result.OwnedCopy());
        }
        [VersionAttribute("1.0")]
        public global::Graphene.Matrix InitScale (float x, float y, float z)
        {
            var result = global::Graphene.Internal.Matrix.InitScale(Handle, x, y, z);
            return new Matrix(result.OwnedCopy());
        }
        [VersionAttribute("1.0")]
        public global::Graphene.Matrix InitSkew (float xSkew, float ySkew)
        {
            var result = global::Graphene.Internal.Matrix.InitSkew(Handle, xSkew, ySkew);
            return new Matrix(result.OwnedCopy());
        }
        /// <summary>
        /// Resets this matrix to a pure translation by p. Translate further down instead applies an
        /// offset to the existing contents.
        /// </summary>
        [VersionAttribute("1.0")]
        public global::Graphene.Matrix InitTranslate (global::Graphene.Point3D p)
        {
            var result = global::Graphene.Internal.Matrix.InitTranslate(Handle, p.Handle);
            return new Matrix(result.OwnedCopy());
        }
        /// <summary>
        /// factor is a double even though the other Matrix methods here take floats. The blend of
        /// this matrix and b is written into a newly allocated res.
        /// </summary>
        [VersionAttribute("1.0")]
        public void Interpolate (global::Graphene.Matrix b, double factor, out global::Graphene.Matrix res)
        {
            res = new Matrix();
            global::Graphene.Internal.Matrix.Interpolate(Handle, b.Handle, factor, res.Handle);
        }
        /// <summary>
        /// res is allocated whether or not an inverse exists. The returned flag reports success,
        /// and res should be ignored when it is false; IsSingular can be checked beforehand.
        /// </summary>
        [VersionAttribute("1.0")]
        public bool Inverse (out global::Graphene.Matrix res)
        {
            res = new Matrix();
            var result = global::Graphene.Internal.Matrix.Inverse(Handle, res.Handle);
            return result;
        }
        [VersionAttribute("1.0")]
        public bool Is2d ( )
        {
            var result = global::Graphene.Internal.Matrix.Is2d(Handle);
            return result;
        }
        [VersionAttribute("1.0")]
        public bool IsBackfaceVisible ( )
        {
            var result = global::Graphene.Internal.Matrix.IsBackfaceVisible(Handle);
            return result;
        }
        [VersionAttribute("1.0")]
        public bool IsIdentity ( )
        {
            var result = global::Graphene.Internal.Matrix.IsIdentity(Handle);
            return result;
        }
        [VersionAttribute("1.0")]
        public bool IsSingular ( )
        {
            var result = global::Graphene.Internal.Matrix.IsSingular(Handle);
            return result;
        }
        /// <summary>
        /// The native call receives this matrix first and b second. Matrix products are not
        /// commutative, so a.Multiply(b) and b.Multiply(a) generally give different results.
        /// </summary>
        [VersionAttribute("1.0")]
        public void Multiply (global::Graphene.Matrix b, out global::Graphene.Matrix res)
        {
            res = new Matrix();
            global::Graphene.Internal.Matrix.Multiply(Handle, b.Handle, res.Handle);
        }
        [VersionAttribute("1.10")]
        public bool Near (global::Graphene.Matrix b, float epsilon)
        {
            var result = global::Graphene.Internal.Matrix.Near(Handle, b.Handle, epsilon);
            return result;
        }
        [VersionAttribute("1.0")]
        public void Normalize (out global::Graphene.Matrix res)
        {
            res = new Matrix();
            global::Graphene.Internal.Matrix.Normalize(Handle, res.Handle);
        }
        /// <summary>
        /// depth is forwarded to the native call. The result goes to a new res, and this matrix is
        /// not passed as an output.
        /// </summary>
        [VersionAttribute("1.0")]
        public void Perspective (float depth, out global::Graphene.Matrix res)
        {
            res = new Matrix();
            global::Graphene.Internal.Matrix.Perspective(Handle, depth, res.Handle);
        }
        /// <summary>
        /// Nothing is returned; any output is produced entirely by the native side.
        /// </summary>
        [VersionAttribute("1.0")]
        public void Print ( )
        {
            global::Graphene.Internal.Matrix.Print(Handle);
        }
        /// <summary>
        /// The point result goes into a new Point. ProjectRect and ProjectRectBounds below are the
        /// rectangle counterparts, returning a Quad and an axis-aligned Rect respectively.
        /// </summary>
        [VersionAttribute("1.0")]
        public void ProjectPoint (global::Graphene.Point p, out global::Graphene.Point res)
        {
            res = new Point();
            global::Graphene.Internal.Matrix.ProjectPoint(Handle, p.Handle, res.Handle);
        }
        [VersionAttribute("1.2")]
        public void ProjectRect (global::Graphene.Rect r, out global::Graphene.Quad res)
        {
            res = new Quad();
            global::Graphene.Internal.Matrix.ProjectRect(Handle, r.Handle, res.Handle);
        }
        [VersionAttribute("1.0")]
        public void ProjectRectBounds (global::Graphene.Rect r, out global::Graphene.Rect res)
        {
            res = new Rect();
            global::Graphene.Internal.Matrix.ProjectRectBounds(Handle, r.Handle, res.Handle);
        }
        /// <summary>
        /// Changes this matrix in place: only Handle and the arguments reach the native call, and
        /// no result object exists. The rotate, scale and skew methods that follow share this
        /// shape, so the order in which they are called determines the final matrix.
        /// </summary>
        [VersionAttribute("1.0")]
        public void Rotate (float angle, global::Graphene.Vec3 axis)
        {
            global::Graphene.Internal.Matrix.Rotate(Handle, angle, axis.Handle);
        }
        [VersionAttribute("1.2")]
        public void RotateEuler (global::Graphene.Euler e)
        {
            global::Graphene.Internal.Matrix.RotateEuler(Handle, e.Handle);
        }
        [VersionAttribute("1.2")]
        public void RotateQuaternion (global::Graphene.Quaternion q)
        {
            global::Graphene.Internal.Matrix.RotateQuaternion(Handle, q.Handle);
        }
        [VersionAttribute("1.0")]
        public void RotateX (float angle)
        {
            global::Graphene.Internal.Matrix.RotateX(Handle, angle);
        }
        [VersionAttribute("1.0")]
        public void RotateY (float angle)
        {
            global::Graphene.Internal.Matrix.RotateY(Handle, angle);
        }
        [VersionAttribute("1.0")]
        public void RotateZ (float angle)
        {
            global::Graphene.Internal.Matrix.RotateZ(Handle, angle);
        }
        [VersionAttribute("1.0")]
        public void Scale (float factorX, float factorY, float factorZ)
        {
            global::Graphene.Internal.Matrix.Scale(Handle, factorX, factorY, factorZ);
        }
        [VersionAttribute("1.0")]
        public void SkewXy (float factor)
        {
            global::Graphene.Internal.Matrix.SkewXy(Handle, factor);
        }
        [VersionAttribute("1.0")]
        public void SkewXz (float factor)
        {
            global::Graphene.Internal.Matrix.SkewXz(Handle, factor);
        }
        [VersionAttribute("1.0")]
        public void SkewYz (float factor)
        {
            global::Graphene.Internal.Matrix.SkewYz(Handle, factor);
        }
        /// <summary>
        /// The six out doubles bind directly to the native call's out parameters, so no wrapper
        /// objects are created. Check the returned flag before using the coefficients; Is2d can be
        /// queried beforehand.
        /// </summary>
        [VersionAttribute("1.0")]
        public bool To2d (out double xx, out double yx, out double xy, out double yy, out double x0, out double y0)
        {
            var result = global::Graphene.Internal.Matrix.To2d(Handle, out xx, out yx, out xy, out yy, out x0, out y0);
            return result;
        }
        /// <summary>
        /// Produces a Rect holding the bounds of r after transformation. TransformRect below
        /// returns the exact transformed corners as a Quad instead.
        /// </summary>
        [VersionAttribute("1.0")]
        public void TransformBounds (global::Graphene.Rect r, out global::Graphene.Rect res)
        {
            res = new Rect();
            global::Graphene.Internal.Matrix.TransformBounds(Handle, r.Handle, res.Handle);
        }
        [VersionAttribute("1.2")]
        public void TransformBox (global::Graphene.Box b, out global::Graphene.Box res)
        {
            res = new Box();
            global::Graphene.Internal.Matrix.TransformBox(Handle, b.Handle, res.Handle);
        }
        [VersionAttribute("1.0")]
        public void TransformPoint (global::Graphene.Point p, out global::Graphene.Point res)
        {
            res = new Point();
            global::Graphene.Internal.Matrix.TransformPoint(Handle, p.Handle, res.Handle);
        }
        [VersionAttribute("1.2")]
        public void TransformPoint3d (global::Graphene.Point3D p, out global::Graphene.Point3D res)
        {
            res = new Point3D();
            global::Graphene.Internal.Matrix.TransformPoint3d(Handle, p.Handle, res.Handle);
        }
        /// <summary>
        /// Ray, Sphere, Box and the point and vector variants all follow one pattern: a new result
        /// of the input's type is allocated and the native call fills it from the input.
        /// </summary>
        [VersionAttribute("1.4")]
        public void TransformRay (global::Graphene.Ray r, out global::Graphene.Ray res)
        {
            res = new Ray();
            global::Graphene.Internal.Matrix.TransformRay(Handle, r.Handle, res.Handle);
        }
        [VersionAttribute("1.0")]
        public void TransformRect (global::Graphene.Rect r, out global::Graphene.Quad res)
        {
            res = new Quad();
            global::Graphene.Internal.Matrix.TransformRect(Handle, r.Handle, res.Handle);
        }
        [VersionAttribute("1.2")]
        public void TransformSphere (global::Graphene.Sphere s, out global::Graphene.Sphere res)
        {
            res = new Sphere();
            global::Graphene.Internal.Matrix.TransformSphere(Handle, s.Handle, res.Handle);
        }
        [VersionAttribute("1.0")]
        public void TransformVec3 (global::Graphene.Vec3 v, out global::Graphene.Vec3 res)
        {
            res = new Vec3();
            global::Graphene.Internal.Matrix.TransformVec3(Handle, v.Handle, res.Handle);
        }
        [VersionAttribute("1.0")]
        public void TransformVec4 (global::Graphene.Vec4 v, out global::Graphene.Vec4 res)
        {
            res = new Vec4();
            global::Graphene.Internal.Matrix.TransformVec4(Handle, v.Handle, res.Handle);
        }
        /// <summary>
        /// Unlike InitTranslate, this keeps the current contents and applies the offset to them in
        /// place.
        /// </summary>
        [VersionAttribute("1.0")]
        public void Translate (global::Graphene.Point3D pos)
        {
            global::Graphene.Internal.Matrix.Translate(Handle, pos.Handle);
        }
        /// <summary>
        /// The transposed copy goes into a new res. This matrix is passed only as the source.
        /// </summary>
        [VersionAttribute("1.0")]
        public void Transpose (out global::Graphene.Matrix res)
        {
            res = new Matrix();
            global::Graphene.Internal.Matrix.Transpose(Handle, res.Handle);
        }
        /// <summary>
        /// This matrix and modelview are passed in that order, together with point. The unprojected
        /// result is written into a new Point3D.
        /// </summary>
        [VersionAttribute("1.2")]
        public void UnprojectPoint3d (global::Graphene.Matrix modelview, global::Graphene.Point3D point, out global::Graphene.Point3D res)
        {
            res = new Point3D();
            global::Graphene.Internal.Matrix.UnprojectPoint3d(Handle, modelview.Handle, point.Handle, res.Handle);
        }
        [VersionAttribute("1.0")]
        public void UntransformBounds (global::Graphene.Rect r, global::Graphene.Rect bounds, out global::Graphene.Rect res)
        {
            res = new Rect();
            global::Graphene.Internal.Matrix.UntransformBounds(Handle, r.Handle, bounds.Handle, res.Handle);
        }
        /// <summary>
        /// bounds is passed alongside the point. The returned flag tells whether res holds a usable
        /// result, and res is allocated either way.
        /// </summary>
        [VersionAttribute("1.0")]
        public bool UntransformPoint (global::Graphene.Point p, global::Graphene.Rect bounds, out global::Graphene.Point res)
        {
            res = new Point();
            var result = global::Graphene.Internal.Matrix.UntransformPoint(Handle, p.Handle, bounds.Handle, res.Handle);
            return result;
        }

        /// <summary>
        /// Exposes the raw pointer through DangerousGetHandle, which adds no reference. The pointer
        /// is therefore valid only while this wrapper's handle stays alive.
        /// </summary>
        nint GLib.BoxedRecord.GetHandle()
        {
            return Handle.DangerousGetHandle();
        }

        /// <summary>
        /// Checks for null (false) and for the same reference (true), then defers to Handle.Equals.
        /// This compares handles, not matrix values; use Equal, EqualFast or Near to compare
        /// numbers.
        /// </summary>
        public bool Equals (global::Graphene.Matrix other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals (this, other))
                return true;

            return Handle.Equals(other.Handle);
        }

        /// <summary>
        /// With an object operand, == is a reference comparison here. Anything else must be a
        /// Matrix and is passed to Equals(Matrix).
        /// </summary>
        public override bool Equals (object obj)
        {
            return this == obj || obj is global::Graphene.Matrix o && Equals (o);
        }

        /// <summary>
        /// Hashes the handle, which keeps the hash consistent with Equals(Matrix).
        /// </summary>
        public override int GetHashCode ()
        {
            return Handle.GetHashCode();
        }

        /// <summary>
        /// Disposes only the handle and makes no call to Graphene.Internal.Matrix.Free, so
        /// releasing the storage is left to the handle's own disposal.
        /// </summary>
        public void Dispose()
        {
            Handle.Dispose ();
        }


    }
}
