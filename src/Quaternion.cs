/*
 * Wraps a native Graphene quaternion as a disposable boxed record whose lifetime follows its owned
 * handle. Instances come either from a fresh zeroed allocation or from GObject through the
 * instance factory, which copies memory it does not own. Equality compares native addresses.
 */
using GLib;
using GObject;
using System;
using EventHandler = System.EventHandler;

namespace Graphene
{
    public sealed class Quaternion : GLib.BoxedRecord, GObject.GTypeProvider, GObject.InstanceFactory, System.IEquatable<global::Graphene.Quaternion>, System.IDisposable
    {
        
        public global::Graphene.Internal.QuaternionOwnedHandle Handle { get; }
        
        /// <summary>
        /// Takes ownership: disposing this object frees the handle's memory.
        /// </summary>
        public Quaternion (global::Graphene.Internal.QuaternionOwnedHandle handle)
        {
            Handle = handle;
        }
        
        public Quaternion () : this(global::Graphene.Internal.QuaternionManagedHandle.Create ())
        {
        }
        static object GObject.InstanceFactory.Create(nint handle, bool ownsHandle)
        {
            // When the native side keeps ownership, the pointer is copied so this wrapper can free
            // its own copy.
            return new Quaternion (ownsHandle ? new global::Graphene.Internal.QuaternionOwnedHandle(handle) : global::Graphene.Internal.QuaternionOwnedHandle.FromUnowned(handle));
        }

        public static new GObject.Type GetGType ( )
        {
            var result = global::Graphene.Internal.Quaternion.GetGType();
            return result;
        }

        nint GLib.BoxedRecord.GetHandle()
        {
            // Returns the raw pointer without adding a reference; it is valid only while Handle is
            // undisposed.
            return Handle.DangerousGetHandle();
        }

        public bool Equals (global::Graphene.Quaternion other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals (this, other))
                return true;

            return Handle.Equals(other.Handle);
        }

        public override bool Equals (object obj)
        {
            // With no == overload on this class, the first test is reference equality.
            return this == obj || obj is global::Graphene.Quaternion o && Equals (o);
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
