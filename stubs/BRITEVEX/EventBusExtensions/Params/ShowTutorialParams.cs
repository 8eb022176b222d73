// Stand-in for the framework's bus parameters (BRITEVEX.EventBusExtensions.Params.ShowTutorialParams) of
// "BRITEVEX.Tutorial"/"ShowTutorial": the tutorial's type, the view context it shows on and, optionally, its node.
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.EventBusExtensions.Params
{
    public class ShowTutorialParams
    {
        public ShowTutorialParams(string tutorialType, IViewContext context, ContainerNode container = null)
        {
            TutorialType = tutorialType;
            Context = context;
            Container = container;
        }

        public string TutorialType { get; }

        public IViewContext Context { get; }

        public ContainerNode Container { get; }
    }
}
