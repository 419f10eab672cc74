/*
 * Holds an owned Simd4F handle and creates a new one when constructed without arguments; it adds
 * no disposal or equality.
 */
namespace Graphene
{
    public sealed class Simd4F
    {
        public global::Graphene.Internal.Simd4FOwnedHandle Handle { get; }

        public Simd4F (global::Graphene.Internal.Simd4FOwnedHandle handle)
        {
            Handle = handle;
        }

        public Simd4F () : this(global::Graphene.Internal.Simd4FOwnedHandle.Create ())
        {
        }
    }
}
