/*
 * Wraps a native 2D Graphene point behind an owned handle. X and Y read and write the native
 * fields through that handle, and the remaining members forward to Graphene.Internal.Point.
 * Results come back either as a rewrapped OwnedCopy from the init and factory calls or through a
 * newly allocated out object. Equality and hashing follow the handle, not the coordinates.
 */
using GLib;
using GObject;
using System;
using EventHandler = System.EventHandler;

namespace Graphene
{
    public sealed class Point : GLib.BoxedRecord, GObject.GTypeProvider, GObject.InstanceFactory, System.IEquatable<global::Graphene.Point>, System.IDisposable
    {
        
        /// <summary>
        /// The only state this class holds. The X and Y accessors and every native call work
        /// through it.
        /// </summary>
        public global::Graphene.Internal.PointOwnedHandle Handle { get; }
        
        public Point (global::Graphene.Internal.PointOwnedHandle handle)
        {
            Handle = handle;
        }
        
        public Point () : this(global::Graphene.Internal.PointManagedHandle.Create ())
        {
        }
        static object GObject.InstanceFactory.Create(nint handle, bool ownsHandle)
        {
            return new Point (ownsHandle ? new global::Graphene.Internal.PointOwnedHandle(handle) : global::Graphene.Internal.PointOwnedHandle.FromUnowned(handle));
        }

        [VersionAttribute("1.0")]
        public static global::Graphene.Point Alloc ( )
        {
            var result = global::Graphene.Internal.Point.Alloc ( );
            return new Point(result);
        }

        public static new GObject.Type GetGType ( )
        {
            var result = global::Graphene.Internal.Point.GetGType();
            return result;
        }

        /// <summary>
        /// Reads and writes go straight to the native storage through the handle, so another
        /// wrapper sharing that storage sees the change immediately.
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

        /// <summary>
        /// Static: takes the native zero point and wraps an OwnedCopy of it, so the caller gets its
        /// own wrapper object.
        /// </summary>
        [VersionAttribute("1.0")]
        public static global::Graphene.Point Zero ( )
        {
            var result = global::Graphene.Internal.Point.Zero ( );
            return new Point(result.OwnedCopy());
        }

        /// <summary>
        /// The distance is the return value, and the per-axis offsets come back through dX and dY,
        /// which bind directly to the native out parameters.
        /// </summary>
        [VersionAttribute("1.0")]
        public float Distance (global::Graphene.Point b, out float dX, out float dY)
        {
            var result = global::Graphene.Internal.Point.Distance(Handle, b.Handle, out dX, out dY);
            return result;
        }
        [VersionAttribute("1.0")]
        public bool Equal (global::Graphene.Point b)
        {
            var result = global::Graphene.Internal.Point.Equal(Handle, b.Handle);
            return result;
        }
        [VersionAttribute("1.0")]
        public void Free ( )
        {
            global::Graphene.Internal.Point.Free(Handle);
            Handle.SetHandleAsInvalid ();
        }
        /// <summary>
        /// Sets this point's coordinates through Handle and returns another wrapper around
        /// result.OwnedCopy(). The two wrappers must each be disposed.
        /// </summary>
        [VersionAttribute("1.0")]
        public global::Graphene.Point Init (float x, float y)
        {
            var result = global::Graphene.Internal.Point.Init(Handle, x, y);
            return new Point(result.OwnedCopy());
        }
        [VersionAttribute("1.0")]
        public global::Graphene.Point InitFromPoint (global::Graphene.Point src)
        {
            var result = global::Graphene.Internal.Point.InitFromPoint(Handle, src.Handle);
            return new Point(result.OwnedCopy());
        }
        [VersionAttribute("1.4")]
        public global::Graphene.Point InitFromVec2 (global::Graphene.Vec2 src)
        {
            var result = global::Graphene.Internal.Point.InitFromVec2(Handle, src.Handle);
            return new Point(result.OwnedCopy());
        }
        /// <summary>
        /// The interpolated point is written into a new Point whose blend is controlled by factor,
        /// a double.
        /// </summary>
        [VersionAttribute("1.0")]
        public void Interpolate (global::Graphene.Point b, double factor, out global::Graphene.Point res)
        {
            res = new Point();
            global::Graphene.Internal.Point.Interpolate(Handle, b.Handle, factor, res.Handle);
        }
        /// <summary>
        /// Value comparison within epsilon. Equals(Point) compares only handles.
        /// </summary>
        [VersionAttribute("1.0")]
        public bool Near (global::Graphene.Point b, float epsilon)
        {
            var result = global::Graphene.Internal.Point.Near(Handle, b.Handle, epsilon);
            return result;
        }
        [VersionAttribute("1.4")]
        public void ToVec2 (out global::Graphene.Vec2 v)
        {
            v = new Vec2();
            global::Graphene.Internal.Point.ToVec2(Handle, v.Handle);
        }

        nint GLib.BoxedRecord.GetHandle()
        {
            return Handle.DangerousGetHandle();
        }

        /// <summary>
        /// Returns false for null and true for the same reference before falling back to
        /// Handle.Equals.
        /// </summary>
        public bool Equals (global::Graphene.Point other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals (this, other))
                return true;

            return Handle.Equals(other.Handle);
        }

        public override bool Equals (object obj)
        {
            return this == obj || obj is global::Graphene.Point o && Equals (o);
        }

        /// <summary>
        /// Kept in step with Equals by hashing the same handle.
        /// </summary>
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
