/*
 * An island tutorial step that points at the machine item. CanBeShown requires exactly one open
 * machine item and that its points amount is 0. Show finds the open machine, creates its view,
 * places it at the item's position and attaches a fitter presenter. It returns a step presenter in
 * the scrolling map container with remove-on-touch off, so that presenter never closes itself on a
 * touch.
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
using XLog;

namespace BRITEVEX.Saga.Tutorial.Step.Island
{
    public class SagaTutorialEnterMachineStep : ISagaTutorialStep
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("SagaTutorialEnterMachineStep");

        private readonly IUIFactory _uiFactory;
        private readonly IPresenterFactory _presenterFactory;

        public SagaTutorialEnterMachineStep(IUIFactory uiFactory, IPresenterFactory presenterFactory)
        {
            _uiFactory = uiFactory;
            _presenterFactory = presenterFactory;
        }

        public string StepId => "saga_tutorial.enter_machine";
        public SagaTutorialType Type => SagaTutorialType.Island;

        public bool CanBeShown(SagaTutorialModel islandModel, string[] availableSteps)
        {
            var steps = islandModel.TutorialItems.Where(step => step.IslandStepType ==  SagaIslandStepType.Machine && step.IsOpen).ToArray();
            if (steps.Length == 1)
            {
                // With exactly one element, this count equals 1 only when that element's Amount is
                // 0.
                return steps.Count(step => step.PointsModel.Amount == 0) == 1;
            }

            return false;
        }

        public async Task<SagaTutorialStepPresenterBase> Show(ISagaTutorialContainer tutorialContainer, SagaTutorialModel model, CancellationToken token)
        {
            // Uses the same filter as CanBeShown, so after a true CanBeShown it finds that single
            // machine. If none is open, it returns null without creating a view.
            var targetStep = model.TutorialItems.FirstOrDefault(step => step.IslandStepType == SagaIslandStepType.Machine && step.IsOpen);
            if (targetStep == null)
            {
                return null;
            }

            var enterMachineView = await _uiFactory.CreateAndInitializeAsync<SagaTutorialEnterMachineView>(token);
            // Cancellation and a failed creation take the same path: any view that was created is
            // disposed, the error is logged, and null is returned.
            if (token.IsCancellationRequested || enterMachineView == null)
            {
                Log.Error("Failed to create asset");
                enterMachineView?.Dispose();
                return null;
            }

            enterMachineView.TransformModel.Position = targetStep.Position;
            // The fitter presenter is not stored; it removes its frame subscription when the view
            // is disposed.
            _presenterFactory.Create<SagaTutorialFitterPresenter, ISagaTutorialFitterView>(enterMachineView);

            // Arguments: remove on touch false, only target touch true, no delay.
            var presenterParams = new SagaTutorialPresenterParams(tutorialContainer.ScrollingMapTutorialContainer, false, true);
            return _presenterFactory.CreateWithParam<SagaTutorialStepPresenter, ISagaTutorialStepView, SagaTutorialPresenterParams>(enterMachineView, presenterParams);
        }
    }
}
