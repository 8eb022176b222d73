using Monosyne;

namespace BRITEVEX.LevelRushRally.API.ViewContracts
{
    /// <summary>
    /// A milestone card on the track (or on a screen): where it is, and the states it plays.
    /// </summary>
    public interface ILevelRushRallyArenaMilestoneView
    {
        Vector2D Position { get; set; }

        void TriggerAppearing();

        void AnimateEnabledState();

        void AnimateDisableState();

        void TriggerLanding();

        void ArenaChallengeState();

        void MilestoneSucceedCelebrationState();

        void MilestoneSucceedDecisionState();
    }
}
