/*
 * Sets up the binding at most once: GObject first, then the DLL import resolver, then type
 * registration. The flag is set last, so if a step throws, the next call starts again from the
 * beginning.
 */
using System.Runtime.CompilerServices;

namespace Graphene
{
    public static class Module
    {
        static bool IsInitialized;
        
        public static void Initialize()
        {
            if (IsInitialized)
                return;
            
            GObject.Module.Initialize();
            Graphene.Internal.ImportResolver.RegisterAsDllImportResolver();
            Graphene.Internal.TypeRegistration.RegisterTypes();
            IsInitialized = true;
        }
    }
}
