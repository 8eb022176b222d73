// Stand-in for the framework's shared empty arrays (Core.Utils.Array<T>): one empty array per element type.
namespace Core.Utils
{
    public static class Array<T>
    {
        public static readonly T[] Empty = new T[0];
    }
}
