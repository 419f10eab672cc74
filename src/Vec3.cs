/*
 * Wraps a native graphene vector record in an owned handle with no operations of its own beyond
 * construction, the GType lookup, the raw pointer, equality and disposal. Tests build one through
 * Point3D.ToVec3 and read it back as four floats, the last being 0. The factory decides from
 * ownsHandle whether the new object takes over the pointer it is given.
 */
using GLib;
using GObject;
using System;
using EventHandler = System.EventHandler;

namespace Graphene
{
    public sealed class Vec3 : GLib.BoxedRecord, GObject.GTypeProvider, GObject.InstanceFactory, System.IEquatable<global::Graphene.Vec3>, System.IDisposable
    {
        
        public global::Graphene.Internal.Vec3OwnedHandle Handle { get; }
        
        public Vec3 (global::Graphene.Internal.Vec3OwnedHandle handle)
        {
            Handle = handle;
        }
        
        public Vec3 () : this(global::Graphene.Internal.Vec3ManagedHandle.Create ())
        {
        }
        static object GObject.InstanceFactory.Create(nint handle, bool ownsHandle)
        {
            return new Vec3 (ownsHandle ? new global::Graphene.Internal.Vec3OwnedHandle(handle) : global::Graphene.Internal.Vec3OwnedHandle.FromUnowned(handle));
        }

        public static new GObject.Type GetGType ( )
        {
            var result = global::Graphene.Internal.Vec3.GetGType();
            return result;
        }

        nint GLib.BoxedRecord.GetHandle()
        {
            return Handle.DangerousGetHandle();
        }

        public bool Equals (global::Graphene.Vec3 other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals (this, other))
                return true;

            // Compares handles, not components, so two vectors holding the same values need not be
            // equal.
            return Handle.Equals(other.Handle);
        }

        public override bool Equals (object obj)
        {
            return this == obj || obj is global::Graphene.Vec3 o && Equals (o);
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
