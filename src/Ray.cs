/*
 * Presents a native Graphene ray as a disposable boxed record holding an owned handle. The
 * parameterless constructor allocates a zeroed RayData, and the instance factory either adopts or
 * copies a native pointer. Equality goes by pointer address.
 */
using GLib;
using GObject;
using System;
using EventHandler = System.EventHandler;

namespace Graphene
{
    public sealed class Ray : GLib.BoxedRecord, GObject.GTypeProvider, GObject.InstanceFactory, System.IEquatable<global::Graphene.Ray>, System.IDisposable
    {
        
        public global::Graphene.Internal.RayOwnedHandle Handle { get; }
        
        /// <summary>
        /// The new object owns handle and frees it in Dispose.
        /// </summary>
        public Ray (global::Graphene.Internal.RayOwnedHandle handle)
        {
            Handle = handle;
        }
        
        public Ray () : this(global::Graphene.Internal.RayManagedHandle.Create ())
        {
        }
        static object GObject.InstanceFactory.Create(nint handle, bool ownsHandle)
        {
            // A false ownsHandle means the caller keeps the memory, so a boxed copy is taken
            // instead of adopting the pointer.
            return new Ray (ownsHandle ? new global::Graphene.Internal.RayOwnedHandle(handle) : global::Graphene.Internal.RayOwnedHandle.FromUnowned(handle));
        }

        public static new GObject.Type GetGType ( )
        {
            var result = global::Graphene.Internal.Ray.GetGType();
            return result;
        }

        nint GLib.BoxedRecord.GetHandle()
        {
            // No reference is added; the pointer dies with Handle.
            return Handle.DangerousGetHandle();
        }

        public bool Equals (global::Graphene.Ray other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals (this, other))
                return true;

            // Two rays with equal values at different addresses are not equal.
            return Handle.Equals(other.Handle);
        }

        public override bool Equals (object obj)
        {
            return this == obj || obj is global::Graphene.Ray o && Equals (o);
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
