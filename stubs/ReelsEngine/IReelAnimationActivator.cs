// Stand-in for the reel engine's ReelsEngine.IReelAnimationActivator: an animation started and stopped on a reel's icon (anticipators, wilds), written from its implementers and callers.

namespace ReelsEngine
{
    public partial interface IReelAnimationActivator
    {
        /// <summary>The reel engine whose stopped entities the activator animates.</summary>
        global::ReelsEngine.ReelEngine Engine { get; set; }

        void Start(global::ReelsEngine.IReelActivatorParameters parameters);

        void Stop(global::ReelsEngine.IReelActivatorParameters parameters);

        /// <summary>How long the animation started with these parameters runs.</summary>
        float AnimationDuration(global::ReelsEngine.IReelActivatorParameters parameters);
    }
}
