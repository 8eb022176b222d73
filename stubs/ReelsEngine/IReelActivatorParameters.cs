// Stand-in written from the program's callers: ReelsEngine.IReelActivatorParameters is used here but not held by this program.

namespace ReelsEngine
{
    public partial interface IReelActivatorParameters
    {
        int AnimationNumber { get; set; }
        int IconIndex { get; set; }
        int IconPosition { get; set; }
        int ReelNumber { get; set; }
    }
}
