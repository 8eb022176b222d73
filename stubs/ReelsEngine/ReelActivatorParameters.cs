// Stand-in for the reel engine's activator parameters (ReelsEngine.ReelActivatorParameters): the reel, icon position, icon and
// animation number an anticipator or wild activator starts, stops or measures.

namespace ReelsEngine
{
    public partial class ReelActivatorParameters : global::ReelsEngine.IReelActivatorParameters
    {
        public ReelActivatorParameters() { }
        public ReelActivatorParameters(int reelNumber, int iconPosition, int iconIndex)
        {
            ReelNumber = reelNumber;
            IconPosition = iconPosition;
            IconIndex = iconIndex;
        }
        public ReelActivatorParameters(int reelNumber, int iconPosition, int iconIndex, int animationNumber) : this(reelNumber, iconPosition, iconIndex)
        {
            AnimationNumber = animationNumber;
        }
        public virtual int AnimationNumber { get; set; }
        public virtual int IconIndex { get; set; }
        public virtual int IconPosition { get; set; }
        public virtual int ReelNumber { get; set; }
    }
}
