/*
 * Runs the islands-only onboarding as a fixed chain of tooltip and popup steps over the current
 * island. OnStart starts the chain, and every step uses DisposeToken. A step whose target cannot
 * be found (an open gate, an open chest, a live promo island, the jackpot, an open unplayed
 * machine) returns a completed true task instead of showing anything. Tooltip positions come from
 * the step's configured coordinates, scaled by the presenter and converted to world space through
 * the steps holder. ShowTutorialNewMachineUnlockedTooltip is public and sits outside the chain.
 */
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.Time;
using BRITEVEX.Saga.Enum;
using BRITEVEX.Saga.Model;
using BRITEVEX.Saga.Tutorial.View.OnlyIslandsFlow;
using BRITEVEX.Saga.View.Presenter;
using BRITEVEX.Tutorial.Api.Handler;

namespace BRITEVEX.Saga.Tutorial.Controller.OnlyIslandsFlow
{
    public class IslandsTutorialController : ControllerBase
    {
        private readonly IslandsTutorialControllerParameters _parameters;
        private readonly ITutorialHandler _tutorialHandler;
        private readonly IDateTimeService _dateTimeService;

        public IslandsTutorialController(
            IslandsTutorialControllerParameters parameters, 
            ITutorialHandler tutorialHandler, 
            IDateTimeService dateTimeService)
        {
            _parameters = parameters;
            _tutorialHandler = tutorialHandler;
            _dateTimeService = dateTimeService;
        }

        protected override void OnInitialize() { }

        protected override async void OnStart()
        {
            await StartTutorialFlow();
        }

        protected override void OnStop() { }

        protected override void OnDispose() { }

        private async Task StartTutorialFlow()
        {
            // Each step starts only after the previous task completes, in the order listed. The
            // two ThenIf steps run only when their predicate is true at that point in the chain.
            await SetupTutorial()
                .Then(ShowTutorialGateTooltip, DisposeToken)
                .Then(ShowTutorialChestTooltip, DisposeToken)
                .Then(ShowTutorialPromoIslandTooltip, DisposeToken)
                .ThenIf(CanBeShownTutorialWelcomePopup, ShowTutorialWelcomePopup, false, DisposeToken)
                .Then(ScrollToTheLastItemOnIsland, DisposeToken)
                .Then(ShowTutorialJackpotTooltip, DisposeToken)
                .Then(ScrollToTheFirstItemOnIsland, DisposeToken)
                .Then(ShowTutorialEnterMachineTooltip, DisposeToken)
                .ThenIf(CanBeShownTutorialCollectedStarsTooltip, ShowTutorialCollectedStarsTooltip, false, DisposeToken);
        }

        /// <summary>
        /// Registers the three step groups used below (the main flow, the gate and the chest) with
        /// a soft dependency under one tutorial name.
        /// </summary>
        private Task<bool> SetupTutorial() 
            => _tutorialHandler.Setup(new[] { "saga-islands-only-flow-onboarding", "saga-islands-onboarding-gate", "saga-islands-onboarding-chest" },
                TutorialStepsDependency.Soft, "saga_island_only_tutorial", DisposeToken);

        /// <summary>
        /// This is the opposite of CanBeShownTutorialCollectedStarsTooltip. If the points total
        /// does not change during the flow, a run shows either the welcome popup or the
        /// collected-stars tooltip, never both.
        /// </summary>
        private bool CanBeShownTutorialWelcomePopup() 
            => _parameters.IslandModel.TotalSagaPoints == 0;
        
        private Task<bool> ShowTutorialWelcomePopup()
            => _tutorialHandler.ShowStep<SagaTutorialWelcomePopupView>("saga-islands-only-flow-onboarding", 1, DisposeToken);

        /// <summary>
        /// The scroll is passed to the step view as a delegate rather than run here. The view
        /// receives the action to perform while step 2 is shown.
        /// </summary>
        private Task<bool> ScrollToTheLastItemOnIsland()
            => _tutorialHandler.ShowStepWithData<SagaTutorialScrollingView, System.Func<Task>>("saga-islands-only-flow-onboarding", 2, 
                () => _parameters.Presenter.ScrollToTheLastItemOnIsland(), DisposeToken);
        
        private Task<bool> ShowTutorialJackpotTooltip()
        {
            // Only the first jackpot step is used. With no jackpot on the island, the step is
            // skipped and the chain continues.
            var jackpotStepModel = _parameters.IslandModel.Steps.FirstOrDefault(step => step.IsJackpotPrize);
            if (jackpotStepModel == null)
                return Task.FromResult(true);

            var position = GetStepItemPosition(jackpotStepModel);
            return _tutorialHandler.ShowStepWithData<SagaTutorialJackpotTooltipView, Vector2D>("saga-islands-only-flow-onboarding", 3, position, DisposeToken);
        }

        private Task<bool> ScrollToTheFirstItemOnIsland()
            => _tutorialHandler.ShowStepWithData<SagaTutorialScrollingView, System.Func<Task>>("saga-islands-only-flow-onboarding", 4, 
                () => _parameters.Presenter.ScrollToTheFirstItemOnIsland(), DisposeToken);

        private Task<bool> ShowTutorialEnterMachineTooltip()
        {
            // Picks the first open machine step with zero points earned, as the machine to point
            // at. Steps 5 and 7 use the same search, so both target the same item.
            var machineStepModel = _parameters.IslandModel.Steps.FirstOrDefault(
                step => step.Type == SagaIslandStepType.Machine && 
                        step.Status == SagaIslandStepStatus.Open &&
                        step.StepData.Points.Amount == 0);
            
            if (machineStepModel == null)
                return Task.FromResult(true);

            var position = GetStepItemPosition(machineStepModel);
            return _tutorialHandler.ShowStepWithData<SagaTutorialEnterFirstMachineTooltipView, Vector2D>("saga-islands-only-flow-onboarding", 5, position, DisposeToken);
        }

        private bool CanBeShownTutorialCollectedStarsTooltip() 
            => _parameters.IslandModel.TotalSagaPoints > 0;

        private Task<bool> ShowTutorialCollectedStarsTooltip()
            => _tutorialHandler.ShowStep<SagaTutorialCollectedStarsTooltipView>("saga-islands-only-flow-onboarding", 6, DisposeToken);

        /// <summary>
        /// Not part of StartTutorialFlow. It shows step 7 of the main flow at the same machine as
        /// step 5, and resolves to true with no UI when no such machine exists.
        /// </summary>
        public Task<bool> ShowTutorialNewMachineUnlockedTooltip()
        {
            var machineStepModel = _parameters.IslandModel.Steps.FirstOrDefault(
                step => step.Type == SagaIslandStepType.Machine && 
                        step.Status == SagaIslandStepStatus.Open &&
                        step.StepData.Points.Amount == 0);
            
            if (machineStepModel == null)
                return Task.FromResult(true);

            var position = GetStepItemPosition(machineStepModel);

            return _tutorialHandler.ShowStepWithData<SagaTutorialNewMachineUnlockedTooltipView, Vector2D>("saga-islands-only-flow-onboarding", 7, position, DisposeToken);
        }

        private Task<bool> ShowTutorialChestTooltip()
        {
            // Targets the first mandatory-prize step that is open. The chest tooltip is step 1 of
            // its own group, not of the main flow.
            var chestStepModel = _parameters.IslandModel.Steps.FirstOrDefault(step => step.IsMandatoryPrize && step.Status == SagaIslandStepStatus.Open);
            if (chestStepModel == null)
                return Task.FromResult(true);

            var position = GetStepItemPosition(chestStepModel);

            return _tutorialHandler.ShowStepWithData<SagaTutorialChestTooltipView, Vector2D>("saga-islands-onboarding-chest", 1, position, DisposeToken);
        }
        
        private Task<bool> ShowTutorialGateTooltip()
        {
            // Looks for an open gate that still needs points (Left > 0). A gate already satisfied
            // gets no tooltip.
            var chestStepModel = _parameters.IslandModel.Steps.FirstOrDefault(
                step => step.Type == SagaIslandStepType.Gate && step.Status == SagaIslandStepStatus.Open &&
                        step.StepData.Points.Left > 0);
            if (chestStepModel == null)
                return Task.FromResult(true);

            var position = GetStepItemPosition(chestStepModel);

            return _tutorialHandler.ShowStepWithData<SagaTutorialGateTooltipView, Vector2D>("saga-islands-onboarding-gate", 1, position, DisposeToken);
        }
        
        private Task<bool> ShowTutorialPromoIslandTooltip()
        {   
            // Only checks that some unlocked, detached island has not yet expired against current
            // UTC time. No position is computed because the tooltip is shown without data.
            var promoWorldItem = _parameters.WorldModel.Islands.Any(
                island => island.Status == SagaIslandStatus.Unlocked
                          && island.EntryType == SagaIslandEntryType.Detached
                          && island.Expiration > _dateTimeService.UtcNow());
            
            if (promoWorldItem == false)
                return Task.FromResult(true);

            return _tutorialHandler.ShowStep<SagaTutorialPromoIslandTooltipView>("saga-islands-only-flow-onboarding", 8, DisposeToken);
        }

        /// <summary>
        /// The configured position is scaled first, then mapped from steps-holder local space to
        /// world space. For example, PositionX 200 and PositionY 100 with coefficient 0.5 give
        /// local (100, 50) before the conversion.
        /// </summary>
        private Vector2D GetStepItemPosition(SagaStepModel itemModel)
        {
            var config = itemModel.StepConfiguration;

            var scaleCoefficient = _parameters.Presenter.GetScaleCoefficient();
            var stepPosition = new Vector2D(config.PositionX * scaleCoefficient, config.PositionY * scaleCoefficient);

            return _parameters.Presenter.View.StepsHolder.CalculateLocalToWorld(stepPosition);
        }   
    }
    /// <summary>
    /// Carries the island, its presenter and the world info that the controller reads. None of them
    /// are copied.
    /// </summary>
    public class IslandsTutorialControllerParameters : AutofacExtensions.Factories.IControllerParameters<IslandsTutorialController>
    {
        public readonly SagaIslandModel IslandModel;
        public readonly SagaIslandPresenter Presenter;

        public readonly SagaWorldInfoModel WorldModel;

        public IslandsTutorialControllerParameters(SagaIslandPresenter presenter,  SagaIslandModel islandModel, SagaWorldInfoModel worldModel)
        {
            Presenter = presenter;
            WorldModel = worldModel;
            IslandModel = islandModel;
        }
    }
}
