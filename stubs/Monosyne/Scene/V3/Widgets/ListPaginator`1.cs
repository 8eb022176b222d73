// Stand-in written from the program's callers: Monosyne.Scene.V3.Widgets.ListPaginator is used here but not held by this program.

namespace Monosyne.Scene.V3.Widgets
{
    public partial class ListPaginator<T>
    {
        public ListPaginator() { }
        public ListPaginator(dynamic items, int initialIndex) { }
    }
}
