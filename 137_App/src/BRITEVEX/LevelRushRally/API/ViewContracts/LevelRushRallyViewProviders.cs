/*
 * Declares one empty interface per rally screen, each closing the generic IViewProvider over that
 * screen's contract, so the provider of any one screen can be asked for by its own type rather
 * than by the shared generic form.
 */
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.LevelRushRally.API.ViewContracts
{
    // The providers of the rally's screens, each making its screen when a presenter asks for it.

    public interface ILevelRushRallyArenaChallengeViewProvider : IViewProvider<ILevelRushRallyArenaChallengeView>
    {
    }

    public interface ILevelRushRallyArenaIntroViewProvider : IViewProvider<ILevelRushRallyArenaIntroView>
    {
    }

    /// <summary>
    /// This provider and the next two serve popups with a bool result instead of transitionable
    /// screens, yet follow the same pattern.
    /// </summary>
    public interface ILevelRushRallyChallengeFailedViewProvider : IViewProvider<ILevelRushRallyChallengeFailedView>
    {
    }

    public interface ILevelRushRallyChallengeSucceedViewProvider : IViewProvider<ILevelRushRallyChallengeSucceedView>
    {
    }

    public interface ILevelRushRallyCommonViewProvider : IViewProvider<ILevelRushRallyCommonView>
    {
    }

    public interface ILevelRushMilestoneSucceedAreYouSureViewProvider : IViewProvider<ILevelRushMilestoneSucceedAreYouSureView>
    {
    }

    public interface ILevelRushMilestoneSucceedCelebrationViewProvider : IViewProvider<ILevelRushMilestoneSucceedCelebrationView>
    {
    }

    public interface ILevelRushMilestoneSucceedDecisionViewProvider : IViewProvider<ILevelRushMilestoneSucceedDecisionView>
    {
    }
}
