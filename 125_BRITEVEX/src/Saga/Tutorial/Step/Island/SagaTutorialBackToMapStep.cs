/*
 * Tutorial step shown on an island once the model has any points: it asynchronously builds one
 * back-to-map view and wraps it in a step presenter attached to the UI tutorial container. Callers
 * check CanBeShown first and then await Show, which returns null when the view cannot be created
 * or the token is cancelled.
 */
namespace BRITEVEX.Saga.Tutorial.Step.Island
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne.Scene.V3;
    using SF.Common.UI;
    using SF.Common.View;
    using BRITEVEX.Presenters.Presenter;
    using BRITEVEX.Saga.Tutorial.Model;
    using BRITEVEX.Saga.Tutorial.Presenters;
    using BRITEVEX.Saga.Tutorial.Presenters.Interface;
    using BRITEVEX.Saga.Tutorial.View.Island;
    using XLog;

    public class SagaTutorialBackToMapStep : ISagaTutorialStep
    {
        public SagaTutorialBackToMapStep(IUIFactory uiFactory, IPresenterFactory presenterFactory)
        {
            _uiFactory = uiFactory;

            _presenterFactory = presenterFactory;
        }

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SagaTutorialBackToMapStep));

        private readonly IUIFactory _uiFactory;

        private readonly IPresenterFactory _presenterFactory;

        public string StepId => "saga_tutorial.back_to_map";

        public SagaTutorialType Type => SagaTutorialType.Island;

        /// <summary>
        /// True for any positive TotalPoints, while zero or a negative total keeps the step hidden;
        /// availableSteps is not consulted.
        /// </summary>
        public bool CanBeShown(SagaTutorialModel model, string[] availableSteps)
        {
            return model.TotalPoints > 0;
        }

        public async Task<SagaTutorialStepPresenterBase> Show(ISagaTutorialContainer tutorialContainer, SagaTutorialModel model, CancellationToken token)
        {
            var view = await _uiFactory.CreateAndInitializeAsync<SagaTutorialBackToMapView>(token);

            // Cancellation is tested before the null check, so a view that finished loading is
            // still disposed when the token was cancelled in the meantime.
            if (token.IsCancellationRequested)
            {
                Log.Info("Canceled showing of " + StepId + " tutorial step");

                view?.Dispose();

                return null;
            }

            if (view == null)
            {
                Log.Error("Failed to create view for step " + StepId);

                return null;
            }

            // The view is not positioned over anything; it goes into the UI container with the
            // second argument true, as in the event-island step.
            var tutorialPresenterParam = new SagaTutorialPresenterParams(tutorialContainer.UITutorialContainer, true);

            return _presenterFactory.CreateWithParam<SagaTutorialStepPresenter, ISagaTutorialStepView, SagaTutorialPresenterParams>(
                view,
                tutorialPresenterParam
            );
        }
    }
}
