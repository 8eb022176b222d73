// Stand-in written from the program's callers: ReelsEngine.CompositeReelAnimationActivator is used here but not held by this program.

namespace ReelsEngine
{
    public partial class CompositeReelAnimationActivator : global::ReelsEngine.IReelAnimationActivator
    {
        public CompositeReelAnimationActivator() { }
        public CompositeReelAnimationActivator(dynamic arg0) { }
        public CompositeReelAnimationActivator(dynamic arg0, dynamic arg1) { }
        public virtual void Stop(global::ReelsEngine.IReelActivatorParameters parameters) { }
    }
}
