/*
 * Wraps a native Graphene 3D point behind an owned handle. It mirrors Point with an added Z field
 * and vector-style operations such as Cross, Dot, Length, Normalize and Scale. Results reach the
 * caller either as a rewrapped OwnedCopy or through a freshly allocated out Point3D or Vec3 filled
 * by the native call. Equality and hashing compare handles rather than coordinates.
 */
using GLib;
using GObject;
using System;
using EventHandler = System.EventHandler;

namespace Graphene
{
    public sealed class Point3D : GLib.BoxedRecord, GObject.GTypeProvider, GObject.InstanceFactory, System.IEquatable<global::Graphene.Point3D>, System.IDisposable
    {
        
        /// <summary>
        /// Assigned once by the constructor. X, Y, Z and all native calls go through it.
        /// </summary>
        public global::Graphene.Internal.Point3DOwnedHandle Handle { get; }
        
        public Point3D (global::Graphene.Internal.Point3DOwnedHandle handle)
        {
            Handle = handle;
        }
        
        public Point3D () : this(global::Graphene.Internal.Point3DManagedHandle.Create ())
        {
        }
        /// <summary>
        /// With ownsHandle true the pointer is taken over directly. Otherwise FromUnowned is used.
        /// </summary>
        static object GObject.InstanceFactory.Create(nint handle, bool ownsHandle)
        {
            return new Point3D (ownsHandle ? new global::Graphene.Internal.Point3DOwnedHandle(handle) : global::Graphene.Internal.Point3DOwnedHandle.FromUnowned(handle));
        }

        [VersionAttribute("1.0")]
        public static global::Graphene.Point3D Alloc ( )
        {
            var result = global::Graphene.Internal.Point3D.Alloc ( );
            return new Point3D(result);
        }

        public static new GObject.Type GetGType ( )
        {
            var result = global::Graphene.Internal.Point3D.GetGType();
            return result;
        }

        /// <summary>
        /// X, Y and Z each read or write the native field directly. Nothing is cached on the
        /// managed side.
        /// </summary>
        public float X
        {
            get
            {
                return Handle.GetX();
            }
            set
            {
                Handle.SetX(value);
            }
        }
        public float Y
        {
            get
            {
                return Handle.GetY();
            }
            set
            {
                Handle.SetY(value);
            }
        }
        public float Z
        {
            get
            {
                return Handle.GetZ();
            }
            set
            {
                Handle.SetZ(value);
            }
        }

        /// <summary>
        /// Static factory: the native zero point is wrapped through OwnedCopy so the caller owns
        /// its own wrapper.
        /// </summary>
        [VersionAttribute("1.0")]
        public static global::Graphene.Point3D Zero ( )
        {
            var result = global::Graphene.Internal.Point3D.Zero ( );
            return new Point3D(result.OwnedCopy());
        }

        /// <summary>
        /// The cross product of this and b goes into a new res. Order matters, since swapping the
        /// operands reverses the result.
        /// </summary>
        [VersionAttribute("1.0")]
        public void Cross (global::Graphene.Point3D b, out global::Graphene.Point3D res)
        {
            res = new Point3D();
            global::Graphene.Internal.Point3D.Cross(Handle, b.Handle, res.Handle);
        }
        /// <summary>
        /// Returns the distance and also fills delta, which is allocated here before the call so
        /// the native side has somewhere to write it.
        /// </summary>
        [VersionAttribute("1.4")]
        public float Distance (global::Graphene.Point3D b, out global::Graphene.Vec3 delta)
        {
            delta = new Vec3();
            var result = global::Graphene.Internal.Point3D.Distance(Handle, b.Handle, delta.Handle);
            return result;
        }
        /// <summary>
        /// Returns the scalar product directly, with no allocation.
        /// </summary>
        [VersionAttribute("1.0")]
        public float Dot (global::Graphene.Point3D b)
        {
            var result = global::Graphene.Internal.Point3D.Dot(Handle, b.Handle);
            return result;
        }
        [VersionAttribute("1.0")]
        public bool Equal (global::Graphene.Point3D b)
        {
            var result = global::Graphene.Internal.Point3D.Equal(Handle, b.Handle);
            return result;
        }
        [VersionAttribute("1.0")]
        public void Free ( )
        {
            global::Graphene.Internal.Point3D.Free(Handle);
            Handle.SetHandleAsInvalid ();
        }
        /// <summary>
        /// Overwrites this point with x, y and z and returns a second wrapper around
        /// result.OwnedCopy(). Both wrappers need disposing.
        /// </summary>
        [VersionAttribute("1.0")]
        public global::Graphene.Point3D Init (float x, float y, float z)
        {
            var result = global::Graphene.Internal.Point3D.Init(Handle, x, y, z);
            return new Point3D(result.OwnedCopy());
        }
        [VersionAttribute("1.0")]
        public global::Graphene.Point3D InitFromPoint (global::Graphene.Point3D src)
        {
            var result = global::Graphene.Internal.Point3D.InitFromPoint(Handle, src.Handle);
            return new Point3D(result.OwnedCopy());
        }
        [VersionAttribute("1.0")]
        public global::Graphene.Point3D InitFromVec3 (global::Graphene.Vec3 v)
        {
            var result = global::Graphene.Internal.Point3D.InitFromVec3(Handle, v.Handle);
            return new Point3D(result.OwnedCopy());
        }
        [VersionAttribute("1.0")]
        public void Interpolate (global::Graphene.Point3D b, double factor, out global::Graphene.Point3D res)
        {
            res = new Point3D();
            global::Graphene.Internal.Point3D.Interpolate(Handle, b.Handle, factor, res.Handle);
        }
        /// <summary>
        /// Treats the point as a vector from the origin and returns its length as a float.
        /// </summary>
        [VersionAttribute("1.0")]
        public float Length ( )
        {
            var result = global::Graphene.Internal.Point3D.Length(Handle);
            return result;
        }
        [VersionAttribute("1.0")]
        public bool Near (global::Graphene.Point3D b, float epsilon)
        {
            var result = global::Graphene.Internal.Point3D.Near(Handle, b.Handle, epsilon);
            return result;
        }
        /// <summary>
        /// Writes the normalized point into a new res and leaves this wrapper's handle as the
        /// source.
        /// </summary>
        [VersionAttribute("1.0")]
        public void Normalize (out global::Graphene.Point3D res)
        {
            res = new Point3D();
            global::Graphene.Internal.Point3D.Normalize(Handle, res.Handle);
        }
        /// <summary>
        /// viewport, zNear and zFar are forwarded together with this point, and the normalized
        /// result is placed in a new Point3D.
        /// </summary>
        [VersionAttribute("1.4")]
        public void NormalizeViewport (global::Graphene.Rect viewport, float zNear, float zFar, out global::Graphene.Point3D res)
        {
            res = new Point3D();
            global::Graphene.Internal.Point3D.NormalizeViewport(Handle, viewport.Handle, zNear, zFar, res.Handle);
        }
        /// <summary>
        /// factor multiplies this point into a new res. This is not an in-place scale like
        /// Matrix.Scale.
        /// </summary>
        [VersionAttribute("1.0")]
        public void Scale (float factor, out global::Graphene.Point3D res)
        {
            res = new Point3D();
            global::Graphene.Internal.Point3D.Scale(Handle, factor, res.Handle);
        }
        /// <summary>
        /// Copies the coordinates into a newly allocated Vec3 through the native call.
        /// </summary>
        [VersionAttribute("1.0")]
        public void ToVec3 (out global::Graphene.Vec3 v)
        {
            v = new Vec3();
            global::Graphene.Internal.Point3D.ToVec3(Handle, v.Handle);
        }

        nint GLib.BoxedRecord.GetHandle()
        {
            return Handle.DangerousGetHandle();
        }

        /// <summary>
        /// Returns false for null and true for the same reference, then uses handle equality; Equal
        /// and Near compare coordinates instead.
        /// </summary>
        public bool Equals (global::Graphene.Point3D other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals (this, other))
                return true;

            return Handle.Equals(other.Handle);
        }

        public override bool Equals (object obj)
        {
            return this == obj || obj is global::Graphene.Point3D o && Equals (o);
        }

        public override int GetHashCode ()
        {
            return Handle.GetHashCode();
        }

        /// <summary>
        /// Disposes the handle only. Free additionally calls the native free before invalidating
        /// it.
        /// </summary>
        public void Dispose()
        {
            Handle.Dispose ();
        }


    }
}
