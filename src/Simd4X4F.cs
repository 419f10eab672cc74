/*
 * Holds an owned Simd4X4F handle and creates a new one when constructed without arguments; it adds
 * no disposal or equality.
 */
namespace Graphene
{
    public sealed class Simd4X4F
    {
        public global::Graphene.Internal.Simd4X4FOwnedHandle Handle { get; }

        public Simd4X4F (global::Graphene.Internal.Simd4X4FOwnedHandle handle)
        {
            Handle = handle;
        }

        public Simd4X4F () : this(global::Graphene.Internal.Simd4X4FOwnedHandle.Create ())
        {
        }
    }
}
