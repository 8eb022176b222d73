// Stand-in written from the program's callers: Monosyne.Utils.IArrayHolder is used here but not held by this program.

namespace Monosyne.Utils
{
    public partial interface IArrayHolder<T>
    {
        global::System.Collections.Generic.IEnumerable<global::Monosyne.Entities.Entity> Array { get; set; }
    }
}
