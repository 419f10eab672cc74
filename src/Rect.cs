/*
 * Exposes a native Graphene rectangle as a disposable boxed record with an owned handle. A new
 * instance starts from a fresh allocation, and the instance factory adopts owned pointers and
 * copies borrowed ones. Equality compares addresses.
 */
using GLib;
using GObject;
using System;
using EventHandler = System.EventHandler;

namespace Graphene
{
    public sealed class Rect : GLib.BoxedRecord, GObject.GTypeProvider, GObject.InstanceFactory, System.IEquatable<global::Graphene.Rect>, System.IDisposable
    {
        
        public global::Graphene.Internal.RectOwnedHandle Handle { get; }
        
        public Rect (global::Graphene.Internal.RectOwnedHandle handle)
        {
            Handle = handle;
        }
        
        public Rect () : this(global::Graphene.Internal.RectManagedHandle.Create ())
        {
        }
        static object GObject.InstanceFactory.Create(nint handle, bool ownsHandle)
        {
            // Copying borrowed memory keeps this wrapper from freeing a rectangle that native code
            // still owns.
            return new Rect (ownsHandle ? new global::Graphene.Internal.RectOwnedHandle(handle) : global::Graphene.Internal.RectOwnedHandle.FromUnowned(handle));
        }

        public static new GObject.Type GetGType ( )
        {
            var result = global::Graphene.Internal.Rect.GetGType();
            return result;
        }

        nint GLib.BoxedRecord.GetHandle()
        {
            // Raw pointer with no added reference; Handle must stay alive while it is used.
            return Handle.DangerousGetHandle();
        }

        public bool Equals (global::Graphene.Rect other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals (this, other))
                return true;

            // Pointer comparison, so separately allocated equal rectangles differ.
            return Handle.Equals(other.Handle);
        }

        public override bool Equals (object obj)
        {
            return this == obj || obj is global::Graphene.Rect o && Equals (o);
        }

        public override int GetHashCode ()
        {
            return Handle.GetHashCode();
        }

        public void Dispose()
        {
            // Releases the native rectangle through the handle; the object should not be used
            // afterwards.
            Handle.Dispose ();
        }
    }
}
