/*
 * Wraps a native Graphene size as a disposable boxed record, reading and writing width and height
 * through the handle on every access. Methods that get a native size either receive an owned
 * pointer, wrapped directly, or an unowned one, which is copied with OwnedCopy so each Size frees
 * only its own memory. Interpolate and Scale write into freshly allocated Size objects. Free
 * releases memory early and marks the handle invalid.
 */
using GLib;
using GObject;
using System;
using EventHandler = System.EventHandler;

namespace Graphene
{
    public sealed class Size : GLib.BoxedRecord, GObject.GTypeProvider, GObject.InstanceFactory, System.IEquatable<global::Graphene.Size>, System.IDisposable
    {
        
        public global::Graphene.Internal.SizeOwnedHandle Handle { get; }
        
        public Size (global::Graphene.Internal.SizeOwnedHandle handle)
        {
            Handle = handle;
        }
        
        public Size () : this(global::Graphene.Internal.SizeManagedHandle.Create ())
        {
        }
        static object GObject.InstanceFactory.Create(nint handle, bool ownsHandle)
        {
            return new Size (ownsHandle ? new global::Graphene.Internal.SizeOwnedHandle(handle) : global::Graphene.Internal.SizeOwnedHandle.FromUnowned(handle));
        }

        /// <summary>
        /// The native allocation comes back owned and is adopted without a copy.
        /// </summary>
        [VersionAttribute("1.0")]
        public static global::Graphene.Size Alloc ( )
        {
            var result = global::Graphene.Internal.Size.Alloc ( );
            return new Size(result);
        }

        public static new GObject.Type GetGType ( )
        {
            var result = global::Graphene.Internal.Size.GetGType();
            return result;
        }

        /// <summary>
        /// No value is cached in this object; each access goes through Handle.
        /// </summary>
        public float Width
        {
            get
            {
                return Handle.GetWidth();
            }
            set
            {
                Handle.SetWidth(value);
            }
        }
        public float Height
        {
            get
            {
                return Handle.GetHeight();
            }
            set
            {
                Handle.SetHeight(value);
            }
        }

        /// <summary>
        /// The native zero size is not owned by the caller, so it is copied; disposing the result
        /// frees only the copy.
        /// </summary>
        [VersionAttribute("1.0")]
        public static global::Graphene.Size Zero ( )
        {
            var result = global::Graphene.Internal.Size.Zero ( );
            return new Size(result.OwnedCopy());
        }

        /// <summary>
        /// Delegates to a native comparison of the two sizes, unlike Equals, which compares
        /// addresses; b must not be null.
        /// </summary>
        [VersionAttribute("1.0")]
        public bool Equal (global::Graphene.Size b)
        {
            var result = global::Graphene.Internal.Size.Equal(Handle, b.Handle);
            return result;
        }
        [VersionAttribute("1.0")]
        public void Free ( )
        {
            global::Graphene.Internal.Size.Free(Handle);
            // Marking the handle invalid after the native free stops SafeHandle from releasing the
            // same memory again on Dispose or finalization.
            Handle.SetHandleAsInvalid ();
        }
        /// <summary>
        /// Writes width and height into this object's memory, then returns a separate Size wrapping
        /// a copy, so later changes to one do not affect the other.
        /// </summary>
        [VersionAttribute("1.0")]
        public global::Graphene.Size Init (float width, float height)
        {
            var result = global::Graphene.Internal.Size.Init(Handle, width, height);
            return new Size(result.OwnedCopy());
        }
        /// <summary>
        /// Copies src's values into this object, then returns an independent copy wrapped in a new
        /// Size.
        /// </summary>
        [VersionAttribute("1.0")]
        public global::Graphene.Size InitFromSize (global::Graphene.Size src)
        {
            var result = global::Graphene.Internal.Size.InitFromSize(Handle, src.Handle);
            return new Size(result.OwnedCopy());
        }
        [VersionAttribute("1.0")]
        public void Interpolate (global::Graphene.Size b, double factor, out global::Graphene.Size res)
        {
            // res is always a new zeroed Size that the native call fills; the caller owns and
            // disposes it.
            res = new Size();
            global::Graphene.Internal.Size.Interpolate(Handle, b.Handle, factor, res.Handle);
        }
        [VersionAttribute("1.0")]
        public void Scale (float factor, out global::Graphene.Size res)
        {
            // Same pattern as Interpolate: the scaled result lands in a new Size owned by the
            // caller.
            res = new Size();
            global::Graphene.Internal.Size.Scale(Handle, factor, res.Handle);
        }

        nint GLib.BoxedRecord.GetHandle()
        {
            return Handle.DangerousGetHandle();
        }

        public bool Equals (global::Graphene.Size other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals (this, other))
                return true;

            return Handle.Equals(other.Handle);
        }

        public override bool Equals (object obj)
        {
            return this == obj || obj is global::Graphene.Size o && Equals (o);
        }

        public override int GetHashCode ()
        {
            return Handle.GetHashCode();
        }

        /// <summary>
        /// Frees native memory unless Free already marked the handle invalid.
        /// </summary>
        public void Dispose()
        {
            Handle.Dispose ();
        }
    }
}
