/*
 * Creates actions on a single reel icon addressed by game field, reel and line index: play or stop
 * its animation, change its draw id or visibility, or put an object on that cell. Every timing
 * flag here defaults to true.
 */
using Monosyne.Actions.Interval;

namespace BRITEVEX.AnimationBuilder.Contracts.ActionFactories
{
	public interface IReelEngineActionFactory
	{
		AbstractIntervalAction CreatePlayIconAnimationAction(int gameFieldIndex, int reelIndex, int lineIndex, bool playOnEnd = true, string animationName = "");

		AbstractIntervalAction CreateStopIconAnimationAction(int gameFieldIndex, int reelIndex, int lineIndex, bool playOnEnd = true, string animationName = "");

		AbstractIntervalAction CreateChangeIconDrawIdAction(int gameFieldIndex, int reelIndex, int lineIndex, int newIconDrawId, bool changeOnEnd = true);

		AbstractIntervalAction CreateChangeIconVisibilityAction(int gameFieldIndex, int reelIndex, int lineIndex, bool isVisible, bool changeOnEnd = true);

		/// <summary>
		/// The object is named by string id while the cell uses the same three indices as the icon
		/// methods.
		/// </summary>
		AbstractIntervalAction CreateChangePositionOnReelsAction(string objectId, int gamefieldIndex, int reelIndex, int lineIndex, bool changeOnEnd = true);
	}
}
