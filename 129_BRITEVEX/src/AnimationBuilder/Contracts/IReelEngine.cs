/*
 * Per-icon reel operations addressed by game field, reel and line index: set visibility or draw
 * id, and play or stop an animation.
 */
namespace BRITEVEX.AnimationBuilder.Contracts
{
    public interface IReelEngine
    {
        void SetIconVisibility(int gameFieldIndex, int reelIndex, int lineIndex, bool isVisible);
        void SetIconDrawId(int gameFieldIndex, int reelIndex, int lineIndex, int iconDrawId);
        /// <summary>
        /// Only playing returns something, an IExecutionToken whose IsReady can be polled for
        /// completion.
        /// </summary>
        IExecutionToken PlayIconAnimation(int gameFieldIndex, int reelIndex, int lineIndex, string animationName = "");
        void StopIconAnimation(int gameFieldIndex, int reelIndex, int lineIndex, string animationName = "");
    }
}
