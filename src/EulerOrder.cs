/*
 * Axis orders that the Euler calls exchange with native code as plain integers; members count up
 * from Xyz = 0 to Rzyz = 29, so moving one renumbers every member after it.
 */
namespace Graphene
{
    public enum EulerOrder
    {
        Default = -1,
        Xyz = 0,
        Yzx,
        Zxy,
        Xzy,
        Yxz,
        Zyx,
        Sxyz,
        Sxyx,
        Sxzy,
        Sxzx,
        Syzx,
        Syzy,
        Syxz,
        Syxy,
        Szxy,
        Szxz,
        Szyx,
        Szyz,
        Rzyx,
        Rxyx,
        Ryzx,
        Rxzx,
        Rxzy,
        Ryzy,
        Rzxy,
        Ryxy,
        Ryxz,
        Rzxz,
        Rxyz,
        Rzyz
    }
}
