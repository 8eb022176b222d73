// Stand-in written from the program's callers: ReelsEngine.BaseGame.AnimatableObject.BaseWildEnumerator is used here but not held by this program.

namespace ReelsEngine.BaseGame.AnimatableObject
{
    public partial class BaseWildEnumerator
    {
        public BaseWildEnumerator() { }
        public BaseWildEnumerator(int arg0) { }
    }
}
