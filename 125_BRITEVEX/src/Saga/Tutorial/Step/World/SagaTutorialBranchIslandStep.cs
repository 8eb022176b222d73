/*
 * Decides whether the world-map branching tutorial applies and, if so, builds its view: two arrows
 * over the two open Map islands with a zero points amount, plus a text panel, wrapped in a step
 * presenter. CanBeShown and Show use the same island filter, and Show checks the count again
 * itself, logging an error when it is not two. Show first sends a proceed request on the event bus
 * and only then creates views. On cancellation or a failed view creation it disposes whatever was
 * already built and returns null, so callers must treat null as the step not being shown.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.Contracts;
using BRITEVEX.Saga.Enum;
using BRITEVEX.Saga.Tutorial.Model;
using BRITEVEX.Saga.Tutorial.Presenters;
using BRITEVEX.Saga.Tutorial.Presenters.Interface;
using BRITEVEX.Saga.Tutorial.View;
using BRITEVEX.Saga.Tutorial.View.World;
using XLog;

namespace BRITEVEX.Saga.Tutorial.Step.World
{
    public class SagaTutorialBranchIslandStep : ISagaTutorialStep
    {
        /// <summary>
        /// This sets both the exact island count that enables the step and the size of the arrow
        /// array; the orientation logic further down indexes arrows 0 and 1, so it relies on this
        /// being two.
        /// </summary>
        const int SupportedIslandCount = 2;

        private readonly Monosyne.Game _game;
        private readonly IUIFactory _uiFactory;
        private readonly IPresenterFactory _presenterFactory;
        private readonly IEventBusPublisher _eventBusPublisher;

        private static readonly Logger Log = LogManager.Default.GetLogger("SagaTutorialBranchIslandStep");

        public SagaTutorialBranchIslandStep(Monosyne.Game game, IUIFactory uiFactory, IPresenterFactory presenterFactory, IEventBusPublisher eventBusPublisher)
        {
            _game = game;
            _uiFactory = uiFactory;
            _presenterFactory = presenterFactory;
            _eventBusPublisher = eventBusPublisher;
        }

        public string StepId => "saga_tutorial.branch_islands";

        public SagaTutorialType Type => SagaTutorialType.World;

        public bool CanBeShown(SagaTutorialModel model, string[] availableSteps)
        {
            // Counts open Map-type islands whose points amount is zero; with three such islands
            // the count is 3 and the step is not shown, since equality is required.
            var islandsCount = model.TutorialItems.Count(island => island.IsOpen && island.WorldStepType == SagaIslandEntryType.Map && island.PointsModel.Amount == 0);

            return islandsCount == SupportedIslandCount; // show only if island count is 2
        }

        public async Task<SagaTutorialStepPresenterBase> Show(ISagaTutorialContainer tutorialContainer, SagaTutorialModel model, CancellationToken token)
        {
            var targets = model.TutorialItems.Where(island => island.IsOpen && island.PointsModel.Amount == 0 && island.WorldStepType == SagaIslandEntryType.Map).Take(SupportedIslandCount).ToArray();

            if (targets.Length != SupportedIslandCount)
            {
                Log.Error($"Failed to setup step {StepId} not correct ");
                return null;
            }

            var serverRequest = new ProceedStep {Id = "saga_tutorial.new_island"};
            // The request result is not read; awaiting it only delays view creation, and a
            // cancellation during the call is caught by the check below before any view exists.
            await _eventBusPublisher.PublishRequestSafe<ProceedStepResult>("BRITEVEX.Tutorial", "Proceed", serverRequest, token);

            if (token.IsCancellationRequested)
            {
                return null;
            }

            SagaTutorialIslandBranchingArrowView[] arrows = new SagaTutorialIslandBranchingArrowView[SupportedIslandCount];
            SagaTutorialStepsContainer container = new SagaTutorialStepsContainer(_game, "mask_island.png");

            for (int i = 0; i < targets.Length; i++)
            {
                arrows[i] = await _uiFactory.CreateAndInitializeAsync<SagaTutorialIslandBranchingArrowView>(token);

                // On failure the arrow not yet added is disposed along with the container, which
                // cleans up the arrows already added to it.
                if (token.IsCancellationRequested || arrows[i] == null)
                {
                    Log.Error("Failed to create asset");
                    arrows[i]?.Dispose();
                    container.Dispose();
                    return null;
                }

                // Each arrow sits at its island's position, and its bounds node is registered on
                // the container as a click target.
                arrows[i].TransformModel.Position = targets[i].Position;
                container.AddArrow(arrows[i]);
                container.AddClickTarget(arrows[i].TargetBoundsNode);
            }

            var textView = _uiFactory.Create<SagaTutorialBranchingTextView, MultiSceneResourceAttribute>(true, 1);

            if (textView == null)
            {
                container.Dispose();
                return null;   
            }

            container.AddChild(textView);

            // Orientation depends on which arrow has the larger Y: with Y values 300 and 120,
            // arrows[0] gets AsTopToRight and arrows[1] gets AsLeftToTop; equal Y values fall to
            // the else branch.
            if (arrows[0].TransformModel.PositionY > arrows[1].TransformModel.PositionY)
            {
                // arrows[0] is top one
                arrows[0].AsTopToRight();
                arrows[1].AsLeftToTop();
            }
            else
            {
                // arrows[0] is left one
                arrows[0].AsLeftToTop();
                arrows[1].AsTopToRight();
            }

            var parameters = new SagaTutorialPresenterParams(tutorialContainer.ScrollingMapTutorialContainer, false, true, 0f);

            return _presenterFactory.CreateWithParam<SagaTutorialStepPresenter, ISagaTutorialStepView, SagaTutorialPresenterParams>(container, parameters);
        }
    }
}
