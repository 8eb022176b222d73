/*
 * An island tutorial step shown whenever the model's TotalPoints is positive. It has no target
 * item, no positioning and no fitter presenter. Show creates the view and returns a step presenter
 * in the UI tutorial container. Touches only start counting after StepCloseDelay; after that, any
 * touch removes the step.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using SF.Common.View;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.Tutorial.Model;
using BRITEVEX.Saga.Tutorial.Presenters;
using BRITEVEX.Saga.Tutorial.Presenters.Interface;
using BRITEVEX.Saga.Tutorial.View.Island;
using XLog;

namespace BRITEVEX.Saga.Tutorial.Step.Island
{
    public class SagaTutorialStarsCollectedStep : ISagaTutorialStep
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("SagaTutorialStarsCollectedStep");
        /// <summary>
        /// Passed as the GameTimer delay in the presenter params. Until it elapses, no touch
        /// handler is attached, so the step cannot be dismissed.
        /// </summary>
        private const float StepCloseDelay = 5000f;

        private readonly IUIFactory _uiFactory;
        private readonly IPresenterFactory _presenterFactory;

        public SagaTutorialStarsCollectedStep(IUIFactory uiFactory, IPresenterFactory presenterFactory)
        {
            _uiFactory = uiFactory;
            _presenterFactory = presenterFactory;
        }

        public string StepId => "saga_tutorial.stars_collected";
        public SagaTutorialType Type => SagaTutorialType.Island;

        public bool CanBeShown(SagaTutorialModel model, string[] availableSteps)
        {
            return model.TotalPoints > 0;
        }

        public async Task<SagaTutorialStepPresenterBase> Show(ISagaTutorialContainer tutorialContainer, SagaTutorialModel model, CancellationToken token)
        {
            var view = await _uiFactory.CreateAndInitializeAsync<SagaTutorialStarsCollectedView>(token);
            // Cancellation is checked first and logged as info, with any created view disposed. A
            // null view without cancellation is logged as an error.
            if (token.IsCancellationRequested)
            {
                Log.Info($"Canceled showing of {StepId} tutorial step");
                view?.Dispose();
                return null;
            }

            if (view == null)
            {
                Log.Error($"Failed to create view for step {StepId}");
                return null;
            }

            // Remove on touch true, only target touch false, and the delay set, all in the UI
            // container rather than the scrolling map.
            var presenterParams = new SagaTutorialPresenterParams(tutorialContainer.UITutorialContainer, true, false, StepCloseDelay);
            return _presenterFactory.CreateWithParam<SagaTutorialStepPresenter, ISagaTutorialStepView, SagaTutorialPresenterParams>(view, presenterParams);
        }
    }
}
