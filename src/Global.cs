/*
 * An empty static class that other files bring in with using static.
 */
namespace Graphene
{
    public static class Global
    {
    }
}
