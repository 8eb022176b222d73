// Stand-in for the Monosyne engine's entity set of a filter (Monosyne.Utils.IArrayHolder): the matching entities, as an array the systems walk by index.

namespace Monosyne.Utils
{
    public partial interface IArrayHolder<T>
    {
        T[] Array { get; set; }
    }
}
