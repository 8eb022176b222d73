/*
 * Timer view: shows a formatted timer string and switches between regular and timer states.
 */
using JetBrains.Annotations;

namespace BRITEVEX.ShinyChallenge.Timer.View
{
    [UsedImplicitly]
    internal interface IShinyChallengeTimerView
    {
        void UpdateTimer(string value);
        void SetRegularState();
        void SetTimerState();
    }
}
