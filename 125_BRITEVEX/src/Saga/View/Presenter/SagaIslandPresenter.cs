/*
 * Builds and drives one saga island screen. SetData starts creating step presenters, then runs a
 * chain: background, steps, star progress, status and index, close button, event island, fog,
 * navigation. OnStepClicked routes each step click by step type, either raising a public event or
 * showing the shared step tooltip. Many branches depend on ISagaSettings.IsOnlyIslandsFlow, which
 * affects scaling, which presenters are created, navigation, the event island and the reward item.
 * A frame-pulse subscription advances optional tutorial scroll scenarios, and OnViewDispose and
 * ClearSteps undo the subscriptions and the created children.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Nito.AsyncEx;
using SF.Common;
using SF.Common.Time;
using SF.Common.Utils;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.Command;
using BRITEVEX.Saga.Enum;
using BRITEVEX.Saga.Model;
using BRITEVEX.Saga.Rewards;
using BRITEVEX.Saga.Settings;
using BRITEVEX.Saga.Tutorial;
using BRITEVEX.Saga.Tutorial.Scenario;
using BRITEVEX.Saga.View.Fog;
using BRITEVEX.Saga.View.Interface;
using BRITEVEX.Saga.View.Interface.Step;
using BRITEVEX.Saga.View.Island;
using BRITEVEX.Saga.View.Island.Tooltip;
using BRITEVEX.Saga.View.World;
using BRITEVEX.SkuHandler.API.Factory;
using XLog;

namespace BRITEVEX.Saga.View.Presenter
{
    public class SagaIslandPresenter : PresenterBase<ISagaIslandView>, ICustomizableViewItem, ISagaTutorialContainer
    {
        /// <summary>
        /// Design-space height of the island art in the normal flow; GetScaleCoefficient divides
        /// the background holder height by it, so a 480-high holder gives 0.5.
        /// </summary>
        public const int IslandRealHeight = 960;
        /// <summary>
        /// Design-space height used instead in the only-islands flow; a 480-high holder gives 480 /
        /// 640 = 0.75.
        /// </summary>
        public const int OnlyIslandFlowRealHeight = 640;
        /// <summary>
        /// Subtracted by SetPositionsForScroll when exactly one step is a scroll target, so the
        /// auto scroll stops this many design units before the step; positions at or below it clamp
        /// to 0.
        /// </summary>
        public const int AutoScrollForOneStepOffset = 400;

        private static readonly Logger Log = LogManager.Default.GetLogger("SagaIslandPresenter");

        private readonly Monosyne.IFramePulse _framePulse;
        private readonly SagaRewardsProvider _rewardsProvider;
        private readonly ISagaFogManager _fogManager;
        private readonly IPresenterFactory _presenterFactory;
        private readonly ISagaSettings _sagaSettings;
        private readonly ICommandFactory _commandFactory;
        private readonly IDateTimeService _dateTimeService;
        private readonly ISkuIconFactory _skuIconFactory;

        /// <summary>
        /// Maps media asset names to view setters. CustomizeSagaPointsIndication requests one of
        /// these two names with this presenter as the target item, and the delegates are bound to
        /// the View that exists at construction.
        /// </summary>
        private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers;
        /// <summary>
        /// Left empty, so no text asset has a handler on this presenter.
        /// </summary>
        private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers = new Dictionary<string, Action<string>>();

        /// <summary>
        /// Filled together with _stepPresenters by SetDataToPresenter and emptied by ClearSteps.
        /// SetupAndShowTooltip and OnStepClicked search it by view or by step id.
        /// </summary>
        private readonly List<SagaIslandStepViewBase> _stepViews = new List<SagaIslandStepViewBase>();
        private readonly List<ISagaStepPresenter> _stepPresenters = new List<ISagaStepPresenter>();
        /// <summary>
        /// Keyed by step id. Filled only in the only-islands flow, for machine and prize steps;
        /// each status view is nested inside its step view.
        /// </summary>
        private readonly Dictionary<string, SagaStepStatusPresenter> _statusPresenters = new Dictionary<string, SagaStepStatusPresenter>();

        /// <summary>
        /// The tooltip, navigation and event-island presenters are created on first need and kept
        /// across ClearSteps, so later SetData calls reuse them.
        /// </summary>
        private SagaStepTooltipPresenter _stepTooltip;
        private SagaIslandNavigationPresenter _islandNavigation;
        private SagaWorldEventIslandPresenter _eventIslandPresenter;

        /// <summary>
        /// Non-null only while a tutorial scroll runs; OnFramePulsate advances it every frame, and
        /// its completion resolves _scrollScenarioFinished.
        /// </summary>
        private SagaTutorialScrollingScenarioBase _scrollingScenario;
        private TaskCompletionSource _scrollScenarioFinished;

        /// <summary>
        /// Stays as the Empty sentinel until CreateSteps stores the model passed to SetData.
        /// </summary>
        private SagaIslandCombinedModel _islandCombinedModel = SagaIslandCombinedModel.Empty;

        private BundleModel[] _bundles;

        /// <summary>
        /// Each event starts with an empty handler, so raising it needs no null check.
        /// </summary>
        public event Action Opened = () => { };

        public event Action InfoClicked = () => { };

        public event Action StreakRewardIconClicked = () => { };

        public event Action<SagaStepModel> MachineClicked = a => { };

        public event Action<SagaStepModel> CollectPrizeClicked = a => { };

        public event Action<SagaStepModel> CollectJackpotClicked = a => { };

        public event Action<SagaNavigationType> OnMoveToIsland = a => { };

        /// <summary>
        /// Wires the frame pulse and three view events here; OnViewDispose removes every one of
        /// them.
        /// </summary>
        public SagaIslandPresenter(Monosyne.Game game, PresenterParameters parameters, SagaRewardsProvider rewardsProvider, ISagaFogManager fogManager,
            IPresenterFactory presenterFactory, ISagaSettings sagaSettings, ICommandFactory commandFactory, IDateTimeService dateTimeService, ISkuIconFactory skuIconFactory)
            : base(parameters)
        {
            _rewardsProvider = rewardsProvider;
            _fogManager = fogManager;
            _presenterFactory = presenterFactory;
            _sagaSettings = sagaSettings;
            _commandFactory = commandFactory;
            _dateTimeService = dateTimeService;
            _skuIconFactory = skuIconFactory;
            _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>
            {
                {"pointsGeneric", View.CustomizePointsIndication},
                {"points", View.CustomizeStreakPointsIndication}
            };

            _framePulse = game.FramePulse;
            _framePulse.FramePulsate += OnFramePulsate;
            View.IslandOpened += OnIslandOpened;
            View.StreakRewardIconClicked += OnStreakRewardIconClicked;
            View.InfoClicked += OnInfoClicked;
        }

        private void OnIslandOpened()
        {
            Opened();
        }

        private void OnStreakRewardIconClicked()
        {
            StreakRewardIconClicked();
        }

        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;

        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;

        public Size BackgroundHolderSize => View.BackgroundHolderSize;

        public ICustomizableViewItem StepTooltip => _stepTooltip;

        public Monosyne.Scene.V3.ContainerNode ScrollingMapTutorialContainer => View.TutorialHolder;

        public Monosyne.Scene.V3.ContainerNode UITutorialContainer => View.UITutorialHolder;

        public Monosyne.Scene.V3.ContainerNode JackpotPanelContainer => View.JackpotContainer;

        /// <summary>
        /// addStepsTask is started before the chain, so step creation runs alongside the background
        /// load. It keeps running even if the background fails, but it is only awaited after
        /// SetBackground succeeds. The order matters: progress and status need the presenters from
        /// AddSteps, fog uses the scale coefficient, and navigation reads the scroll area that
        /// SetBackground initialises.
        /// </summary>
        public async Task<bool> SetData(SagaIslandCombinedModel islandCombinedModel, IScrollSkuIconFactory skuIconFactory, BundleModel[] bundles, CancellationToken stopToken,
            Dictionary<SagaNavigationType, SagaIslandPreviewModel> islandNeighbors, SagaIslandPreviewModel eventIsland, SagaDynamicAssetsProvider assetsProvider, bool isEventIsland)
        {
            _bundles = bundles;

            var addStepsTask = AddSteps(islandCombinedModel, skuIconFactory, bundles, stopToken);

            return await Observable.FromAsync(() => SetBackground(islandCombinedModel.IslandModel, stopToken))
                .ThenIfTrue(() => addStepsTask, false, stopToken)
                .ThenIfTrue(SetProgressToStepPresenters, false, stopToken)
                .ThenIfTrue(ConfigureMachineStatusAndIndex, false, stopToken)
                .ThenIfTrue(SetCloseButtonVisible, false, stopToken)
                .ThenIfTrue(() => HandleEventIsland(isEventIsland, eventIsland, assetsProvider, stopToken), false, stopToken)
                .ThenIfTrue(() => InitializeAndRunFog(stopToken), false, stopToken)
                .ThenIfTrue(() => SetIslandNavigation(islandNeighbors, isEventIsland, stopToken), false, stopToken);
        }

        /// <summary>
        /// Returns false when the token was cancelled during the load or when the command returned
        /// the Empty sentinel. Only on success does it touch the view, sizing the scroll area to
        /// the background's bounding rect.
        /// </summary>
        private async Task<bool> SetBackground(SagaIslandModel islandModel, CancellationToken stopToken)
        {
            var islandBackgroundModel = await _commandFactory.Get<SagaBuildIslandBackgroundCommand>().Execute(islandModel.AssetId, BackgroundHolderSize, stopToken);

            if (stopToken.IsCancellationRequested)
            {
                return false;
            }

            if (islandBackgroundModel == SagaIslandBackgroundModel.Empty)
            {
                Log.Error("Failed to load island background.");
                return false;
            }

            View.SetBackground(islandBackgroundModel.Background);
            SetupMapScroll(islandBackgroundModel.Background.BoundingRect);

            return true;
        }

        /// <summary>
        /// Creates every step presenter first. Mandatory assets are requested only if every visible
        /// step got a presenter; then optional assets, the points indications, and finally
        /// SetPresenters pushes model data into the created presenters.
        /// </summary>
        private Task<bool> AddSteps(SagaIslandCombinedModel islandModel, IScrollSkuIconFactory skuIconFactory, BundleModel[] bundles, CancellationToken stopToken)
        {
            return CreateSteps(islandModel, bundles, skuIconFactory, stopToken)
                .ThenIf(StepsCreated, () => CustomizeStepsByStrategy(DynamicAssetsCustomizationStrategy.All, stopToken), false, stopToken)
                .ThenIfTrue(() => CustomizeStepsByStrategy(DynamicAssetsCustomizationStrategy.Optional, stopToken), false, stopToken)
                .ThenIfTrue(() => CustomizeSagaPointsIndication(stopToken), false, stopToken)
                .ThenIfTrue(() => CustomizeSagaTooltipPointsIndication(stopToken), false, stopToken)
                .ThenIfTrue(SetPresenters, false, stopToken);
        }

        /// <summary>
        /// In the only-islands flow exit steps are never created, so they are excluded from the
        /// expected count. For example, 5 steps including one exit expect 4 presenters. A cancelled
        /// or null creation, or a step type outside CreateSteps' switch, leaves the counts unequal.
        /// </summary>
        private bool StepsCreated()
        {
            return _stepPresenters.Count == VisibleIslandsSteps.Length;
        }

        /// <summary>
        /// The normal flow requests "pointsGeneric" (generic points indication) and the
        /// only-islands flow requests "points" (streak indication); both are keys of
        /// _customGraphicAssetsHandlers. It reads _islandCombinedModel, which CreateSteps has
        /// already set.
        /// </summary>
        private Task<bool> CustomizeSagaPointsIndication(CancellationToken stopToken)
        {
            return !_sagaSettings.IsOnlyIslandsFlow
                ? _commandFactory.Get<IDynamicAssetsCustomizationCommand>().CustomizeAsMedia(_islandCombinedModel.IslandModel.AssetId, new[] {"pointsGeneric"},
                    this, DynamicAssetsCustomizationStrategy.Optional, stopToken)
                : _commandFactory.Get<IDynamicAssetsCustomizationCommand>().CustomizeAsMedia(_islandCombinedModel.IslandModel.AssetId, new[] {"points"},
                    this, DynamicAssetsCustomizationStrategy.Optional, stopToken);
        }

        /// <summary>
        /// Targets the step tooltip rather than this presenter; the tooltip exists by now because
        /// CreateSteps creates it before any step.
        /// </summary>
        private Task<bool> CustomizeSagaTooltipPointsIndication(CancellationToken stopToken)
        {
            return _commandFactory.Get<IDynamicAssetsCustomizationCommand>().CustomizeAsMedia(_islandCombinedModel.IslandModel.AssetId, new[] {"points"},
                StepTooltip, DynamicAssetsCustomizationStrategy.Optional, stopToken);
        }

        private Task<bool> SetProgressToStepPresenters()
        {
            _stepPresenters.ForEach(p => { p.SetStarProgress(); });
            return Task.FromResult(true);
        }

        /// <summary>
        /// Status and index are configured only in the only-islands flow, where the status
        /// presenters exist; otherwise this resolves true without doing anything.
        /// </summary>
        private Task<bool> ConfigureMachineStatusAndIndex()
        {
            if (_sagaSettings.IsOnlyIslandsFlow)
            {
                _stepPresenters.ForEach(p => { p.ConfigureStepStatusAndIndex(); });
            }

            return Task.FromResult(true);
        }

        private Task<bool> SetCloseButtonVisible()
        {
            View.SetCloseButtonVisible(_sagaSettings.IsOnlyIslandsFlow);
            return Task.FromResult(true);
        }

        /// <summary>
        /// Fog is used only in the normal flow: it is initialised at the current scale, then its
        /// disappearing animation runs. The only-islands flow skips it and resolves true.
        /// </summary>
        private Task<bool> InitializeAndRunFog(CancellationToken stopToken)
        {
            return !_sagaSettings.IsOnlyIslandsFlow
                ? AddFog(stopToken)
                    .ThenIfTrue(RunFogDisappearingAnimation, true, stopToken)
                : Task.FromResult(true);
        }

        /// <summary>
        /// Does nothing in the normal flow. Otherwise the navigation presenter is created once, its
        /// move requests are re-raised as OnMoveToIsland, and every call passes the current
        /// viewport right edge for tooltip placement.
        /// </summary>
        private async Task<bool> SetIslandNavigation(Dictionary<SagaNavigationType, SagaIslandPreviewModel> islandNeighbors, bool isEventIsland, CancellationToken stopToken)
        {
            if (!_sagaSettings.IsOnlyIslandsFlow)
            {
                return true;
            }

            if (_islandNavigation == null)
            {
                _islandNavigation = _presenterFactory.Create<SagaIslandNavigationPresenter, ISagaIslandNavigationView>(View);
                _islandNavigation.OnMoveToIsland += direction => { OnMoveToIsland(direction); };
            }

            await _islandNavigation.SetIslandNavigation(islandNeighbors, TooltipOffsetPositionX, View.TooltipContainer, isEventIsland, stopToken);

            return true;
        }

        /// <summary>
        /// When the strategy delegate equals DynamicAssetsCustomizationStrategy.All, each step's
        /// mandatory names are used; any other delegate picks the optional names. Names are
        /// deduplicated across steps, and every presenter is passed as a target even if it added no
        /// names. If no names remain, the command is skipped and the result is true. Each presenter
        /// must implement both ICustomizableViewItem and ICustomizableStep, or the casts throw.
        /// </summary>
        private Task<bool> CustomizeStepsByStrategy(Func<int, int, bool> customizationStrategy, CancellationToken stopToken)
        {
            var allAssetsNames = new List<string>();
            var allCustomizableObjects = new List<ICustomizableViewItem>();

            foreach (var step in _stepPresenters)
            {
                allCustomizableObjects.Add((ICustomizableViewItem) step);
                var stepAssetsNames = customizationStrategy == DynamicAssetsCustomizationStrategy.All
                    ? ((ICustomizableStep) step).MandatoryAssetsNames
                    : ((ICustomizableStep) step).OptionalAssetsNames;
                if (!stepAssetsNames.IsNullOrEmpty())
                {
                    allAssetsNames.AddRange(stepAssetsNames);
                }
            }

            var assetsNames = allAssetsNames.Distinct().ToArray();
            return assetsNames.Length != 0
                ? _commandFactory.Get<IDynamicAssetsCustomizationCommand>().CustomizeManyAsMedia(new[] {_islandCombinedModel.IslandModel.AssetId},
                    assetsNames, allCustomizableObjects.ToArray(), customizationStrategy, stopToken)
                : Task.FromResult(true);
        }

        /// <summary>
        /// Converts design units to screen units. Example: a 720-high holder gives 0.75 in the
        /// normal flow (720 / 960) and 1.125 in the only-islands flow (720 / 640).
        /// </summary>
        public float GetScaleCoefficient()
        {
            return !_sagaSettings.IsOnlyIslandsFlow
                ? BackgroundHolderSize.Height / (float) IslandRealHeight
                : BackgroundHolderSize.Height / (float) OnlyIslandFlowRealHeight;
        }

        private Task<bool> AddFog(CancellationToken stopToken)
        {
            return _fogManager.InitializeFog(View, GetScaleCoefficient(), stopToken);
        }

        /// <summary>
        /// Completes synchronously after the fog manager compares the current and previous step
        /// arrays.
        /// </summary>
        public Task<bool> RefreshFog(SagaStepModel[] currentSteps, SagaStepModel[] previousSteps)
        {
            _fogManager.UpdateCloudStates(currentSteps, previousSteps);
            return Task.FromResult(true);
        }

        public Task<bool> RunFogDisappearingAnimation()
        {
            _fogManager.RunCloudsDisappearingAnimation();
            return Task.FromResult(true);
        }

        private void SetupMapScroll(Monosyne.Rectangle rect)
        {
            View.InitScrollArea(rect);
        }

        /// <summary>
        /// Collects the X of each Open step that is a frontier: it has no links, or none of its
        /// linked steps is Open or Completed. Example: an Open step linked to a Completed step is
        /// skipped, while one linked only to non-open steps is kept. With no candidates both bounds
        /// stay 0. With exactly one candidate at 900 the bounds become 500, and at scale 0.5 that
        /// is 250.
        /// </summary>
        public Task<bool> SetPositionsForScroll(SagaIslandModel islandModel)
        {
            var scrollToPositions = new List<float>();

            foreach (var step in islandModel.Steps)
            {
                if (step.Status != SagaIslandStepStatus.Open)
                {
                    continue;
                }

                // Link ids that match no step are filtered out by Where. If none match, All over
                // an empty sequence is true, so the step counts as a frontier.
                if (step.StepLinks.Length == 0 || islandModel.Steps.Where(s => step.StepLinks.Contains(s.StepId)).All(s => s.Status != SagaIslandStepStatus.Open && s.Status != SagaIslandStepStatus.Completed))
                {
                    scrollToPositions.Add(step.StepConfiguration.PositionX);
                }
            }

            float minimalX = 0;
            float maximalX = 0;

            if (scrollToPositions.Count > 0)
            {
                minimalX = scrollToPositions.Min();
                maximalX = scrollToPositions.Max();

                if (scrollToPositions.Count == 1)
                {
                    // A single position of 300 is within the offset, so it clamps to 0 rather than
                    // going negative.
                    var correctedPosition = minimalX > AutoScrollForOneStepOffset ? minimalX - AutoScrollForOneStepOffset : 0;

                    minimalX = correctedPosition;
                    maximalX = correctedPosition;
                }

                // Both bounds are still in design units until multiplied by the scale coefficient
                // here.
                minimalX *= GetScaleCoefficient();
                maximalX *= GetScaleCoefficient();
            }

            SetPositionsForAutoScroll(minimalX, maximalX);

            return Task.FromResult(true);
        }

        public Task<bool> SetPoints(int amount)
        {
            View.SetPointsAmount(amount);
            return Task.FromResult(true);
        }

        private void SetPositionsForAutoScroll(float minimalX, float maximalX)
        {
            View.SetPositionsForAutoScroll(minimalX, maximalX);
        }

        /// <summary>
        /// Does nothing unless the only-islands flow is on, an event island exists, and its
        /// expiration is still after the current UTC time. While the event island itself is shown,
        /// the world button replaces its icon. Otherwise the icon presenter is created.
        /// </summary>
        private async Task<bool> HandleEventIsland(bool isEventIsland, SagaIslandPreviewModel eventIsland, SagaDynamicAssetsProvider assetsProvider, CancellationToken stopToken)
        {
            if (!_sagaSettings.IsOnlyIslandsFlow || eventIsland == SagaIslandPreviewModel.Empty || eventIsland.Expiration <= _dateTimeService.UtcNow())
            {
                return true;
            }

            if (isEventIsland)
            {
                View.SetWorldButtonForIslandsFlow();
                RemoveEventIslandIcon();
            }
            else
            {
                await CreateEventIslandPresenter(eventIsland, assetsProvider, stopToken);
            }

            return true;
        }

        /// <summary>
        /// Builds the icon only once. A click re-raises OnMoveToIsland with EventIsland, and expiry
        /// removes the icon through RemoveEventIslandIcon.
        /// </summary>
        private async Task CreateEventIslandPresenter(SagaIslandPreviewModel eventIsland, SagaDynamicAssetsProvider assetsProvider, CancellationToken stopToken)
        {
            if (_eventIslandPresenter == null)
            {
                var parameters = new SagaWorldEventIslandPresenter.SagaWorldEventIslandPresenterParameters(eventIsland, assetsProvider);
            
                _eventIslandPresenter = await _presenterFactory.CreateWithViewWithParamAsync<SagaWorldEventIslandPresenter, SagaWorldEventIslandView,
                    SagaWorldEventIslandPresenter.SagaWorldEventIslandPresenterParameters>(parameters, stopToken);

                View.EventIslandContainer.AddChild(_eventIslandPresenter.ViewContainer);

                _eventIslandPresenter.IslandClicked += e => { OnMoveToIsland(SagaNavigationType.EventIsland); };
                _eventIslandPresenter.EventIslandExpired += RemoveEventIslandIcon;
            }
        }

        /// <summary>
        /// Nulling the field lets a later CreateEventIslandPresenter build a fresh icon; repeated
        /// calls do nothing.
        /// </summary>
        private void RemoveEventIslandIcon()
        {
            if (_eventIslandPresenter != null)
            {
                UnsubscribeFromEventIsland();
                View.EventIslandContainer.RemoveAllChildren();
                _eventIslandPresenter = null;
            }   
        }

        private void UnsubscribeFromEventIsland()
        {
            if (_eventIslandPresenter != null)
            {
                _eventIslandPresenter.EventIslandExpired -= RemoveEventIslandIcon;
            }
        }

        /// <summary>
        /// Stores the combined model first, because every later stage reads _islandCombinedModel.
        /// The rewards provider gets the bundles before the tooltip, which receives that provider,
        /// is created. One creation task is started per step and they run concurrently. Because
        /// presenters are appended after their await, _stepPresenters may be in completion order
        /// rather than step order.
        /// </summary>
        private Task<Unit[]> CreateSteps(SagaIslandCombinedModel islandModel, BundleModel[] bundles, IScrollSkuIconFactory skuIconFactory, CancellationToken token)
        {
            _islandCombinedModel = islandModel;
            var tasksList = new List<Task<Unit>>();
            _rewardsProvider.Set(bundles);

            if (_stepTooltip == null)
            {
                var parameters = new SagaStepTooltipPresenterParameters(skuIconFactory, _rewardsProvider);
                _stepTooltip = _presenterFactory.CreateWithViewWithParam<SagaStepTooltipPresenter, SagaStepTooltipView, SagaStepTooltipPresenterParameters>(parameters);
                View.TooltipContainer.AddChild(_stepTooltip.ViewContainer);
            }

            for (int i = 0; i < _islandCombinedModel.IslandModel.Steps.Length; i++)
            {
                var stepModel = _islandCombinedModel.IslandModel.Steps[i];

                switch (stepModel.Type)
                {
                    case SagaIslandStepType.Machine:
                        tasksList.Add(CreateMachinePresenter(token, stepModel));
                        break;
                    case SagaIslandStepType.Gate:
                        tasksList.Add(CreateStepPresenter<SagaGateStepPresenter, SagaIslandGateView>(stepModel, token));
                        break;
                    case SagaIslandStepType.Prize:
                    case SagaIslandStepType.MandatoryPrize:
                        tasksList.Add(CreatePrizePresenter(stepModel, token));
                        break;
                    case SagaIslandStepType.DashPrize:
                        tasksList.Add(CreateDashPrizePresenter(stepModel, token));
                        break;
                    case SagaIslandStepType.Exit:
                        if (!_sagaSettings.IsOnlyIslandsFlow)
                        {
                            tasksList.Add(CreateStepPresenter<SagaExitStepPresenter, SagaIslandExitView>(stepModel, token));
                        }

                        break;
                    default:
                        // A step type outside these cases gets no presenter.
                        continue;
                }
            }

            return Task.WhenAll(tasksList);
        }

        /// <summary>
        /// In the only-islands flow the status presenter is created first and then the step
        /// presenter with multi-view tag 1, so the status view can be nested in it. Otherwise a
        /// plain single-view presenter is used.
        /// </summary>
        private Task<Unit> CreateMachinePresenter(CancellationToken token, SagaStepModel step)
        {
            return _sagaSettings.IsOnlyIslandsFlow
                ? CreateStatusPresenter(step, token).Then(p => CreateStepWithMultiViewPresenter<SagaMachineStepIslandFlowPresenter, SagaIslandMachineView>(step, token, 1, p), token)
                : CreateStepPresenter<SagaMachineStepPresenter, SagaIslandMachineView>(step, token);
        }

        private Task<Unit> CreatePrizePresenter(SagaStepModel step, CancellationToken token)
        {
            return _sagaSettings.IsOnlyIslandsFlow
                ? CreateStatusPresenter(step, token).Then(p => CreateStepWithMultiViewPresenter<SagaPrizeStepPresenter, SagaIslandPrizeView>(step, token, 1, p), token)
                : CreateStepPresenter<SagaPrizeStepPresenter, SagaIslandPrizeView>(step, token);
        }

        private Task<Unit> CreateDashPrizePresenter(SagaStepModel step, CancellationToken stopToken)
        {
            return CreateStepPresenter<SagaJackpotPrizePresenter, SagaIslandJackpotView>(step, stopToken);
        }

        /// <summary>
        /// Registers the status presenter by step id; a repeated step id overwrites the earlier
        /// entry.
        /// </summary>
        private async Task<SagaStepStatusPresenter> CreateStatusPresenter(SagaStepModel step, CancellationToken token)
        {
            var statusPresenter = await _presenterFactory.CreateWithViewAsync<SagaStepStatusPresenter, SagaIslandStepStatusView>(token);
            _statusPresenters[step.StepId] = statusPresenter;
            return statusPresenter;
        }

        /// <summary>
        /// Always yields Unit, even when cancelled or when the factory returns null, so
        /// Task.WhenAll in CreateSteps does not fault. Such a skipped step then makes StepsCreated
        /// false.
        /// </summary>
        private async Task<Unit> CreateStepPresenter<TPresenter, TView>(SagaStepModel stepModel, CancellationToken token, SagaStepStatusPresenter statusPresenter = null)
            where TPresenter : SagaIslandStepPresenter<TView>
            where TView : SagaIslandStepViewBase
        {
            var stepPresenter = await _presenterFactory.CreateWithViewAsync<TPresenter, TView>(token);

            if (token.IsCancellationRequested || stepPresenter == null)
            {
                return Unit.Nothing;
            }

            SetDataToPresenter<TPresenter, TView>(stepModel, statusPresenter, stepPresenter);

            return Unit.Nothing;
        }

        /// <summary>
        /// Same as CreateStepPresenter, except the tag is forwarded to the factory's multi-view
        /// creation.
        /// </summary>
        private async Task<Unit> CreateStepWithMultiViewPresenter<TPresenter, TView>(SagaStepModel stepModel, CancellationToken token, int tag, SagaStepStatusPresenter statusPresenter = null)
            where TPresenter : SagaIslandStepPresenter<TView>
            where TView : SagaIslandStepViewBase
        {
            var stepPresenter = await _presenterFactory.CreateWithMultiViewAsync<TPresenter, TView, int>(token, tag);

            if (token.IsCancellationRequested || stepPresenter == null)
            {
                return Unit.Nothing;
            }

            SetDataToPresenter<TPresenter, TView>(stepModel, statusPresenter, stepPresenter);

            return Unit.Nothing;
        }

        /// <summary>
        /// The model is set before the placing coefficient and customization configuration. After
        /// the step is wired for clicks and recorded in both lists, its container, with any nested
        /// status view, is added to the steps holder.
        /// </summary>
        private void SetDataToPresenter<TPresenter, TView>(SagaStepModel stepModel, SagaStepStatusPresenter statusPresenter, TPresenter stepPresenter)
            where TPresenter : SagaIslandStepPresenter<TView>
            where TView : SagaIslandStepViewBase
        {
            stepPresenter.SetModel(stepModel);
            stepPresenter.SetPlacingCoefficient(GetScaleCoefficient());
            stepPresenter.ConfigureCustomization();
            stepPresenter.View.StepClicked += OnStepClicked;
            _stepPresenters.Add(stepPresenter);
            _stepViews.Add(stepPresenter.View);
            stepPresenter.ViewContainer.AddChild(statusPresenter?.ViewContainer);
            View.StepsHolder.AddChild(stepPresenter.ViewContainer);
        }

        /// <summary>
        /// The clicked view is unsubscribed while its handler runs, so repeat clicks during an
        /// awaited tooltip are ignored. It is resubscribed afterwards unless the presenter was
        /// disposed in the meantime. An id the model does not know falls back to
        /// SagaStepModel.Empty.
        /// </summary>
        private async void OnStepClicked(string stepId)
        {
            var stepView = _stepViews.FirstOrDefault(s => s.StepId == stepId);
            stepView.StepClicked -= OnStepClicked;

            var clickedStep = _islandCombinedModel.IslandModel.GetStepById(stepId) ?? SagaStepModel.Empty;

            switch (clickedStep.Type)
            {
                case SagaIslandStepType.Machine:
                    HandleMachine(clickedStep);
                    break;
                case SagaIslandStepType.Gate:
                    await HandleGate(stepView, clickedStep);
                    break;
                case SagaIslandStepType.Prize:
                case SagaIslandStepType.MandatoryPrize:
                    await HandlePrize(stepView, clickedStep);
                    break;
                case SagaIslandStepType.DashPrize:
                    await HandleJackpot(stepView, clickedStep);
                    break;
                case SagaIslandStepType.Exit:
                    await HandleExit(stepView, clickedStep);
                    break;
            }

            if (!IsDisposed)
            {
                stepView.StepClicked += OnStepClicked;
            }
        }

        /// <summary>
        /// Only Open or Completed machines raise MachineClicked; any other status is ignored
        /// without a tooltip.
        /// </summary>
        private void HandleMachine(SagaStepModel step)
        {
            if (step.Status == SagaIslandStepStatus.Open || step.Status == SagaIslandStepStatus.Completed)
            {
                MachineClicked(step);
            }
        }

        /// <summary>
        /// Since &amp;&amp; binds tighter than ||, the skip applies to an Open gate that reached
        /// max currency or to any Completed gate. Every other case shows the tooltip, including an
        /// Open gate below max currency.
        /// </summary>
        private async Task HandleGate(SagaIslandStepViewBase stepView, SagaStepModel step)
        {
            if (step.Status == SagaIslandStepStatus.Open && step.MaxCurrencyReached || step.Status == SagaIslandStepStatus.Completed)
            {
                return;
            }

            await SetupAndShowTooltip(stepView, step);
        }

        /// <summary>
        /// An Open exit closes the popup with Success, a Visible exit shows the tooltip, and any
        /// other status does nothing.
        /// </summary>
        private async Task HandleExit(SagaIslandStepViewBase stepView, SagaStepModel step)
        {
            if (step.Status == SagaIslandStepStatus.Open)
            {
                View.ClosePopup(SagaPopupResult.Success);
            }
            else if (step.Status == SagaIslandStepStatus.Visible)
            {
                await SetupAndShowTooltip(stepView, step);
            }
        }

        /// <summary>
        /// The tooltip is placed at the step's position and bounded by the viewport's right edge.
        /// Show receives the clicked step's clickable objects separately from those of all other
        /// steps.
        /// </summary>
        private Task SetupAndShowTooltip(SagaIslandStepViewBase stepView, SagaStepModel step)
        {
            _stepTooltip.SetData(stepView.Position, step, TooltipOffsetPositionX);
            var otherStepsViewObjects = _stepViews.Where(view => view != stepView).SelectMany(v => v.ClickableObjects).ToArray();
            return _stepTooltip.Show(stepView.ClickableObjects, otherStepsViewObjects);
        }

        /// <summary>
        /// Right edge of the visible viewport in content coordinates: an 800-wide viewport scrolled
        /// by 1200 gives 2000.
        /// </summary>
        private float TooltipOffsetPositionX => View.ScrollArea.ViewportSize.Width + View.ScrollArea.ContentOffset.X;

        /// <summary>
        /// An Open prize raises CollectPrizeClicked. Otherwise a Visible prize, or a mandatory
        /// prize in any non-open status, shows the tooltip.
        /// </summary>
        private async Task HandlePrize(SagaIslandStepViewBase stepView, SagaStepModel step)
        {
            if (step.Status == SagaIslandStepStatus.Open)
            {
                CollectPrizeClicked(step);
            }
            else if (step.Status == SagaIslandStepStatus.Visible || step.IsMandatoryPrize)
            {
                await SetupAndShowTooltip(stepView, step);
            }
        }

        /// <summary>
        /// A jackpot is collectable only when Open and at least one progressive milestone is
        /// reached. Any other non-completed state, including Open with nothing reached, shows the
        /// tooltip.
        /// </summary>
        private async Task HandleJackpot(SagaIslandStepViewBase stepView, SagaStepModel step)
        {
            var hasJackpot = _islandCombinedModel.DashPointsModel.ProgressiveMilestones.Any(p => p.IsReached);

            if (step.Status == SagaIslandStepStatus.Open && hasJackpot)
            {
                CollectJackpotClicked(step);
            }
            else if (step.Status != SagaIslandStepStatus.Completed)
            {
                await SetupAndShowTooltip(stepView, step);
            }
        }

        /// <summary>
        /// Looks up each step's model by the presenter's own StepId, which does not depend on the
        /// order presenters were added. Status presenters get their step by key, and jackpot
        /// presenters also get the dash points model.
        /// </summary>
        private Task<bool> SetPresenters()
        {
            _stepPresenters.ForEach(p => { p.SetModel(_islandCombinedModel.IslandModel.GetStepById(p.StepId)); });
            _statusPresenters.Keys.Each(id => { _statusPresenters[id].SetData(_islandCombinedModel.IslandModel.GetStepById(id)); });
            _stepPresenters.OfType<IJackpotStep>().Each(p => { p.SetData(_islandCombinedModel.DashPointsModel); });
            return Task.FromResult(true);
        }

        /// <summary>
        /// Resolves true immediately in the normal flow. Otherwise it stores the new combined model
        /// before building icons, then checks the streak-complete state.
        /// </summary>
        public Task<bool> SetRewardItem(SagaIslandCombinedModel combinedModel, CancellationToken token)
        {
            if (!_sagaSettings.IsOnlyIslandsFlow)
            {
                return Task.FromResult(true);
            }

            _islandCombinedModel = combinedModel;
            var milestoneToShow = _islandCombinedModel.DashPointsModel.FreeMilestoneToShow;

            // This applies only in the only-islands flow. Icons are built for every SKU of the
            // free milestone reward, but AddRewardItems shows only the first one and disposes the
            // others.
            return Observable.FromAsync(() => _skuIconFactory.CreateManyWithViewAsync<SagaPointsRewardItemView, BundleSkuUnitModel>(
                        milestoneToShow.FreeReward.BundleModel.AllSkuUnits, "saga_dynamic_skus", token))
                    .Then(views => AddRewardItems(views, milestoneToShow.PointsNeeded), token)
                    .ThenIfTrue(ShowStreakCompleteStateIfNeeded, false, token);
        }

        /// <summary>
        /// Shows the V mark when every milestone's free reward is Collected; with no milestones at
        /// all, All is true and the mark is shown.
        /// </summary>
        private Task<bool> ShowStreakCompleteStateIfNeeded()
        {
            if (_islandCombinedModel.DashPointsModel.Milestones.Select(m => m.FreeReward).All(r => r.State == DashPointsRewardState.Collected))
            {
                View.ShowStreakCompleteVMark();
            }

            return Task.FromResult(true);
        }

        /// <summary>
        /// An empty views array shows nothing and changes no indication, yet still returns true.
        /// Progress is the model's current points against the milestone's needed points.
        /// </summary>
        private bool AddRewardItems(SagaPointsRewardItemView[] views, long pointsForMilestone)
        {
            var view = views.FirstOrDefault();
            if (view != null)
            {
                View.SwitchToOnlyIslandsPointsIndication();
                View.SetOnlyIslandsPointsProgress(_islandCombinedModel.DashPointsModel.CurrentPoints, pointsForMilestone);
                View.AddSagaPointsReward(view);
                view.Show();
            }

            views.Skip(1).DisposeAll();

            return true;
        }

        /// <summary>
        /// Unlike SetPresenters, each step's UpdateModel task is collected and awaited together.
        /// Status and jackpot data are applied synchronously before those tasks finish.
        /// </summary>
        public Task UpdatePresenters(SagaIslandCombinedModel islandModel)
        {
            _islandCombinedModel = islandModel;

            var tasksList = new List<Task>();

            _stepPresenters.ForEach(p =>
            {
                tasksList.Add(p.UpdateModel(_islandCombinedModel.IslandModel.GetStepById(p.StepId)));
            });

            _statusPresenters.Keys.Each(id => { _statusPresenters[id].SetData(_islandCombinedModel.IslandModel.GetStepById(id)); });
            _stepPresenters.OfType<IJackpotStep>().Each(p => { p.SetData(_islandCombinedModel.DashPointsModel); });

            return Task.WhenAll(tasksList);
        }

        /// <summary>
        /// Relies on the navigation presenter that SetIslandNavigation creates, which happens only
        /// in the only-islands flow.
        /// </summary>
        public void UpdateNextIslandNavigation(SagaIslandPreviewModel nextIsland)
        {
            _islandNavigation.UpdateNextIslandNavigation(nextIsland);
        }

        private void OnFramePulsate(float elapsed)
        {
            if (_scrollingScenario == null)
            {
                return;
            }

            _scrollingScenario.UpdateFrame();
        }

        /// <summary>
        /// Finishing the running scenario first resolves its pending task and disposes it, so at
        /// most one scroll runs at a time. This one scrolls back to offset 0.
        /// </summary>
        public Task ScrollToTheFirstItemOnIsland()
        {
            OnScrollScenarioFinished();
            _scrollScenarioFinished = new TaskCompletionSource();
            _scrollingScenario = new SagaTutorialBackwardScrollingScenario(View.ScrollArea, 0);
            _scrollingScenario.Finished += OnScrollScenarioFinished;
            return _scrollScenarioFinished.Task;
        }

        public Task ScrollToTheLastItemOnIsland()
        {
            OnScrollScenarioFinished();
            _scrollScenarioFinished = new TaskCompletionSource();
            // Largest content offset: content 3000 wide with a 1000-wide viewport gives 2000.
            var position = View.ScrollArea.ContentSize.Width - View.ScrollArea.BoundingRect.Width;
            _scrollingScenario = new SagaTutorialForwardScrollingScenario(View.ScrollArea, position);
            _scrollingScenario.Finished += OnScrollScenarioFinished;
            return _scrollScenarioFinished.Task;
        }

        /// <summary>
        /// Serves both as the scenario's Finished handler and as forced completion. TrySetResult
        /// tolerates a task that is already completed, and the null check makes repeated calls
        /// harmless.
        /// </summary>
        private void OnScrollScenarioFinished()
        {
            _scrollScenarioFinished?.TrySetResult();

            if (_scrollingScenario != null)
            {
                _scrollingScenario.Finished -= OnScrollScenarioFinished;
                _scrollingScenario.Dispose();
                _scrollingScenario = null;
            }
        }

        /// <summary>
        /// Finishing any scroll scenario here resolves its pending task, so callers awaiting a
        /// scroll do not wait forever after disposal.
        /// </summary>
        protected override void OnViewDispose()
        {
            _framePulse.FramePulsate -= OnFramePulsate;
            View.IslandOpened -= OnIslandOpened;
            View.InfoClicked -= OnInfoClicked;
            View.StreakRewardIconClicked -= OnStreakRewardIconClicked;

            UnsubscribeFromEventIsland();
            
            OnScrollScenarioFinished();
            base.OnViewDispose();
        }

        public Task ShowClouds()
        {
            return View.OpenCloudsAnimation();
        }

        public Task CloseClouds()
        {
            return View.CloseCloudsAnimation();
        }

        /// <summary>
        /// Removes the fog clouds, destroys the step children and disposes each view and status
        /// container, then empties all step collections. The tooltip, navigation and event
        /// presenters stay, for reuse by the next SetData.
        /// </summary>
        public void ClearSteps()
        {
            _fogManager.RemoveClouds();

            View?.StepsHolder.RemoveAllChildren(ComponentRemoveMode.DestroyNative);
            _stepViews.Each(v => { v.Dispose(); });
            _stepViews.Clear();
            _stepPresenters.Clear();
            View?.ClearView();
            _statusPresenters.Values.Each(p => { p.ViewContainer.DisposeIfNotNull(); });
            _statusPresenters.Clear();
        }

        private void OnInfoClicked()
        {
            InfoClicked();
        }

        /// <summary>
        /// Exit steps are excluded only in the only-islands flow, matching CreateSteps, which skips
        /// them there.
        /// </summary>
        private SagaStepModel[] VisibleIslandsSteps => _sagaSettings.IsOnlyIslandsFlow
            ? _islandCombinedModel.IslandModel.Steps.Where(s => s.Type != SagaIslandStepType.Exit).ToArray()
            : _islandCombinedModel.IslandModel.Steps;

        /// <summary>
        /// Shown at most once, because the settings flag is set right after the first showing;
        /// always resolves true.
        /// </summary>
        public Task<bool> ShowStreakPrizesTooltip()
        {
            if (!_sagaSettings.SagaStreakShowPrizesTooltipShown)
            {
                View.ShowStreakPrizesTooltip();
                _sagaSettings.MakeShowPrizesTooltipShown();
            }

            return Task.FromResult(true);
        }

        /// <summary>
        /// Waits for the hide animation and returns Unit so the call can sit in Unit-based task
        /// chains.
        /// </summary>
        public async Task<Unit> HideStreakTooltip()
        {
            await View.HideStreakTooltip();
            return Unit.Nothing;
        }

        public Task<bool> ShowStreakNextRewardTooltip()
        {
            if (!_sagaSettings.SagaStreakShowNextPrizeTooltipShown)
            {
                View.ShowStreakNextRewardTooltip();
                _sagaSettings.MakeShowNextPrizeTooltipShown();
            }

            return Task.FromResult(true);
        }

        public void ShowInfoButton()
        {
            View.ShowInfoButton();
        }

        public void HideInfoButton()
        {
            View.HideInfoButton();
        }
    }
}
