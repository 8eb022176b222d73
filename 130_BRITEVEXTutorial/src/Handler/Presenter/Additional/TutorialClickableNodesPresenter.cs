/*
 * Points the shared fade node at the clickable view's nodes when initialized, so touches on those
 * nodes get through the fade while touches elsewhere are swallowed.
 */
using JetBrains.Annotations;
using BRITEVEX.Tutorial.Api.Handler.View;
using BRITEVEX.Tutorial.Handler.Presenter.Base;

namespace BRITEVEX.Tutorial.Handler.Presenter.Additional
{
    public class TutorialClickableNodesPresenter: TutorialPresenterWithViewBase<IClickableTutorial>
    {
        private readonly TutorialFadeNode _fadeNode;

        public TutorialClickableNodesPresenter(IClickableTutorial view, TutorialFadeNode fadeNode): base(view)
        {
            _fadeNode = fadeNode;
        }

        public override void Init()
        {
            _fadeNode.TargetNodes = View.ClickableNodes;
        }
    }
}
