// Stand-in written from the program's callers: ReelsEngine.IReelAnimationActivator is used here but not held by this program.

namespace ReelsEngine
{
    public partial interface IReelAnimationActivator
    {
        void Stop(global::ReelsEngine.IReelActivatorParameters parameters);
    }
}
