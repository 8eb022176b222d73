/*
 * Skin settings: the view's scene index, milestones header support, and whether the button shows
 * after the timer expires.
 */
using JetBrains.Annotations;

namespace BRITEVEX.ShinyChallenge.Common.View.ShinyChallengeSkin.Skins
{
    [UsedImplicitly]
    internal interface IShinyChallengeSkin
    {
        int ShinyChallengeViewSceneIndex { get; }
        bool IsMilestonesHeaderSupported { get; }
        bool ShowButtonAfterTimerExpire { get; }
    }
}
