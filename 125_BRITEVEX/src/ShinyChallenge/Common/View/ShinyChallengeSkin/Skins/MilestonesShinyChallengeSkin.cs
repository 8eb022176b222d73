/*
 * Milestones skin values: scene index 1, milestones header supported, and the button is not shown
 * after the timer expires.
 */
namespace BRITEVEX.ShinyChallenge.Common.View.ShinyChallengeSkin.Skins
{
    internal class MilestonesShinyChallengeSkin : IShinyChallengeSkin
    {
        public int ShinyChallengeViewSceneIndex => 1;
        public bool IsMilestonesHeaderSupported => true;
        public bool ShowButtonAfterTimerExpire => false;
    }
}
