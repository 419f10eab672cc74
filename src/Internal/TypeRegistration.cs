/*
 * Queries the GType of each of the sixteen wrapped Graphene boxed types, so one call registers
 * them all with GObject.
 */
namespace Graphene.Internal
{
    public static class TypeRegistration
    {
        // Asking libgraphene for a GType registers that boxed type with GObject.
        public static void RegisterTypes ()
        {
            // Return values are discarded.
            Box.GetGType ();
            Euler.GetGType ();
            Frustum.GetGType ();
            Matrix.GetGType ();
            Plane.GetGType ();
            Point.GetGType ();
            Point3D.GetGType ();
            Quad.GetGType ();
            Quaternion.GetGType ();
            Ray.GetGType ();
            Rect.GetGType ();
            Size.GetGType ();
            Sphere.GetGType ();
            Vec2.GetGType ();
            Vec3.GetGType ();
            Vec4.GetGType ();
        }
    }
}
