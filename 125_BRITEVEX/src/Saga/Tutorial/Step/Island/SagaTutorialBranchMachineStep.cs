/*
 * Island tutorial step that points at two machines at once. When exactly two open machine items
 * have no points, it creates one branching arrow per machine, places each at its machine's
 * position, and collects the arrows, their click bounds and a title text in a masked steps
 * container. Each arrow is then told which side it is on by comparing the arrows' X positions. The
 * container is wrapped in a step presenter on the scrolling map container. On cancellation or any
 * failed creation, Show disposes what it built and returns null.
 */
namespace BRITEVEX.Saga.Tutorial.Step.Island
{
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne;
    using Monosyne.Components;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using SF.Common.UI;
    using SF.Common.View;
    using BRITEVEX.Presenters.Presenter;
    using BRITEVEX.Saga.Tutorial.Model;
    using BRITEVEX.Saga.Tutorial.Presenters;
    using BRITEVEX.Saga.Tutorial.Presenters.Interface;
    using BRITEVEX.Saga.Tutorial.View;
    using BRITEVEX.Saga.Tutorial.View.Island;
    using XLog;

    public class SagaTutorialBranchMachineStep : ISagaTutorialStep
    {
        public SagaTutorialBranchMachineStep(IUIFactory uiFactory, Game game, IPresenterFactory presenterFactory)
        {
            _uiFactory = uiFactory;

            _game = game;

            _presenterFactory = presenterFactory;
        }

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SagaTutorialBranchMachineStep));

        /// <summary>
        /// Both the selection and the arrow array are sized by this, but the left/right assignment
        /// below indexes arrows 0 and 1 directly, so it relies on the value being 2.
        /// </summary>
        private const int SupportedMachineCount = 2;

        private readonly IUIFactory _uiFactory;

        private readonly Game _game;

        private readonly IPresenterFactory _presenterFactory;

        public string StepId => "saga_tutorial.branch_machine";

        public SagaTutorialType Type => SagaTutorialType.Island;

        public bool CanBeShown(SagaTutorialModel islandModel, string[] availableSteps)
        {
            // The count must equal two exactly: three qualifying machines make this false, as do
            // one or none.
            return islandModel.TutorialItems.Count(step => step.IslandStepType == Enum.SagaIslandStepType.Machine && step.IsOpen && step.PointsModel.Amount == 0) == SupportedMachineCount;
        }

        public async Task<SagaTutorialStepPresenterBase> Show(ISagaTutorialContainer tutorialContainer, SagaTutorialModel model, CancellationToken token)
        {
            Log.Info("Showing tutorial step: " + StepId);

            var targetMachines = model.TutorialItems
                .Where(step => step.IslandStepType == Enum.SagaIslandStepType.Machine && step.IsOpen && step.PointsModel.Amount == 0)
                .Take(SupportedMachineCount)
                .ToArray();

            // Repeats the CanBeShown test at show time; Take keeps the first two qualifying
            // machines in TutorialItems order.
            if (targetMachines.Length != SupportedMachineCount)
            {
                return null;
            }

            var arrows = new SagaTutorialMachineBranchingArrowView[SupportedMachineCount];
            var container = new SagaTutorialStepsContainer(_game, "mask_machine.png");

            for (var i = 0; i < targetMachines.Length; i++)
            {
                var target = targetMachines[i];

                // Arrows are created one at a time; on failure the arrow not yet added is disposed
                // along with the container, which cleans up the arrows already added to it.
                arrows[i] = await _uiFactory.CreateAndInitializeAsync<SagaTutorialMachineBranchingArrowView>(token);

                if (token.IsCancellationRequested || arrows[i] == null)
                {
                    Log.Error("Failed to create asset");
                    arrows[i]?.Dispose();
                    container.Dispose();

                    return null;
                }

                arrows[i].TransformModel.Position = target.Position;

                container.AddArrow(arrows[i]);

                container.AddClickTarget(arrows[i].TargetBoundsNode);
            }

            // Created synchronously and without the token, unlike the arrows; on failure only the
            // container is disposed, which also cleans up the arrows already added to it.
            var titleTextView = _uiFactory.Create<SagaTutorialBranchingTextView, MultiSceneResourceAttribute>(true);

            if (titleTextView == null)
            {
                container.Dispose();
                return null;
            }

            container.AddChild(titleTextView);

            // Example: arrow 0 at X 300 and arrow 1 at X 100 give arrow 0 RightGame and arrow 1
            // LeftGame; equal X values fall to the else branch, which makes arrow 0 the left one.
            if (arrows[0].TransformModel.PositionX > arrows[1].TransformModel.PositionX)
            {
                arrows[0].RightGame();
                arrows[1].LeftGame();
            }
            else
            {
                arrows[0].LeftGame();
                arrows[1].RightGame();
            }

            // Uses the scrolling map container with no second argument, unlike the steps that
            // attach to the UI container and pass true.
            var tutorialPresenterParam = new SagaTutorialPresenterParams(tutorialContainer.ScrollingMapTutorialContainer);

            return _presenterFactory.CreateWithParam<SagaTutorialStepPresenter, ISagaTutorialStepView, SagaTutorialPresenterParams>(
                container,
                tutorialPresenterParam
            );
        }
    }
}
