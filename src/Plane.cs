/*
 * Wraps a native Graphene plane behind an owned handle and forwards each operation to
 * Graphene.Internal.Plane, following the same shapes as Matrix. Init methods overwrite this plane
 * and return a rewrapped OwnedCopy. Negate, Normalize and Transform write into a newly allocated
 * out Plane. Two calls accept a null argument and turn it into a null native handle rather than
 * dereferencing it.
 */
using GLib;
using GObject;
using System;
using EventHandler = System.EventHandler;

namespace Graphene
{
    public sealed class Plane : GLib.BoxedRecord, GObject.GTypeProvider, GObject.InstanceFactory, System.IEquatable<global::Graphene.Plane>, System.IDisposable
    {
        
        /// <summary>
        /// Set once in the constructor. Every native call and the equality and hash members use it.
        /// </summary>
        public global::Graphene.Internal.PlaneOwnedHandle Handle { get; }
        
        public Plane (global::Graphene.Internal.PlaneOwnedHandle handle)
        {
            Handle = handle;
        }
        
        public Plane () : this(global::Graphene.Internal.PlaneManagedHandle.Create ())
        {
        }
        /// <summary>
        /// An owning pointer becomes a new PlaneOwnedHandle. A lent pointer goes through
        /// FromUnowned instead.
        /// </summary>
        static object GObject.InstanceFactory.Create(nint handle, bool ownsHandle)
        {
            return new Plane (ownsHandle ? new global::Graphene.Internal.PlaneOwnedHandle(handle) : global::Graphene.Internal.PlaneOwnedHandle.FromUnowned(handle));
        }

        [VersionAttribute("1.2")]
        public static global::Graphene.Plane Alloc ( )
        {
            var result = global::Graphene.Internal.Plane.Alloc ( );
            return new Plane(result);
        }

        public static new GObject.Type GetGType ( )
        {
            var result = global::Graphene.Internal.Plane.GetGType();
            return result;
        }


        /// <summary>
        /// Returns the native distance from point to this plane as a float. Nothing is stored on
        /// the wrapper.
        /// </summary>
        [VersionAttribute("1.2")]
        public float Distance (global::Graphene.Point3D point)
        {
            var result = global::Graphene.Internal.Plane.Distance(Handle, point.Handle);
            return result;
        }
        [VersionAttribute("1.2")]
        public bool Equal (global::Graphene.Plane b)
        {
            var result = global::Graphene.Internal.Plane.Equal(Handle, b.Handle);
            return result;
        }
        /// <summary>
        /// Frees the native memory before invalidating the handle. Reversing the order would hand
        /// the native call an invalid handle.
        /// </summary>
        [VersionAttribute("1.2")]
        public void Free ( )
        {
            global::Graphene.Internal.Plane.Free(Handle);
            Handle.SetHandleAsInvalid ();
        }
        [VersionAttribute("1.2")]
        public float GetConstant ( )
        {
            var result = global::Graphene.Internal.Plane.GetConstant(Handle);
            return result;
        }
        [VersionAttribute("1.2")]
        public void GetNormal (out global::Graphene.Vec3 normal)
        {
            normal = new Vec3();
            global::Graphene.Internal.Plane.GetNormal(Handle, normal.Handle);
        }
        /// <summary>
        /// normal may be null. The ?. and ?? pair then passes Vec3UnownedHandle.NullHandle, and the
        /// cast to Vec3Handle gives both branches one common type for the native signature.
        /// </summary>
        [VersionAttribute("1.2")]
        public global::Graphene.Plane Init (global::Graphene.Vec3 normal, float constant)
        {
            var result = global::Graphene.Internal.Plane.Init(Handle, (global::Graphene.Internal.Vec3Handle) normal?.Handle ?? global::Graphene.Internal.Vec3UnownedHandle.NullHandle, constant);
            return new Plane(result.OwnedCopy());
        }
        [VersionAttribute("1.2")]
        public global::Graphene.Plane InitFromPlane (global::Graphene.Plane src)
        {
            var result = global::Graphene.Internal.Plane.InitFromPlane(Handle, src.Handle);
            return new Plane(result.OwnedCopy());
        }
        [VersionAttribute("1.2")]
        public global::Graphene.Plane InitFromPoint (global::Graphene.Vec3 normal, global::Graphene.Point3D point)
        {
            var result = global::Graphene.Internal.Plane.InitFromPoint(Handle, normal.Handle, point.Handle);
            return new Plane(result.OwnedCopy());
        }
        /// <summary>
        /// The plane is built from the three points a, b and c, passed in that order. The returned
        /// wrapper is separate from this one and must be disposed on its own.
        /// </summary>
        [VersionAttribute("1.2")]
        public global::Graphene.Plane InitFromPoints (global::Graphene.Point3D a, global::Graphene.Point3D b, global::Graphene.Point3D c)
        {
            var result = global::Graphene.Internal.Plane.InitFromPoints(Handle, a.Handle, b.Handle, c.Handle);
            return new Plane(result.OwnedCopy());
        }
        [VersionAttribute("1.2")]
        public global::Graphene.Plane InitFromVec4 (global::Graphene.Vec4 src)
        {
            var result = global::Graphene.Internal.Plane.InitFromVec4(Handle, src.Handle);
            return new Plane(result.OwnedCopy());
        }
        /// <summary>
        /// The negated plane goes into a new res, and this plane is passed only as the source.
        /// Normalize below has the same shape.
        /// </summary>
        [VersionAttribute("1.2")]
        public void Negate (out global::Graphene.Plane res)
        {
            res = new Plane();
            global::Graphene.Internal.Plane.Negate(Handle, res.Handle);
        }
        [VersionAttribute("1.2")]
        public void Normalize (out global::Graphene.Plane res)
        {
            res = new Plane();
            global::Graphene.Internal.Plane.Normalize(Handle, res.Handle);
        }
        /// <summary>
        /// matrix is required, while normalMatrix may be null, in which case a null matrix handle
        /// is passed. The result is always written into a freshly allocated res.
        /// </summary>
        [VersionAttribute("1.10")]
        public void Transform (global::Graphene.Matrix matrix, global::Graphene.Matrix normalMatrix, out global::Graphene.Plane res)
        {
            res = new Plane();
            global::Graphene.Internal.Plane.Transform(Handle, matrix.Handle, (global::Graphene.Internal.MatrixHandle) normalMatrix?.Handle ?? global::Graphene.Internal.MatrixUnownedHandle.NullHandle, res.Handle);
        }

        nint GLib.BoxedRecord.GetHandle()
        {
            return Handle.DangerousGetHandle();
        }

        /// <summary>
        /// Compares handles rather than normal and constant; Equal above is the value comparison. A
        /// null argument returns false.
        /// </summary>
        public bool Equals (global::Graphene.Plane other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals (this, other))
                return true;

            return Handle.Equals(other.Handle);
        }

        public override bool Equals (object obj)
        {
            return this == obj || obj is global::Graphene.Plane o && Equals (o);
        }

        public override int GetHashCode ()
        {
            return Handle.GetHashCode();
        }

        /// <summary>
        /// Only the handle is disposed. Free is the path that calls the native free first.
        /// </summary>
        public void Dispose()
        {
            Handle.Dispose ();
        }


    }
}
