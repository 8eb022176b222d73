/*
 * Fluent steps on one reel icon, addressed by game field, reel and line index, with the
 * reel-engine factory's icon parameters and default flags.
 */
namespace BRITEVEX.AnimationBuilder.Contracts.Builders
{
	public interface IReelEngineAnimationBuilder
	{
		IAnimationBuilder PlayIconAnimation(int gameFieldIndex, int reelIndex, int lineIndex, bool playOnEnd = true, string animationName = "");

		/// <summary>
		/// The stop variant's flag is also named playOnEnd and defaults to true, as in the factory.
		/// </summary>
		IAnimationBuilder StopIconAnimation(int gameFieldIndex, int reelIndex, int lineIndex, bool playOnEnd = true, string animationName = "");

		IAnimationBuilder ChangeIconDrawId(int gameFieldIndex, int reelIndex, int lineIndex, int iconDrawId, bool changeOnEnd = true);

        IAnimationBuilder ChangeIconVisibility(int gameFieldIndex, int reelIndex, int lineIndex, bool isVisible, bool changeOnEnd = true);
	}
}
