/*
 * World tutorial step that highlights island stars: when any open map island already has points,
 * it loads a stars view, places it at the first such island's position and returns a step
 * presenter on the scrolling map container. A fitter presenter is attached afterwards. A cancelled
 * or failed load disposes the view and returns null.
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

    public class SagaTutorialIslandStarsStep : ISagaTutorialStep
    {
        public SagaTutorialIslandStarsStep(IUIFactory uiFactory, IPresenterFactory presenterFactory)
        {
            _uiFactory = uiFactory;

            _presenterFactory = presenterFactory;
        }

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SagaTutorialIslandStarsStep));

        private readonly IUIFactory _uiFactory;

        private readonly IPresenterFactory _presenterFactory;

        public string StepId => "saga_tutorial.island_stars";

        public SagaTutorialType Type => SagaTutorialType.World;

        public bool CanBeShown(SagaTutorialModel model, string[] availableSteps)
        {
            // One open map island with more than zero points is enough; the Map filter leaves out
            // detached islands whatever their points.
            return model.TutorialItems.Any(island => island.IsOpen && island.PointsModel.Amount > 0 && island.WorldStepType == Enum.SagaIslandEntryType.Map);
        }

        public async Task<SagaTutorialStepPresenterBase> Show(ISagaTutorialContainer tutorialContainer, SagaTutorialModel model, CancellationToken token)
        {
            // Uses the same predicate as CanBeShown, so when several islands qualify, the first
            // one in TutorialItems order is highlighted.
            var targetIsland = model.TutorialItems.FirstOrDefault(island => island.IsOpen && island.PointsModel.Amount > 0 && island.WorldStepType == Enum.SagaIslandEntryType.Map);

            if (targetIsland == null)
            {
                return null;
            }

            var view = await _uiFactory.CreateAndInitializeAsync<SagaTutorialIslandStarsStepView>(token);

            if (token.IsCancellationRequested || view == null)
            {
                Log.Error($"Failed to create view for tutorial step, isCanceled: {token.IsCancellationRequested}, error creating: {view}");
                view?.Dispose();
                return null;
            }

            view.TransformModel.Position = targetIsland.Position;

            // Unlike the enter-island and new-island steps, these scrolling-map parameters also
            // pass true.
            var tutorialPresenterParam = new SagaTutorialPresenterParams(tutorialContainer.ScrollingMapTutorialContainer, true);

            var presenter = _presenterFactory.CreateWithParam<SagaTutorialStepPresenter, ISagaTutorialStepView, SagaTutorialPresenterParams>(
                view,
                tutorialPresenterParam
            );

            // Created after the step presenter, which is the reverse of the enter-island and
            // new-island steps; its result is not kept.
            _presenterFactory.Create<SagaTutorialFitterPresenter, ISagaTutorialFitterView>(view);

            return presenter;
        }
    }
}
