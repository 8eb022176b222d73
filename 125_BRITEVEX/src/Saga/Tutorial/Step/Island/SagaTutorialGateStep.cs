/*
 * An island tutorial step that highlights the first open gate item whenever one exists, with no
 * dependence on other steps. The prize chest step checks for this step's id and stays back while
 * it is available. Show creates the gate view, positions it at the item, attaches a fitter
 * presenter, and returns a step presenter in the scrolling map container.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using SF.Common.View;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.Enum;
using BRITEVEX.Saga.Tutorial.Model;
using BRITEVEX.Saga.Tutorial.Presenters;
using BRITEVEX.Saga.Tutorial.Presenters.Interface;
using BRITEVEX.Saga.Tutorial.View.Island;

namespace BRITEVEX.Saga.Tutorial.Step.Island
{
    public class SagaTutorialGateStep : ISagaTutorialStep
    {
        private readonly IUIFactory _uiFactory;
        private readonly IPresenterFactory _presenterFactory;

        public SagaTutorialGateStep(IUIFactory uiFactory, IPresenterFactory presenterFactory)
        {
            _uiFactory = uiFactory;
            _presenterFactory = presenterFactory;
        }

        public string StepId => "saga_tutorial.gate";
        public SagaTutorialType Type => SagaTutorialType.Island;

        public bool CanBeShown(SagaTutorialModel islandModel, string[] availableSteps)
        {
            // Unlike the exit and prize chest steps, availableSteps is not consulted here.
            return islandModel.TutorialItems.Any(step => step.IslandStepType == SagaIslandStepType.Gate && step.IsOpen);
        }

        public async Task<SagaTutorialStepPresenterBase> Show(ISagaTutorialContainer tutorialContainer, SagaTutorialModel model, CancellationToken token)
        {
            // The same filter as CanBeShown; null is returned without creating a view when no gate
            // is open.
            var targetObject = model.TutorialItems.FirstOrDefault(s => s.IslandStepType == SagaIslandStepType.Gate && s.IsOpen);
            if (targetObject == null)
            {
                return null;
            }
            var gateView = await _uiFactory.CreateAndInitializeAsync<SagaTutorialGateView>(token);
            // A cancelled request or a null view ends the step with null; a view that was created
            // is disposed first.
            if (token.IsCancellationRequested || gateView == null)
            {
                gateView?.Dispose();
                return null;
            }

            gateView.TransformModel.Position = targetObject.Position;
            _presenterFactory.Create<SagaTutorialFitterPresenter, ISagaTutorialFitterView>(gateView);

            // Any touch, on the target or elsewhere, removes the step, with no delay.
            var presenterParams = new SagaTutorialPresenterParams(tutorialContainer.ScrollingMapTutorialContainer, true, false);
            return _presenterFactory.CreateWithParam<SagaTutorialStepPresenter, ISagaTutorialStepView, SagaTutorialPresenterParams>(gateView, presenterParams);
        }
    }
}
