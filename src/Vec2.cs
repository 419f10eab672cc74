/*
 * Wraps a native graphene vector record in an owned handle and offers only construction, the GType
 * lookup, the raw pointer, equality and disposal; its values are read and written by other types
 * or straight through the pointer. The parameterless constructor creates a managed handle, and the
 * factory wraps pointers handed over by the bindings, owning them or not as told.
 */
using GLib;
using GObject;
using System;
using EventHandler = System.EventHandler;

namespace Graphene
{
    public sealed class Vec2 : GLib.BoxedRecord, GObject.GTypeProvider, GObject.InstanceFactory, System.IEquatable<global::Graphene.Vec2>, System.IDisposable
    {
        
        public global::Graphene.Internal.Vec2OwnedHandle Handle { get; }
        
        public Vec2 (global::Graphene.Internal.Vec2OwnedHandle handle)
        {
            Handle = handle;
        }
        
        public Vec2 () : this(global::Graphene.Internal.Vec2ManagedHandle.Create ())
        {
        }
        static object GObject.InstanceFactory.Create(nint handle, bool ownsHandle)
        {
            return new Vec2 (ownsHandle ? new global::Graphene.Internal.Vec2OwnedHandle(handle) : global::Graphene.Internal.Vec2OwnedHandle.FromUnowned(handle));
        }

        public static new GObject.Type GetGType ( )
        {
            var result = global::Graphene.Internal.Vec2.GetGType();
            return result;
        }

        nint GLib.BoxedRecord.GetHandle()
        {
            return Handle.DangerousGetHandle();
        }

        public bool Equals (global::Graphene.Vec2 other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals (this, other))
                return true;

            // Equality follows the handle, not the vector's values: null is false and the same
            // instance is true.
            return Handle.Equals(other.Handle);
        }

        public override bool Equals (object obj)
        {
            return this == obj || obj is global::Graphene.Vec2 o && Equals (o);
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
