/*
 * Plain challenge item presenter: binds WallChallengeMessageModel to the concrete
 * WallChallengeMessageItem view and adds nothing to the base behavior.
 */
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.Challenge.UI;
using BRITEVEX.Wall.Model.Challenge;

namespace BRITEVEX.Wall.Challenge.Presenter
{
    public class WallChallengeMessageItemPresenter : WallChallengeMessageItemPresenterBase<
        WallChallengeMessageModel,
        WallChallengeMessageItem>
    {
        public WallChallengeMessageItemPresenter(PresenterParameters parameters) : base(parameters)
        {
        }
    }
}
