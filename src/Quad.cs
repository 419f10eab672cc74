/*
 * Wraps a native Graphene quadrilateral behind an owned handle and forwards to
 * Graphene.Internal.Quad. A quad is set up from four points or from a Rect. It can then report its
 * bounding Rect, test whether a point lies inside, and return individual corners. Each returned
 * corner and each init result is rewrapped from an OwnedCopy, so the caller gets separate wrapper
 * objects.
 */
using GLib;
using GObject;
using System;
using System.Linq;
using EventHandler = System.EventHandler;

namespace Graphene
{
    public sealed class Quad : GLib.BoxedRecord, GObject.GTypeProvider, GObject.InstanceFactory, System.IEquatable<global::Graphene.Quad>, System.IDisposable
    {
        
        public global::Graphene.Internal.QuadOwnedHandle Handle { get; }
        
        public Quad (global::Graphene.Internal.QuadOwnedHandle handle)
        {
            Handle = handle;
        }
        
        public Quad () : this(global::Graphene.Internal.QuadManagedHandle.Create ())
        {
        }
        /// <summary>
        /// Chooses between taking over the pointer and FromUnowned, depending on ownsHandle.
        /// </summary>
        static object GObject.InstanceFactory.Create(nint handle, bool ownsHandle)
        {
            return new Quad (ownsHandle ? new global::Graphene.Internal.QuadOwnedHandle(handle) : global::Graphene.Internal.QuadOwnedHandle.FromUnowned(handle));
        }

        [VersionAttribute("1.0")]
        public static global::Graphene.Quad Alloc ( )
        {
            var result = global::Graphene.Internal.Quad.Alloc ( );
            return new Quad(result);
        }

        public static new GObject.Type GetGType ( )
        {
            var result = global::Graphene.Internal.Quad.GetGType();
            return result;
        }


        /// <summary>
        /// The bounding rectangle is written into a freshly allocated Rect.
        /// </summary>
        [VersionAttribute("1.0")]
        public void Bounds (out global::Graphene.Rect r)
        {
            r = new Rect();
            global::Graphene.Internal.Quad.Bounds(Handle, r.Handle);
        }
        /// <summary>
        /// Returns the native containment test for p directly.
        /// </summary>
        [VersionAttribute("1.0")]
        public bool Contains (global::Graphene.Point p)
        {
            var result = global::Graphene.Internal.Quad.Contains(Handle, p.Handle);
            return result;
        }
        [VersionAttribute("1.0")]
        public void Free ( )
        {
            global::Graphene.Internal.Quad.Free(Handle);
            Handle.SetHandleAsInvalid ();
        }
        /// <summary>
        /// index is passed to the native call without a check on this side. The returned Point
        /// wraps an OwnedCopy rather than the native result handle itself.
        /// </summary>
        [VersionAttribute("1.0")]
        public global::Graphene.Point GetPoint (uint index)
        {
            var result = global::Graphene.Internal.Quad.GetPoint(Handle, index);
            return new Point(result.OwnedCopy());
        }
        /// <summary>
        /// p1 to p4 are passed in that order. This quad is overwritten and a second wrapper around
        /// the OwnedCopy is returned.
        /// </summary>
        [VersionAttribute("1.0")]
        public global::Graphene.Quad Init (global::Graphene.Point p1, global::Graphene.Point p2, global::Graphene.Point p3, global::Graphene.Point p4)
        {
            var result = global::Graphene.Internal.Quad.Init(Handle, p1.Handle, p2.Handle, p3.Handle, p4.Handle);
            return new Quad(result.OwnedCopy());
        }
        /// <summary>
        /// Fills this quad from the corners of r and returns a rewrapped copy, like Init.
        /// </summary>
        [VersionAttribute("1.0")]
        public global::Graphene.Quad InitFromRect (global::Graphene.Rect r)
        {
            var result = global::Graphene.Internal.Quad.InitFromRect(Handle, r.Handle);
            return new Quad(result.OwnedCopy());
        }

        nint GLib.BoxedRecord.GetHandle()
        {
            return Handle.DangerousGetHandle();
        }

        /// <summary>
        /// Returns false for null and true for the same reference, then compares handles, not
        /// corner positions.
        /// </summary>
        public bool Equals (global::Graphene.Quad other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals (this, other))
                return true;

            return Handle.Equals(other.Handle);
        }

        public override bool Equals (object obj)
        {
            return this == obj || obj is global::Graphene.Quad o && Equals (o);
        }

        public override int GetHashCode ()
        {
            return Handle.GetHashCode();
        }

        /// <summary>
        /// Only the handle is disposed. The native free happens through Free.
        /// </summary>
        public void Dispose()
        {
            Handle.Dispose ();
        }


    }
}
