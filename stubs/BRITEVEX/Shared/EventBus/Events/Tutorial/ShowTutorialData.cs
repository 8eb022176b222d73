// Stand-in for the framework's bus event data (BRITEVEX.Shared.EventBus.Events.Tutorial.ShowTutorialData) of
// "BRITEVEX.Tutorial"/"ShowChallengesTutorial": the tutorial's type, the controller it shows under and its node.
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Shared.EventBus.Events.Tutorial
{
    public class ShowTutorialData
    {
        public ShowTutorialData(string tutorialType, IControllerBase controller, ContainerNode viewContainer = null)
        {
            TutorialType = tutorialType;
            Controller = controller;
            ViewContainer = viewContainer;
        }

        public string TutorialType { get; }

        public IControllerBase Controller { get; }

        public ContainerNode ViewContainer { get; }
    }
}
