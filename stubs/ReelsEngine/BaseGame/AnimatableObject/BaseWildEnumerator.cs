// Stand-in for the reel engine's wild enumerator under the name 329 imports (ReelsEngine.BaseGame.AnimatableObject): the
// engine's plain wild enumerator (ReelsEngine.BaseWildEnumerator), which the other machines name directly.

namespace ReelsEngine.BaseGame.AnimatableObject
{
    public partial class BaseWildEnumerator : global::ReelsEngine.BaseWildEnumerator
    {
        public BaseWildEnumerator(int wildSize) : base(wildSize) { }
    }
}
