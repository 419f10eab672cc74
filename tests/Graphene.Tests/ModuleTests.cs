/*
 * Checks that initializing the module twice works and leaves every listed Graphene type registered
 * with GObject, looked up by name in the native type registry.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;

namespace Graphene.Tests
{
    public class ModuleTests
    {
        [DllImport ("libgobject-2.0.so.0")]
        static extern UIntPtr g_type_from_name (string name);

        [Fact]
        public void InitializeLoadsLibgrapheneAndRegistersEveryType ()
        {
            // The second call checks that repeated initialization does not throw.
            Module.Initialize ();
            Module.Initialize ();

            // g_type_from_name gives zero for a name that is not registered.
            foreach (var name in new[] { "Box", "Euler", "Frustum", "Matrix", "Plane", "Point", "Point3D", "Quad",
                "Quaternion", "Ray", "Rect", "Size", "Sphere", "Vec2", "Vec3", "Vec4" })
                Assert.NotEqual (UIntPtr.Zero, g_type_from_name ($"Graphene{name}"));
            Assert.Equal (Point.GetGType ().Value, g_type_from_name ("GraphenePoint"));
        }
    }
}
