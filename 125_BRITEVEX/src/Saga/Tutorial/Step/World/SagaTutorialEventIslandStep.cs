/*
 * World tutorial step for a detached event island: if the first open detached item in the model
 * has no points, it loads an event-island view and returns a step presenter that places the view
 * in the UI tutorial container. The view is not positioned over the island. A cancelled or failed
 * load disposes the view and returns null.
 */
namespace BRITEVEX.Saga.Tutorial.Step.World
{
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne.Components;
    using Monosyne.Ext;
    using SF.Common.UI;
    using SF.Common.View;
    using BRITEVEX.Presenters.Presenter;
    using BRITEVEX.Saga.Tutorial.Model;
    using BRITEVEX.Saga.Tutorial.Presenters;
    using BRITEVEX.Saga.Tutorial.Presenters.Interface;
    using BRITEVEX.Saga.Tutorial.View.Island;
    using XLog;

    public class SagaTutorialEventIslandStep : ISagaTutorialStep
    {
        public SagaTutorialEventIslandStep(IUIFactory uiFactory, IPresenterFactory presenterFactory)
        {
            _uiFactory = uiFactory;

            _presenterFactory = presenterFactory;
        }

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SagaTutorialEventIslandStep));

        private readonly IUIFactory _uiFactory;

        private readonly IPresenterFactory _presenterFactory;

        public string StepId => "saga_tutorial.event_island";

        public SagaTutorialType Type => SagaTutorialType.World;

        public bool CanBeShown(SagaTutorialModel model, string[] availableSteps)
        {
            // Only the first open detached item is examined: if it has points, the step stays
            // hidden even when a later detached item has none; with no such item the result is
            // false.
            var availableWorldItems = model.TutorialItems.FirstOrDefault(island => island.IsOpen && island.WorldStepType == Enum.SagaIslandEntryType.Detached);

            return availableWorldItems != null && availableWorldItems.PointsModel.Amount == 0;
        }

        public async Task<SagaTutorialStepPresenterBase> Show(ISagaTutorialContainer tutorialContainer, SagaTutorialModel model, CancellationToken token)
        {
            var hasEventIslandStepToShow = model.TutorialItems.FirstOrDefault(island => island.IsOpen && island.WorldStepType == Enum.SagaIslandEntryType.Detached);

            if (hasEventIslandStepToShow == null)
            {
                return null;
            }

            // The item found above serves only as a presence check; nothing from it is passed to
            // the view or presenter.
            var view = await _uiFactory.CreateAndInitializeAsync<SagaTutorialEventIslandView>(token);

            if (token.IsCancellationRequested || view == null)
            {
                Log.Error($"Failed to create view for tutorial step, isCanceled: {token.IsCancellationRequested}, error creating: {view}");

                view?.Dispose();

                return null;
            }

            // Goes into the UI container with the second argument true, as in the back-to-map
            // step.
            var tutorialPresenterParam = new SagaTutorialPresenterParams(tutorialContainer.UITutorialContainer, true);

            return _presenterFactory.CreateWithParam<SagaTutorialStepPresenter, ISagaTutorialStepView, SagaTutorialPresenterParams>(
                view,
                tutorialPresenterParam
            );
        }
    }
}
