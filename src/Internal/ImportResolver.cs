/*
 * Maps the library name "Graphene" used by the bindings to the libgraphene file name for the
 * running platform.
 */
namespace Graphene.Internal
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;

    public static class ImportResolver
    {
        public static void RegisterAsDllImportResolver ()
        {
            // The runtime allows one resolver per assembly, so a second call throws.
            NativeLibrary.SetDllImportResolver (typeof (ImportResolver).Assembly, Resolve);
        }

        static IntPtr Resolve (string libraryName, Assembly assembly, DllImportSearchPath? searchPath)
        {
            // Returning zero hands any other library name back to the runtime's default lookup.
            if (libraryName != "Graphene")
                return IntPtr.Zero;

            var fileName = OperatingSystem.IsWindows () ? "libgraphene-1.0-0.dll"
                : OperatingSystem.IsMacOS () ? "libgraphene-1.0.0.dylib"
                : "libgraphene-1.0.so.0";
            return NativeLibrary.Load (fileName, assembly, searchPath);
        }
    }
}
