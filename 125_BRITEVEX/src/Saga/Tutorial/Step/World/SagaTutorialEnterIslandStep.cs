/*
 * World tutorial step for the first island entry: it applies when exactly one open map island
 * exists and that island still has no points, and it then places an enter-island view at that
 * island's position. A fitter presenter is attached to the view, and a step presenter on the
 * scrolling map container is returned. A cancelled or failed view load disposes the view and
 * returns null.
 */
namespace BRITEVEX.Saga.Tutorial.Step.World
{
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Core.Utils;
    using Monosyne.Components;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using SF.Common.UI;
    using SF.Common.View;
    using BRITEVEX.Presenters.Presenter;
    using BRITEVEX.Saga.Tutorial.Model;
    using BRITEVEX.Saga.Tutorial.Presenters;
    using BRITEVEX.Saga.Tutorial.Presenters.Interface;
    using BRITEVEX.Saga.Tutorial.View.World;
    using XLog;

    public class SagaTutorialEnterIslandStep : ISagaTutorialStep
    {
        public SagaTutorialEnterIslandStep(IUIFactory uiFactory, IPresenterFactory presenterFactory)
        {
            _uiFactory = uiFactory;

            _presenterFactory = presenterFactory;
        }

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SagaTutorialEnterIslandStep));

        private readonly IUIFactory _uiFactory;

        private readonly IPresenterFactory _presenterFactory;

        public string StepId => "saga_tutorial.enter_island";

        public SagaTutorialType Type => SagaTutorialType.World;

        public bool CanBeShown(SagaTutorialModel model, string[] availableSteps)
        {
            var availableWorldItems = model.TutorialItems
                .Where(island => island.IsOpen && island.WorldStepType == Enum.SagaIslandEntryType.Map)
                .ToArray();

            // Example: a single open map island with 0 points gives true; two open map islands
            // give false even if one of them has 0, which is the case the new-island step's check
            // covers.
            return availableWorldItems.Length == 1 && availableWorldItems[0].PointsModel.Amount == 0;
        }

        public async Task<SagaTutorialStepPresenterBase> Show(ISagaTutorialContainer tutorialContainer, SagaTutorialModel model, CancellationToken token)
        {
            // Selects with a different filter than CanBeShown, taking the first open zero-point
            // map island, and returns null before any loading if there is none.
            var targetIsland = model.TutorialItems.FirstOrDefault(island => island.IsOpen && island.PointsModel.Amount == 0 && island.WorldStepType == Enum.SagaIslandEntryType.Map);

            if (targetIsland == null)
            {
                return null;
            }

            var view = await _uiFactory.CreateAndInitializeAsync<SagaTutorialEnterIslandView>(token);

            if (token.IsCancellationRequested || view == null)
            {
                Log.Error($"Failed to create view for tutorial step, isCanceled: {token.IsCancellationRequested}, error creating: {view}");

                view?.Dispose();

                return null;
            }

            // The fitter presenter's return value is not kept, and it is created before the view
            // is positioned.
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
