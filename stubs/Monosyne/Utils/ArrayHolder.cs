// Stand-in for the Monosyne engine's array holder (Monosyne.Utils.ArrayHolder): a set of items (an entity filter's entities) held as
// an array.
namespace Monosyne.Utils
{
    public class ArrayHolder<T> : IArrayHolder<T>
    {
        public ArrayHolder(T[] array)
        {
            Array = array;
        }

        public T[] Array { get; set; }
    }
}
