// Stand-in for the reel engine's wild activator constants (ReelsEngine.WildActivator): the animation number of a wild's
// cycling animation (0 is an icon's first animation, which the callers stop beside it).

namespace ReelsEngine
{
    public static class WildActivator
    {
        public const int CycleAnimation = 1;
    }
}
