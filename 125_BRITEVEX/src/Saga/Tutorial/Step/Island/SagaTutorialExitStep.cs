/*
 * An island tutorial step that highlights the first exit item that is open or visible. It is held
 * back while "saga_tutorial.prize_chest" is in availableSteps, so the prize chest step takes
 * precedence. Show creates the view, positions it at the item, attaches a fitter presenter, and
 * returns a step presenter in the scrolling map container that any touch removes.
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
    public class SagaTutorialExitStep : ISagaTutorialStep
    {
        private readonly IUIFactory _uiFactory;
        private readonly IPresenterFactory _presenterFactory;

        public SagaTutorialExitStep(IUIFactory uiFactory, IPresenterFactory presenterFactory)
        {
            _uiFactory = uiFactory;
            _presenterFactory = presenterFactory;
        }

        public string StepId => "saga_tutorial.exit";
        public SagaTutorialType Type => SagaTutorialType.Island;

        public bool CanBeShown(SagaTutorialModel islandModel, string[] availableSteps)
        {
            // Both parts must hold: some exit item is open or visible, and the prize chest step id
            // is absent from availableSteps.
            return islandModel.TutorialItems.Any(step => step.IslandStepType == SagaIslandStepType.Exit && (step.IsOpen || step.IsVisible))
                && !availableSteps.Contains("saga_tutorial.prize_chest");
        }

        public async Task<SagaTutorialStepPresenterBase> Show(ISagaTutorialContainer tutorialContainer, SagaTutorialModel model, CancellationToken token)
        {
            // Uses the same filter as CanBeShown; with no match, it returns null before any view
            // is created.
            var targetObject = model.TutorialItems.FirstOrDefault(s => s.IslandStepType == SagaIslandStepType.Exit && (s.IsOpen || s.IsVisible));
            if (targetObject == null)
            {
                return null;
            }
            var playerResultView = await _uiFactory.CreateAndInitializeAsync<SagaTutorialExitView>(token);
            // On cancellation or a null view, any created view is disposed and null is returned,
            // without logging.
            if (token.IsCancellationRequested || playerResultView == null)
            {
                playerResultView?.Dispose();
                return null;
            }

            playerResultView.TransformModel.Position = targetObject.Position;
            _presenterFactory.Create<SagaTutorialFitterPresenter, ISagaTutorialFitterView>(playerResultView);

            // Remove on touch true and only target touch false, so touching either the target or
            // the rest of the fade layer closes the step at once.
            var presenterParams = new SagaTutorialPresenterParams(tutorialContainer.ScrollingMapTutorialContainer, true, false);
            return _presenterFactory.CreateWithParam<SagaTutorialStepPresenter, ISagaTutorialStepView, SagaTutorialPresenterParams>(playerResultView, presenterParams);
        }
    }
}
