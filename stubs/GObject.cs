// Stand-in for the GObject binding assembly: the members Graphene uses, over libgobject-2.0.so.0.
namespace GObject
{
    using System;

    public readonly struct Type
    {
        public readonly UIntPtr Value;

        public Type (UIntPtr value)
        {
            Value = value;
        }

        public static implicit operator Type (UIntPtr value) => new Type (value);
    }

    public interface GTypeProvider
    {
        static abstract Type GetGType ();
    }

    public interface InstanceFactory
    {
        static abstract object Create (IntPtr handle, bool ownsHandle);
    }

    public static class Module
    {
        // GLib 2.36 and later set up the type system on first use, so there is nothing to do.
        public static void Initialize ()
        {
        }
    }
}

namespace GObject.Internal
{
    using System;
    using System.Runtime.InteropServices;

    public static class Functions
    {
        [DllImport ("libgobject-2.0.so.0", EntryPoint = "g_boxed_copy")]
        public static extern IntPtr BoxedCopy (GObject.Type boxedType, IntPtr srcBoxed);

        [DllImport ("libgobject-2.0.so.0", EntryPoint = "g_boxed_free")]
        public static extern void BoxedFree (GObject.Type boxedType, IntPtr boxed);
    }
}
