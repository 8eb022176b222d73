// Stand-in written from the program's callers: Core.ContentViewWithResultWrapper is used here but not held by this program.

namespace Core
{
    public partial class ContentViewWithResultWrapper<T>
    {
        public ContentViewWithResultWrapper() { }
        public ContentViewWithResultWrapper(dynamic contentViewWithResult) { }
    }
}
