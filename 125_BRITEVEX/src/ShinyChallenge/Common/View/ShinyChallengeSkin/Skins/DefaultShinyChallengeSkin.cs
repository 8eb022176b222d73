/*
 * Default skin values: scene index 0, no milestones header, and the button is shown after the
 * timer expires.
 */
namespace BRITEVEX.ShinyChallenge.Common.View.ShinyChallengeSkin.Skins
{
    internal class DefaultShinyChallengeSkin : IShinyChallengeSkin
    {
        public int ShinyChallengeViewSceneIndex => 0;
        public bool IsMilestonesHeaderSupported => false;
        public bool ShowButtonAfterTimerExpire => true;
    }
}
