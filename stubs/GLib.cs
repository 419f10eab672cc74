// Stand-in for the GLib binding assembly: the members Graphene uses, over libglib-2.0.so.0.
namespace GLib
{
    using System;
    using System.Runtime.InteropServices;

    public interface BoxedRecord
    {
        IntPtr GetHandle ();
    }

    public static class Functions
    {
        [DllImport ("libglib-2.0.so.0", EntryPoint = "g_malloc")]
        public static extern IntPtr Malloc (UIntPtr nBytes);

        [DllImport ("libglib-2.0.so.0", EntryPoint = "g_malloc_n")]
        public static extern IntPtr MallocN (UIntPtr nBlocks, UIntPtr nBlockBytes);

        [DllImport ("libglib-2.0.so.0", EntryPoint = "g_memdup2")]
        public static extern IntPtr Memdup2 (IntPtr mem, UIntPtr byteSize);

        [DllImport ("libglib-2.0.so.0", EntryPoint = "g_free")]
        public static extern void Free (IntPtr mem);
    }
}
