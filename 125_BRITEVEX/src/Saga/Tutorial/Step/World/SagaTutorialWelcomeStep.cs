/*
 * World tutorial welcome step shown while the model has no points at all. It creates a welcome
 * presenter together with its view, ties the presenter to the token, starts the welcome popup and
 * returns the presenter at once. The popup runs in a separate async void method, which opens it in
 * the UI tutorial container and waits for its Closed event or for cancellation. It then disposes
 * the showing handle and the popup.
 */
namespace BRITEVEX.Saga.Tutorial.Step.World
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Core;
    using Core.Utils;
    using Monosyne.Scene.V3;
    using SF.Common.UI;
    using SF.Common.View;
    using BRITEVEX.Presenters.Presenter;
    using BRITEVEX.Saga.Tutorial.Model;
    using BRITEVEX.Saga.Tutorial.Presenters;
    using BRITEVEX.Saga.Tutorial.View.World;
    using XLog;

    public class SagaTutorialWelcomeStep : ISagaTutorialStep
    {
        public SagaTutorialWelcomeStep(IPresenterFactory presenterFactory)
        {
            _presenterFactory = presenterFactory;
        }

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SagaTutorialWelcomeStep));

        private readonly IPresenterFactory _presenterFactory;

        public string StepId => "saga_tutorial.welcome";

        public SagaTutorialType Type => SagaTutorialType.World;

        public bool CanBeShown(SagaTutorialModel model, string[] availableSteps)
        {
            // The exact opposite of the back-to-map step's TotalPoints > 0 test, although that
            // step is an island step.
            return model.TotalPoints == 0;
        }

        public async Task<SagaTutorialStepPresenterBase> Show(ISagaTutorialContainer tutorialContainer, SagaTutorialModel model, CancellationToken token)
        {
            var welcomeViewPresenter = await _presenterFactory.CreateWithViewAsync<SagaTutorialWelcomeViewPresenter, SagaTutorialWelcomeView>(token);

            // A presenter without a ViewContainer counts as a failure; only the container is
            // disposed, not the presenter.
            if (token.IsCancellationRequested || welcomeViewPresenter?.ViewContainer == null)
            {
                Log.Error($"Failed to create view for tutorial step, isCanceled: {token.IsCancellationRequested}, error creating: {welcomeViewPresenter}");
                welcomeViewPresenter?.ViewContainer?.Dispose();
                return null;
            }

            welcomeViewPresenter.WithToken(token);

            // Fire-and-forget on purpose (we don't need to wait until popup is closed)
            ShowPopup(tutorialContainer.UITutorialContainer, token, welcomeViewPresenter.WelcomePopup);

            return welcomeViewPresenter;
        }

        private async void ShowPopup(ContainerNode containerNode, CancellationToken token, SagaTutorialWelcomeView popup)
        {
            // Cancellation ends the wait with OperationCanceledException, which is caught and
            // ignored because async void has no caller to observe it; by then the using blocks
            // have disposed the showing handle and the popup.
            try
            {
                using (popup)
                {
                    using (ViewContext.ShowingBehaviors<AbstractNode>.TutorialShowingBehavior().Show(containerNode.Root, popup))
                    {
                        // The subscribe lambda attaches the handler before calling DoOpen, so a
                        // close raised during opening is not missed; the second lambda detaches it
                        // when the wait ends.
                        await TaskUtils.FromEvent<OperationResult<SagaPopupResult>>(
                            invoke => { popup.Closed += invoke; popup.DoOpen(); },
                            invoke => popup.Closed -= invoke,
                            token);
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
        }
    }
}
