// Stand-in written from the program's callers: ReelsEngine.ReelActivatorParameters is used here but not held by this program.

namespace ReelsEngine
{
    public partial class ReelActivatorParameters : global::ReelsEngine.IReelActivatorParameters
    {
        public ReelActivatorParameters() { }
        public ReelActivatorParameters(int i, int arg1, int arg2) { }
        public ReelActivatorParameters(int i, int iconPosition, int iconIndex, int iconLine) { }
        public virtual int AnimationNumber { get; set; }
        public virtual int IconIndex { get; set; }
        public virtual int IconPosition { get; set; }
        public virtual int ReelNumber { get; set; }
    }
}
