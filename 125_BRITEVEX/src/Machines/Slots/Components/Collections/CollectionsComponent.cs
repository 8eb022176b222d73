/*
 * Connects the slot machine to a separate collections feature over the "BRITEVEX.Collections" bus
 * topic. Early initialisation awaits the feature's ready reply for CollectionsId. OnInitialize
 * places the collections scene under a holder node and hooks bus topics and state-machine
 * transitions. On entering the spin-request state it reads a collection feature trigger from the
 * response, adds icon positions on the view reels, checks for a mini game reward and publishes the
 * update. Other handlers forward unlock state from bet segmentation, show or hide the panel around
 * free spins and publish per-cell watermark positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Controllers.Infra.Events;
using Core.Events;
using EventBus;
using BetCalculator = BRITEVEX.Machines.UI.Popups.OutOfCoins.BetCalculator;
using EventBus.Extensions;
using JsonParser.Implementation;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Collections.Api.Dto;
using BRITEVEX.Contracts.Arena;
using BRITEVEX.EventBusExtensions.Events.Minigame;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.EventBus;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.EarlyInitialization;
using BRITEVEX.Machines.Slots.Components.Segmentation;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Slots.Games.Common;
using XLog;
using static BRITEVEX.Machines.Slots.Games.Common.Commands.Base.CommandsExtensions;
using static BRITEVEX.SlotEventDispatcher.SimpleEventWithId;

namespace BRITEVEX.Machines.Slots.Components.Collections
{
    public class CollectionsComponent: SlotComponentBase, IEarlyInitialization
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("CollectionsComponent");
        /// <summary>
        /// Looked up breadth-first in the root scene; the value must match the holder node's id in
        /// the machine scene.
        /// </summary>
        private const string CollectionsHolderId = "colllections_panel_holder";
        private const string CollectionsPanelPath = "slot/Collections/scene.object";
        
        public string CollectionsId;
        public string SegmentationFeatureId;
        /// <summary>
        /// When true the panel is hidden on the free-spin start event and also starts hidden when
        /// the next spin will be free.
        /// </summary>
        public bool HideDuringFreeSpins = true;
        /// <summary>
        /// When true, unlock requests are ignored while autospins are running.
        /// </summary>
        public bool IsLockedDuringAutoSpins = true;
        /// <summary>
        /// Sent with the reward announcement and compared with ended mini games; only a matching
        /// type re-enables the bottom panel.
        /// </summary>
        public string MiniGameTypeReward = string.Empty;
        /// <summary>
        /// When false, UpdateWatermarkPositions returns without publishing.
        /// </summary>
        public bool CorrectWatermarksPositionAccordingIcons = true;
        
        private readonly IEventBusService _eventBusService;
        private readonly List<IDisposable> _subscriptions;
        private readonly BetCalculator _betCalculator;
        private readonly ITotalBetSegmentation _totalBetSegmentation;
        private readonly ICompositeTotalBet _compositeTotalBet;
        private readonly MachinesEventAggregator _machinesEventAggregator;
        protected readonly MultiEngine.MultiEngineReelConfigComponent ConfigComponent;
        private readonly MachinesEventAggregator _eventAggregator;
        
        private AbstractNode _collectionsPanel;
        private ControlNode _holder;
        /// <summary>
        /// Treated as unlocked until a segmentation event for SegmentationFeatureId says otherwise;
        /// the current value goes into the init data.
        /// </summary>
        private bool _isCollectionsUnlocked = true;
        /// <summary>
        /// True only when both holder and scene were found; gates the init message and the removal
        /// on dispose.
        /// </summary>
        private bool _isResourceAdded;
        /// <summary>
        /// Limits the watermark update on a regular spin to the first one.
        /// </summary>
        private bool _isInitWatermarkPositionsUpdated = false;
        /// <summary>
        /// Reel geometry of reel set 0 taken from SlotStateInitEvent; while it is null, watermark
        /// updates do nothing.
        /// </summary>
        private PositionOnReelsEngineDto _positionOnReelsEngineDto;

        public CollectionsComponent(
            IEventBusService eventBusService
            , BetCalculator betCalculator
            , ITotalBetSegmentation totalBetSegmentation
            , ICompositeTotalBet compositeTotalBet
            , MachinesEventAggregator machinesEventAggregator
            , MultiEngine.MultiEngineReelConfigComponent configComponent
            , MachinesEventAggregator eventAggregator)
        {
            _eventBusService = eventBusService;
            _betCalculator = betCalculator;
            _totalBetSegmentation = totalBetSegmentation;
            _compositeTotalBet = compositeTotalBet;
            _machinesEventAggregator = machinesEventAggregator;
            ConfigComponent = configComponent;
            _eventAggregator = eventAggregator;
            _subscriptions = new List<IDisposable>();
        }
        
        async Task IEarlyInitialization.Initialize(int machineId, CancellationToken token)
        {
            // Sends InitCollections with CollectionsId and awaits the CollectionsReady reply,
            // ending early if the token is canceled.
            await EventBusHelper.RequestWithResult<string, string>(
                _eventBusService,
                "BRITEVEX.Collections",
                "BRITEVEX.InitCollections",
                "BRITEVEX.CollectionsReady",
                CollectionsId,
                string.Empty,
                token);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The panel is added first so the init transitions, hooked afterwards, can find it.
            AddCollectionsPanel();
            AddEventBusSubscriptions();
            AddSubscriptions();
        }

        protected override void OnDispose()
        {
            // Bus subscriptions are disposed and state-machine handlers detached; the viewport
            // subscription is tied to DisposeToken instead.
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            
            RemoveSubscriptions();
            // Only a panel that was actually attached is removed from the holder.
            if (_isResourceAdded)
            {
                _holder.RemoveChild(_collectionsPanel);
            }
            
            base.OnDispose();
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (e is SlotStateInitEvent slotStateInitEvent)
            {
                _positionOnReelsEngineDto = slotStateInitEvent.PositionOnReelsDto.GetPositionOnReelsEngineDto(0);
                UpdateWatermarkPositions();
            }

            // Unlocked when the bet is at or above the segment: AboveSegment or EqualSegment give
            // true, any other state gives false, and the result is published every time.
            if (SegmentationTotalBetChangedEvent.TryGetSegmentState(
                e, SegmentationFeatureId, out var segmentState))
            {
                _isCollectionsUnlocked =
                    segmentState == SegmentationTotalBetChangedState.AboveSegment ||
                    segmentState == SegmentationTotalBetChangedState.EqualSegment;
                _eventBusService.Publish("BRITEVEX.Collections", "BRITEVEX.UnlockCollections", _isCollectionsUnlocked);
            }

            if (IsSimpleEvent(e, "StartFreeSpinAfterClosedWelcomePopup") && HideDuringFreeSpins)
            {
                _eventBusService.PublishSimple("BRITEVEX.Collections", "BRITEVEX.HideCollectionsPanel");
            }

            // Returns false for every event, including the ones handled above.
            return false;
        }
        
        private void UpdateWatermarkPositions()
        {
            // Runs only after the reel geometry is known and when correction is enabled.
            if (_positionOnReelsEngineDto == null 
                || !CorrectWatermarksPositionAccordingIcons)
            {
                return;
            }

            var slotParams = ConfigComponent.GetSlotParams(0);
            var watermarkPositionList = new List<WatermarkPositionInfoDto>();
            // One entry per reel cell, visited row by row; for example 5 columns and 3 rows give
            // 15 entries, each pairing its linear index with the cell's world position.
            for (int rows = 0; rows < slotParams.SlotRows; rows++)
            {
                for (int columns = 0; columns < slotParams.SlotColumns; columns++)
                {
                    var linearIndex = LinearMatrixUtils.GetLinearIndex(columns, rows, slotParams.SlotColumns);
                    watermarkPositionList.Add(new WatermarkPositionInfoDto(
                        linearIndex,
                        _positionOnReelsEngineDto.GetWorldPositionOnReels(columns, rows)));
                }
            }

            _eventBusService.Publish("BRITEVEX.Collections", "BRITEVEX.CollectionsUpdateWatermarkPositionsInfo",
                watermarkPositionList);
        }

        /// <summary>
        /// Fires on the transitions from init into idle, free spin recovery or scatter, and does
        /// nothing if the panel was not attached; it sends the panel node id, CollectionsId, unlock
        /// state and hidden flag.
        /// </summary>
        private void OnInitTriggered(Monosyne.Events.Event e)
        {
            if (!_isResourceAdded)
            {
                return;
            }

            var isPanelHiddenOnInit = IsPanelHiddenOnInit();
            _eventBusService.Publish("BRITEVEX.Collections", "BRITEVEX.InitCollectionsResource",
                new CollectionsInitDataDto(_collectionsPanel.Id, CollectionsId, _isCollectionsUnlocked,
                    isPanelHiddenOnInit));
        }

        /// <summary>
        /// Hidden at start only when hiding in free spins is enabled and the next spin will be a
        /// free spin.
        /// </summary>
        private bool IsPanelHiddenOnInit() =>
            HideDuringFreeSpins &&
            StartGameResponse.Spin.NextSpinWillBeFreeSpin;

        private void AddSubscriptions()
        {
            // The replaying subscription calls ViewPortOffsetChanged with the current offset at
            // once, which refreshes watermarks right away if geometry is known.
            _eventAggregator.ViewPortOffset.SubscribeWithReplayWithCancellation(ViewPortOffsetChanged, DisposeToken);
            // Every hook here must have a matching removal in RemoveSubscriptions.
            StateMachine.InitToIdle.Triggered += OnInitTriggered;
            StateMachine.InitToFreeSpinRecovery.Triggered += OnInitTriggered;
            StateMachine.InitToScatter.Triggered += OnInitTriggered;
            StateMachine.MakeRequest.ParamedEntered += OnMakeRequestParamEntered;
            StateMachine.BeginMakeRequest.ParamedEntering += OnSpin;
            StateMachine.EndOfFreeSpins.ParamedEntered += OnEndOfFreeSpinsEntered;
        }

        private void ViewPortOffsetChanged(float offset)
        {
            UpdateWatermarkPositions();
        }

        private void OnEndOfFreeSpinsEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            // Shown when free spins end, whatever HideDuringFreeSpins is set to.
            _eventBusService.PublishSimple("BRITEVEX.Collections", "BRITEVEX.ShowCollectionsPanel");
        }

        private void RemoveSubscriptions()
        {
            StateMachine.InitToIdle.Triggered -= OnInitTriggered;
            StateMachine.InitToFreeSpinRecovery.Triggered -= OnInitTriggered;
            StateMachine.InitToScatter.Triggered -= OnInitTriggered;
            StateMachine.MakeRequest.ParamedEntered -= OnMakeRequestParamEntered;
            StateMachine.BeginMakeRequest.ParamedEntering -= OnSpin;
            StateMachine.EndOfFreeSpins.ParamedEntered -= OnEndOfFreeSpinsEntered;
        }

        private void AddEventBusSubscriptions()
        {
            _subscriptions.Add(_eventBusService.SubscribeSimple(
                "BRITEVEX.Collections",
                "BRITEVEX.TryToUnlockCollectionsPanel",
                OnTryToUnlockPanel));

            _subscriptions.Add(_eventBusService.SubscribeSimple(
                "BRITEVEX.Collections",
                "BRITEVEX.CollectionsCriticalError",
                ReturnToLobby));

            _subscriptions.Add(_eventBusService.Subscribe<MiniGameEventData>(
                "BRITEVEX.MiniGameService",
                "OneClickMiniGameEnded",
                OnMiniGameEnded));
        }

        private void OnTryToUnlockPanel()
        {
            if (IsLockedDuringAutoSpins && GameEnvironment.SlotState.IsAutospins)
            {
                return;
            }

            // Uses the same segment threshold that decides the unlocked state, passing it to
            // ChangeTotalBetHigherOrEqualThen.
            var segment = _totalBetSegmentation.GetSegmentByFeatureName(SegmentationFeatureId);
            var totalBet = _compositeTotalBet.GetTotalBetByCompositeTotalBet(segment);
            _betCalculator.ChangeTotalBetHigherOrEqualThen(totalBet);
        }

        private void AddCollectionsPanel()
        {
            _holder = GameEnvironment.RootScene.BfSearch<ControlNode>(CollectionsHolderId);
            _collectionsPanel =
                SceneFactory.CreateAndInitialize<AbstractNode>(CollectionsPanelPath);

            // If either the holder or the scene is missing, the error is logged and
            // _isResourceAdded stays false.
            if (_holder != null && _collectionsPanel != null)
            {
                _holder.AddChild(_collectionsPanel);
                _isResourceAdded = true;
            }
            else
            {
                Log.Error(
                    $"CollectionsComponent. Collections resources doesn't found in machine resource, machineId = {GameId}");
            }
        }

        private void OnMakeRequestParamEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            // Takes the first trigger of type EXTERNAL_COLLECTION with the Collection win type;
            // its first value is parsed as JSON into a CollectionsSetDto.
            var triger =
                current.FeaturesTrigger.ByTriggerType("EXTERNAL_COLLECTION")
                    .ByWinType(FeaturesType.Collection)
                    .FirstOrDefault();

            var setDto = new CollectionsSetDto();
            // An update is published on every such spin: an empty CollectionsSetDto when no
            // trigger value exists, or whatever the deserializer returned otherwise.
            if (triger != null && triger.Values[0] != null)
            {
                setDto = JsonConvert.DeserializeObject<CollectionsSetDto>(triger.Values[0].ToString());
                if (setDto != null)
                {
                    AddPositionsInfo(setDto);
                    // The free spin flag covers both the spin just played and the next one, so the
                    // bottom panel is not disabled while free spins are running.
                    CheckForReward(setDto, current.Spin.WasFreeSpin || current.Spin.NextSpinWillBeFreeSpin);
                }
            }

            _eventBusService.Publish("BRITEVEX.Collections", "BRITEVEX.UpdateCollections", setDto);
        }

        private void TryUpdateWatermarkPositions()
        {
            if (!_isInitWatermarkPositionsUpdated)
            {
                UpdateWatermarkPositions();
                _isInitWatermarkPositionsUpdated = true;
            }
        }

        private void CheckForReward(CollectionsSetDto setDto, bool isFreeSpinActive)
        {
            // Only the first reward is looked at. Its info is parsed into a shape with a skuId
            // defaulting to -1. skuId 74 leads to the mini game path; any other value is logged as
            // unknown and nothing else happens.
            if (setDto.rewards != null)
            {
                var reward = setDto.rewards.FirstOrDefault();
                if (reward != null)
                {
                    var info = JsonConvert.DeserializeAnonymousType(
                        reward.info.ToString(),
                        new
                        {
                            skuId = -1
                        });
                    if (info.skuId == 74)
                    {
                        if (!isFreeSpinActive)
                        {
                            _machinesEventAggregator.DisableBottomPanel.Raise();
                        }

                        PrepareMiniGame();
                        return;
                    }

                    Log.Error(
                        $"CollectionsComponent. Unknown reward SkuId = {info.skuId}");
                }
            }
        }

        private void PrepareMiniGame()
        {
            var miniGameEventData = new MiniGameEventData(string.Empty, GameId, MiniGameTypeReward);
            _eventBusService.Publish("BRITEVEX.Collections", "BRITEVEX.CollectionsMiniGameRewardAvailable",
                miniGameEventData);
        }

        private void OnSpin(SpinResponseEx current, SpinResponseEx previous)
        {
            // Runs while entering BeginMakeRequest; the first spin whose next spin is regular
            // triggers the one-time watermark update, and a skip of the collections update is
            // published on every spin.
            if (current.Spin.NextSpinWillBeRegular)
            {
                TryUpdateWatermarkPositions();
            }
            _eventBusService.PublishSimple("BRITEVEX.Collections", "BRITEVEX.SkipUpdateCollections");
        }

        private void AddPositionsInfo(CollectionsSetDto setDto)
        {
            // Collections without icons keep whatever positions were deserialized.
            foreach (var collection in setDto.collections)
            {
                if (collection.icons != null)
                {
                    collection.positions = GetPositions(collection.icons);
                }
            }
        }

        private int[] GetPositions(int[] iconIds)
        {
            // Positions are resolved against the current response's view reels.
            var result = new GetIconPositionsOnViewReelsCommand(iconIds, CurrentResponse.ViewReels)
                .GetCommandResult<int[]>();
            return result;
        }

        private void ReturnToLobby()
        {
            // A critical error from the collections feature sends the player back to the lobby.
            new BackToLobbyCommand(GameEnvironment.SlotEventDispatcher, ArenaDestination.AllWorlds).Execute();
        }

        private void OnMiniGameEnded(MiniGameEventData miniGameEventData)
        {
            // Pairs with the disable in CheckForReward: only the reward mini game type re-enables
            // the bottom panel, then a reset of collections is requested.
            if (miniGameEventData.Type == MiniGameTypeReward)
            {
                _machinesEventAggregator.EnableBottomPanel.Raise();
                _eventBusService.PublishSimple("BRITEVEX.Collections", "BRITEVEX.TryToResetCollections");
            }
        }
    }
}
