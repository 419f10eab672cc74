/*
 * Gathers free-standing native calls for shared constants and allocation. Box, point, size, rect
 * and vector constants come back as unowned handles, while RectAlloc is the only call here that
 * returns an owned handle. The box calls bind the same entry points as Box.Empty through Box.Zero,
 * so either class reaches the same values.
 */
namespace Graphene.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    using static Graphene.Global;

    /// <summary>
    /// Every constant call here returns an unowned handle, so disposing the result never frees the
    /// value it points to.
    /// </summary>
    public class Functions
    {
        /// <summary>
        /// BoxEmpty, BoxInfinite, BoxMinusOne, BoxOne, BoxOneMinusOne and BoxZero repeat the Box
        /// class bindings under prefixed names.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_box_empty")]
        [Version ("1.2")]
        public static extern BoxUnownedHandle BoxEmpty();

        [DllImport ("Graphene", EntryPoint = "graphene_box_infinite")]
        [Version ("1.2")]
        public static extern BoxUnownedHandle BoxInfinite();

        [DllImport ("Graphene", EntryPoint = "graphene_box_minus_one")]
        [Version ("1.2")]
        public static extern BoxUnownedHandle BoxMinusOne();

        [DllImport ("Graphene", EntryPoint = "graphene_box_one")]
        [Version ("1.2")]
        public static extern BoxUnownedHandle BoxOne();

        [DllImport ("Graphene", EntryPoint = "graphene_box_one_minus_one")]
        [Version ("1.2")]
        public static extern BoxUnownedHandle BoxOneMinusOne();

        [DllImport ("Graphene", EntryPoint = "graphene_box_zero")]
        [Version ("1.2")]
        public static extern BoxUnownedHandle BoxZero();

        [DllImport ("Graphene", EntryPoint = "graphene_point3d_zero")]
        [Version ("1.0")]
        public static extern Point3DUnownedHandle Point3dZero();

        [DllImport ("Graphene", EntryPoint = "graphene_point_zero")]
        [Version ("1.0")]
        public static extern PointUnownedHandle PointZero();

        /// <summary>
        /// The only call here that gives ownership to the caller; the rect is freed when the
        /// returned handle is released.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_rect_alloc")]
        [Version ("1.0")]
        public static extern RectOwnedHandle RectAlloc();

        [DllImport ("Graphene", EntryPoint = "graphene_rect_zero")]
        [Version ("1.4")]
        public static extern RectUnownedHandle RectZero();

        [DllImport ("Graphene", EntryPoint = "graphene_size_zero")]
        [Version ("1.0")]
        public static extern SizeUnownedHandle SizeZero();

        /// <summary>
        /// Vec2, Vec3 and Vec4 each get a zero, a one and one call per axis, covering two, three
        /// and four axes respectively.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_vec2_one")]
        [Version ("1.0")]
        public static extern Vec2UnownedHandle Vec2One();

        [DllImport ("Graphene", EntryPoint = "graphene_vec2_x_axis")]
        [Version ("1.0")]
        public static extern Vec2UnownedHandle Vec2XAxis();

        [DllImport ("Graphene", EntryPoint = "graphene_vec2_y_axis")]
        [Version ("1.0")]
        public static extern Vec2UnownedHandle Vec2YAxis();

        [DllImport ("Graphene", EntryPoint = "graphene_vec2_zero")]
        [Version ("1.0")]
        public static extern Vec2UnownedHandle Vec2Zero();

        [DllImport ("Graphene", EntryPoint = "graphene_vec3_one")]
        [Version ("1.0")]
        public static extern Vec3UnownedHandle Vec3One();

        [DllImport ("Graphene", EntryPoint = "graphene_vec3_x_axis")]
        [Version ("1.0")]
        public static extern Vec3UnownedHandle Vec3XAxis();

        [DllImport ("Graphene", EntryPoint = "graphene_vec3_y_axis")]
        [Version ("1.0")]
        public static extern Vec3UnownedHandle Vec3YAxis();

        [DllImport ("Graphene", EntryPoint = "graphene_vec3_z_axis")]
        [Version ("1.0")]
        public static extern Vec3UnownedHandle Vec3ZAxis();

        [DllImport ("Graphene", EntryPoint = "graphene_vec3_zero")]
        [Version ("1.0")]
        public static extern Vec3UnownedHandle Vec3Zero();

        /// <summary>
        /// Vec4 adds a w-axis call to the x, y and z ones.
        /// </summary>
        [DllImport ("Graphene", EntryPoint = "graphene_vec4_one")]
        [Version ("1.0")]
        public static extern Vec4UnownedHandle Vec4One();

        [DllImport ("Graphene", EntryPoint = "graphene_vec4_w_axis")]
        [Version ("1.0")]
        public static extern Vec4UnownedHandle Vec4WAxis();

        [DllImport ("Graphene", EntryPoint = "graphene_vec4_x_axis")]
        [Version ("1.0")]
        public static extern Vec4UnownedHandle Vec4XAxis();

        [DllImport ("Graphene", EntryPoint = "graphene_vec4_y_axis")]
        [Version ("1.0")]
        public static extern Vec4UnownedHandle Vec4YAxis();

        [DllImport ("Graphene", EntryPoint = "graphene_vec4_z_axis")]
        [Version ("1.0")]
        public static extern Vec4UnownedHandle Vec4ZAxis();

        [DllImport ("Graphene", EntryPoint = "graphene_vec4_zero")]
        [Version ("1.0")]
        public static extern Vec4UnownedHandle Vec4Zero();
    }
}
