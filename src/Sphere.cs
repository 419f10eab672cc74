/*
 * Presents a native graphene sphere as a managed object: each method passes Handle, plus the
 * handles of its arguments, to the matching Internal.Sphere call and wraps what comes back.
 * Results arrive in two ways. Init, InitFromPoints and InitFromVectors set up the sphere behind
 * Handle and return a new Sphere around an owned copy of the native return. GetCenter,
 * GetBoundingBox and Translate build a fresh output object with its parameterless constructor and
 * let the native call write into it. Free releases the native memory at once, so it must be the
 * last call on a sphere.
 */
using GLib;
using GObject;
using System;
using EventHandler = System.EventHandler;

namespace Graphene
{
    public sealed class Sphere : GLib.BoxedRecord, GObject.GTypeProvider, GObject.InstanceFactory, System.IEquatable<global::Graphene.Sphere>, System.IDisposable
    {
        
        /// <summary>
        /// Owned native handle; Dispose and Free both act on it, and Equals and GetHashCode are
        /// taken from it.
        /// </summary>
        public global::Graphene.Internal.SphereOwnedHandle Handle { get; }
        
        public Sphere (global::Graphene.Internal.SphereOwnedHandle handle)
        {
            Handle = handle;
        }
        
        /// <summary>
        /// Starts from a managed handle created here, so Init calls and output parameters have
        /// memory to write into.
        /// </summary>
        public Sphere () : this(global::Graphene.Internal.SphereManagedHandle.Create ())
        {
        }
        /// <summary>
        /// Called by the bindings to wrap a raw pointer; ownsHandle tells whether the new Sphere
        /// takes over that memory or must go through FromUnowned.
        /// </summary>
        static object GObject.InstanceFactory.Create(nint handle, bool ownsHandle)
        {
            return new Sphere (ownsHandle ? new global::Graphene.Internal.SphereOwnedHandle(handle) : global::Graphene.Internal.SphereOwnedHandle.FromUnowned(handle));
        }

        [VersionAttribute("1.2")]
        public static global::Graphene.Sphere Alloc ( )
        {
            // The returned owned handle is wrapped as is, with no copy, unlike the Init methods.
            var result = global::Graphene.Internal.Sphere.Alloc ( );
            return new Sphere(result);
        }

        public static new GObject.Type GetGType ( )
        {
            var result = global::Graphene.Internal.Sphere.GetGType();
            return result;
        }

        [VersionAttribute("1.2")]
        public bool ContainsPoint (global::Graphene.Point3D point)
        {
            // point must not be null: its Handle is read without a check, as in Distance and
            // Translate.
            var result = global::Graphene.Internal.Sphere.ContainsPoint(Handle, point.Handle);
            return result;
        }
        [VersionAttribute("1.2")]
        public float Distance (global::Graphene.Point3D point)
        {
            var result = global::Graphene.Internal.Sphere.Distance(Handle, point.Handle);
            return result;
        }
        [VersionAttribute("1.2")]
        public bool Equal (global::Graphene.Sphere b)
        {
            // Compares the two spheres through the native library, so two separately built spheres
            // with the same center and radius are Equal, whereas Equals below compares handles.
            var result = global::Graphene.Internal.Sphere.Equal(Handle, b.Handle);
            return result;
        }
        [VersionAttribute("1.2")]
        public void Free ( )
        {
            global::Graphene.Internal.Sphere.Free(Handle);
            // Marking the handle invalid keeps SafeHandle from releasing the freed memory again on
            // Dispose or finalization.
            Handle.SetHandleAsInvalid ();
        }
        [VersionAttribute("1.2")]
        public void GetBoundingBox (out global::Graphene.Box box)
        {
            // The box is created here so the native call writes into its memory; nothing comes in
            // from the caller through the out parameter.
            box = new Box();
            global::Graphene.Internal.Sphere.GetBoundingBox(Handle, box.Handle);
        }
        [VersionAttribute("1.2")]
        public void GetCenter (out global::Graphene.Point3D center)
        {
            center = new Point3D();
            global::Graphene.Internal.Sphere.GetCenter(Handle, center.Handle);
        }
        [VersionAttribute("1.2")]
        public float GetRadius ( )
        {
            var result = global::Graphene.Internal.Sphere.GetRadius(Handle);
            return result;
        }
        [VersionAttribute("1.2")]
        public global::Graphene.Sphere Init (global::Graphene.Point3D center, float radius)
        {
            // A null center is sent as the null handle; Init(null, 0) then gives an empty sphere,
            // as the tests check. The return is copied into a new owned handle, so the returned
            // Sphere is a different object from this one.
            var result = global::Graphene.Internal.Sphere.Init(Handle, (global::Graphene.Internal.Point3DHandle) center?.Handle ?? global::Graphene.Internal.Point3DUnownedHandle.NullHandle, radius);
            return new Sphere(result.OwnedCopy());
        }
        [VersionAttribute("1.2")]
        public global::Graphene.Sphere InitFromPoints (global::Graphene.Point3D[] points, global::Graphene.Point3D center)
        {
            var pointsOwnedHandle = global::Graphene.Internal.Point3DArrayOwnedHandle.Create (points);
            // points is copied into a native array and its length passed alongside as uint. A null
            // center lets the library choose one; otherwise the radius is measured from the given
            // center (see SpheresFromPointsAndVectors).
            var result = global::Graphene.Internal.Sphere.InitFromPoints(Handle, (uint) points.Length, pointsOwnedHandle, (global::Graphene.Internal.Point3DHandle) center?.Handle ?? global::Graphene.Internal.Point3DUnownedHandle.NullHandle);
            return new Sphere(result.OwnedCopy());
        }
        [VersionAttribute("1.2")]
        public global::Graphene.Sphere InitFromVectors (global::Graphene.Vec3[] vectors, global::Graphene.Point3D center)
        {
            var vectorsOwnedHandle = global::Graphene.Internal.Vec3ArrayOwnedHandle.Create (vectors);
            // Works as InitFromPoints, but from a native array of vectors.
            var result = global::Graphene.Internal.Sphere.InitFromVectors(Handle, (uint) vectors.Length, vectorsOwnedHandle, (global::Graphene.Internal.Point3DHandle) center?.Handle ?? global::Graphene.Internal.Point3DUnownedHandle.NullHandle);
            return new Sphere(result.OwnedCopy());
        }
        [VersionAttribute("1.2")]
        public bool IsEmpty ( )
        {
            var result = global::Graphene.Internal.Sphere.IsEmpty(Handle);
            return result;
        }
        [VersionAttribute("1.2")]
        public void Translate (global::Graphene.Point3D point, out global::Graphene.Sphere res)
        {
            // Writes the moved sphere into a new Sphere; this one keeps its center.
            res = new Sphere();
            global::Graphene.Internal.Sphere.Translate(Handle, point.Handle, res.Handle);
        }

        nint GLib.BoxedRecord.GetHandle()
        {
            // Hands out the raw pointer without adding a reference to the handle, so it stays
            // valid only while this Sphere is neither disposed nor freed.
            return Handle.DangerousGetHandle();
        }

        public bool Equals (global::Graphene.Sphere other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals (this, other))
                return true;

            // Delegates to the handle's Equals, not to the native comparison done by Equal.
            return Handle.Equals(other.Handle);
        }

        public override bool Equals (object obj)
        {
            // this == obj compares references, since no == operator is declared here.
            return this == obj || obj is global::Graphene.Sphere o && Equals (o);
        }

        public override int GetHashCode ()
        {
            return Handle.GetHashCode();
        }

        public void Dispose()
        {
            Handle.Dispose ();
        }
    }
}
