/*
 * Binds the shared header presenter to the milestones header view and interactor; the constructor
 * only forwards the challenge view, view and interactor to the base.
 */
namespace BRITEVEX.ShinyChallenge.Header.Milestones.Presenter
{
    internal class MilestonesHeaderPresenter : ShinyChallengeHeaderPresenter<View.IMilestonesHeaderView, Interactor.IMilestonesHeaderInteractor>
    {
        public MilestonesHeaderPresenter(
            Challenge.View.IShinyChallengeView challengeView,
            View.IMilestonesHeaderView view,
            Interactor.IMilestonesHeaderInteractor interactor)
            : base(challengeView, view, interactor)
        {
        }
    }
}
