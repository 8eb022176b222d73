/*
 * An island tutorial step that highlights the first visible prize item. It is held back while
 * "saga_tutorial.gate" is in availableSteps, and the exit step in turn waits for this one, giving
 * the order gate, prize chest, exit. Show creates the view, positions it at the item, attaches a
 * fitter presenter, and returns a step presenter in the scrolling map container.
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
    public class SagaTutorialPrizeChestStep : ISagaTutorialStep
    {
        private readonly IUIFactory _uiFactory;
        private readonly IPresenterFactory _presenterFactory;

        public SagaTutorialPrizeChestStep(IUIFactory uiFactory, IPresenterFactory presenterFactory)
        {
            _uiFactory = uiFactory;
            _presenterFactory = presenterFactory;
        }

        public string StepId => "saga_tutorial.prize_chest";
        public SagaTutorialType Type => SagaTutorialType.Island;

        public bool CanBeShown(SagaTutorialModel islandModel, string[] availableSteps)
        {
            // Only IsVisible is checked here; an open prize item that is not visible does not
            // qualify.
            return islandModel.TutorialItems.Any(step => step.IslandStepType ==  SagaIslandStepType.Prize && step.IsVisible)
                && !availableSteps.Contains("saga_tutorial.gate");
        }

        public async Task<SagaTutorialStepPresenterBase> Show(ISagaTutorialContainer tutorialContainer, SagaTutorialModel model, CancellationToken token)
        {
            // The same filter as CanBeShown, so the first visible prize item is the target; null
            // is returned when there is none.
            var targetObject = model.TutorialItems.FirstOrDefault(s => s.IslandStepType == SagaIslandStepType.Prize && s.IsVisible);
            if (targetObject == null)
            {
                return null;
            }

            var playerResultView = await _uiFactory.CreateAndInitializeAsync<SagaTutorialPrizeChestView>(token);
            // A cancelled request or a null view returns null; a view that was created is disposed
            // first.
            if (token.IsCancellationRequested || playerResultView == null)
            {
                playerResultView?.Dispose();
                return null;
            }

            playerResultView.TransformModel.Position = targetObject.Position;
            _presenterFactory.Create<SagaTutorialFitterPresenter, ISagaTutorialFitterView>(playerResultView);

            // Remove on touch true and only target touch false: any touch closes the step
            // immediately.
            var presenterParams = new SagaTutorialPresenterParams(tutorialContainer.ScrollingMapTutorialContainer, true, false);
            return _presenterFactory.CreateWithParam<SagaTutorialStepPresenter, ISagaTutorialStepView, SagaTutorialPresenterParams>(playerResultView, presenterParams);
        }
    }
}
