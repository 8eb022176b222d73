// Stand-in written from the program's callers: ReelsEngine.BaseWildEnumerator is used here but not held by this program.

namespace ReelsEngine
{
    public partial class BaseWildEnumerator
    {
        public BaseWildEnumerator() { }
        public BaseWildEnumerator(int wildSize) { }
    }
}
