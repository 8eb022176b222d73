// Stand-in for the reel engine's wild enumerator as its animatable objects name it
// (ReelsEngine.BaseGame.AnimatableObject.BaseWildEnumerator): the same enumerator as ReelsEngine.BaseWildEnumerator.
namespace ReelsEngine.BaseGame.AnimatableObject
{
    public class BaseWildEnumerator : global::ReelsEngine.BaseWildEnumerator
    {
        public BaseWildEnumerator(int wildSize) : base(wildSize)
        {
        }
    }
}
