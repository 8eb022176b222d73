/*
 * World tutorial step for a newly opened island: when several open map islands exist and exactly
 * one of them has no points, it loads a new-island view at that island's position, attaches a
 * fitter presenter and returns a step presenter on the scrolling map container. A cancelled or
 * failed load disposes the view and returns null.
 */
namespace BRITEVEX.Saga.Tutorial.Step.World
{
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Core.Utils;
    using Monosyne.Components;
    using Monosyne.Ext;
    using SF.Common.UI;
    using SF.Common.View;
    using BRITEVEX.Presenters.Presenter;
    using BRITEVEX.Saga.Tutorial.Model;
    using BRITEVEX.Saga.Tutorial.Presenters;
    using BRITEVEX.Saga.Tutorial.Presenters.Interface;
    using BRITEVEX.Saga.Tutorial.View.World;
    using XLog;

    public class SagaTutorialNewIslandStep : ISagaTutorialStep
    {
        public SagaTutorialNewIslandStep(IUIFactory uiFactory, IPresenterFactory presenterFactory)
        {
            _uiFactory = uiFactory;

            _presenterFactory = presenterFactory;
        }

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SagaTutorialNewIslandStep));

        private readonly IUIFactory _uiFactory;

        private readonly IPresenterFactory _presenterFactory;

        public string StepId => "saga_tutorial.new_island";

        public SagaTutorialType Type => SagaTutorialType.World;

        public bool CanBeShown(SagaTutorialModel model, string[] availableSteps)
        {
            var availableWorldItems = model.TutorialItems
                .Where(island => island.IsOpen && island.WorldStepType == Enum.SagaIslandEntryType.Map)
                .ToArray();

            // Example: open map islands with points 5, 0 and 2 give true; points 0, 0 and 4 give
            // false because two islands have none; a lone island is left to the enter-island
            // step's check.
            return availableWorldItems.Length > 1 &&
                   availableWorldItems.Count(island => island.PointsModel.Amount == 0) == 1;
        }

        public async Task<SagaTutorialStepPresenterBase> Show(ISagaTutorialContainer tutorialContainer, SagaTutorialModel model, CancellationToken token)
        {
            // Because CanBeShown allows only one zero-point open map island, the first match here
            // is that island whenever both methods see the same model.
            var targetIsland = model.TutorialItems.FirstOrDefault(island => island.IsOpen && island.PointsModel.Amount == 0 && island.WorldStepType == Enum.SagaIslandEntryType.Map);

            if (targetIsland == null)
            {
                return null;
            }

            var view = await _uiFactory.CreateAndInitializeAsync<SagaTutorialNewIslandView>(token);

            if (token.IsCancellationRequested || view == null)
            {
                Log.Error($"Failed to create view for tutorial step, isCanceled: {token.IsCancellationRequested}, error creating: {view}");

                // The null-conditional call already skips a null view, so DisposeIfNotNull runs
                // only on a loaded view after cancellation.
                view?.DisposeIfNotNull();

                return null;
            }

            _presenterFactory.Create<SagaTutorialFitterPresenter, ISagaTutorialFitterView>(view);

            view.TransformModel.Position = targetIsland.Position;

            var tutorialPresenterParam = new SagaTutorialPresenterParams(tutorialContainer.ScrollingMapTutorialContainer);

            return _presenterFactory.CreateWithParam<SagaTutorialStepPresenter, ISagaTutorialStepView, SagaTutorialPresenterParams>(
                view,
                tutorialPresenterParam
            );
        }
    }
}
