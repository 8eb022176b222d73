/*
 * Keeps the shop button locked until the player reaches a configured number of spins, then shows
 * balance-tier tooltips next to it. OnLoad subscribes to progress messages and loads two
 * configuration assets: the balance tiers, which it sorts from highest threshold down, and the
 * unlock threshold. OnInitialize finds the scene nodes and hooks balance, idle, free-spin and
 * touch events. OnStart reads the stored spin count and locks the button if the threshold is not
 * met; while locked, a click shows how many spins remain. Progress messages update the count and
 * unlock the button. After unlock, each balance change picks the highest tier the balance reaches.
 * All visual changes go through two animation-player channels: one named by the shop button id,
 * and "tooltip". Lock and unlock are announced on the event bus, where the top panel component
 * reacts to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Messaging;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Engine.Foundation.Graphics;
using Monosyne.Ext;
using Monosyne.Graphics.Effects;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationPlayer;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Chips.Api.Model;
using BRITEVEX.Chips.Api.Service;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Tooltips;
using BRITEVEX.Machines.Slots.Components.Tooltips.Contracts;
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Game526.Slot;
using BRITEVEX.Machines.Slots.GameSystem.StateMachine.Default0.Based;
using BRITEVEX.Machines.Slots.StateMachine;
using BRITEVEX.Machines.StateMachine.Machines.SlotLogic;
using BRITEVEX.Machines.StateMachine.Slot;
using BRITEVEX.Messaging;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Refactored.States.Dynamic;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;


using Action = System.Action;
using WaitAction = ReelsEngine.BaseGame.WaitAction;


namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.Tooltips
{
    public class LucyCruiseTooltipComponent : SlotComponentBase
    {
        /// <summary>
        /// Key of the spin counter, used both in the chips-service raw data and in the averageBet
        /// entries of progress messages.
        /// </summary>
        public string PerformedSpinsServiceKey;
        /// <summary>
        /// Message type that the progress subscription in OnLoad listens on.
        /// </summary>
        public string MessageType;
        public ISlotsComponents526Configuration SlotConfiguration;

        private readonly IRenvatraMessagingService _messagingService;
        private readonly IChipsService _chipsService;
        private readonly IEventBusService _eventBusService;
        private readonly IDynamicAssetsService _assetsService;
        private readonly ISecondCurrencyBalanceService _balanceService;
        private readonly IChannelControllable _animationPlayer;
        
        private LucyCruiseTooltipsConfiguration _tooltipsConfiguration;
        private LucyCruiseNewPlayerTooltipConfiguration _newPlayerTooltipConfiguration;
        private INodeTouchSolver _touchSolver;
        private const string StaticDisabledState = "staticDisabled";
        private const string LevelTooltipsNodeId = "levelTooltips";
        private const string NewPLayerTooltipNodeId = "newPlayerTooltip";
        private const string SpinTimesTextNodeId = "spinTimes";
        private const string SpinTimeTextNodeId = "spinTime";
        private const string NewPlayerTxtNodeId = "newPlayertxt";
        /// <summary>
        /// Pause between the "show" and "hide" steps of the new-player tooltip sequence.
        /// </summary>
        private const int NewPLayerTooltipDelayInMs = 3000;
        /// <summary>
        /// Guards ShowNewPlayerTooltip so it is attached to the buy button at most once and
        /// detached only when it is attached.
        /// </summary>
        private bool _isBuyButtonClickHandlerAdded = false;
        /// <summary>
        /// Once true, progress messages are ignored, and balance changes or the end of free spins
        /// start tier tooltips.
        /// </summary>
        private bool _storeButtonUnlocked = false;
        private readonly List<IDisposable> _subscriptions;
        private ControlNode _levelTooltips;
        private ControlNode _newPlayerTooltip;
        private ControlNode _newPlayerTxt;
        private ButtonNode _buyButtonNode;
        private MultilineBitmapTextNode _spinTimesTxt;
        private MultilineBitmapTextNode _spinTimeTxt;
        /// <summary>
        /// Wrapper that draws the new-player tooltip with alpha blending inside the popups scene.
        /// </summary>
        private readonly RenderStatesNode _renderStates;
        private double _performedSpins;
        private string _lastStoreState;
        /// <summary>
        /// -1 means no balance for the configured currency has arrived yet, and ProceedTooltips
        /// does nothing until one does.
        /// </summary>
        private double _lastCurrencyBalance = -1;
        /// <summary>
        /// Id of the tier tooltip last started; -1 means none, so the next matching tier plays even
        /// if it is the same tier as before.
        /// </summary>
        private int _lastShownId = -1;
        private bool _inIdleState;

        public LucyCruiseTooltipComponent(Monosyne.Game game, IDynamicAssetsService assetsService, ISecondCurrencyBalanceService balanceService,
            AnimationPlayerComponent animationPlayer, IRenvatraMessagingService messagingService,
            IChipsService chipsService, IEventBusService eventBusService)
        {
            _assetsService = assetsService;
            _balanceService = balanceService;
            _animationPlayer = animationPlayer.AnimationPlayer;
            _messagingService = messagingService;
            _chipsService = chipsService;
            _eventBusService = eventBusService;
            _subscriptions = new List<IDisposable>();
            _renderStates = new RenderStatesNode(game);
        }

        protected override async void OnLoad()
        {
            // The subscription is kept so OnDispose can dispose it.
            _subscriptions.Add(await
                _messagingService.Messenger.Subscribe<LucyCruiseNewPlayerTooltipDto>(MessageType, OnReceivedProgressData));

            var tooltipsConfiguration = await _assetsService.GetAsset<LucyCruiseTooltipsConfiguration>(new[]{SlotConfiguration.AssetsId}, SlotConfiguration.TooltipsConfiguration);
            _tooltipsConfiguration = tooltipsConfiguration;
            
            var newPlayerTooltipConfiguration = await _assetsService.GetAsset<LucyCruiseNewPlayerTooltipConfiguration>(new[]{SlotConfiguration.NewPlayerTooltipAssetsId}, SlotConfiguration.NewPlayerTooltipConfiguration);
            _newPlayerTooltipConfiguration = newPlayerTooltipConfiguration;
            
            if (_tooltipsConfiguration?.items != null)
            {
                // A descending sort lets ProceedTooltips take the first item the balance reaches,
                // which is the highest tier. Example: thresholds 100, 1000 and 500 become 1000,
                // 500, 100, and a balance of 600 selects the 500 tier.
                _tooltipsConfiguration.items = _tooltipsConfiguration.items.OrderByDescending(item => item.balance).ToArray();
                ProceedTooltips();
            }
        }
        
        private Task OnReceivedProgressData(global::Messaging.Message<LucyCruiseNewPlayerTooltipDto> response)
        {
            if (_storeButtonUnlocked)
            {
                return Task.CompletedTask;
            }

            var payload = response.Payload;
            if (payload == null)
            {
                return Task.CompletedTask;
            }

            // If several entries carry the key, the last one wins; entries with other ids are
            // ignored.
            for (var i = 0; i < payload.averageBet.Length; i++)
            {
                if (payload.averageBet[i].id == PerformedSpinsServiceKey)
                {
                    _performedSpins = payload.averageBet[i].amount;
                }
            }

            // Example: unlock_store_amount 20 and an amount of 20 unlock the button, because the
            // check is >=.
            if (CanUnlockStoreButton())
            {
                UnlockStoreButton();
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// When the new-player configuration is null, the lifted comparison against null is false,
        /// so the button counts as locked.
        /// </summary>
        private bool CanUnlockStoreButton()
        {
            return _performedSpins >= _newPlayerTooltipConfiguration?.unlock_store_amount;
        }

        private void UnlockStoreButton()
        {
            // Without the tooltip node, _storeButtonUnlocked stays false, so later progress
            // messages try again.
            if (_newPlayerTooltip == null)
            {
                return;
            }

            _storeButtonUnlocked = true;
            // The top panel listens for this event and reattaches its shop click handler.
            _eventBusService.PublishSimple(SlotConfiguration.LucyCruiseStoreButtonTopic, SlotConfiguration.UnlockStoreButtonEvent);

            // Removing the new-player handler means a click now opens the shop instead of showing
            // the remaining-spins tooltip.
            if (_isBuyButtonClickHandlerAdded)
            {
                _buyButtonNode.Clicked -= ShowNewPlayerTooltip;
                _isBuyButtonClickHandlerAdded = false;
            }

            // Puts the new-player tooltip back to default0 and then sets the button to "up",
            // played in order on the shop button's channel.
            var seriesAction = new SeriesAction
            (
                new ChangeStateAction("default0", () => _newPlayerTooltip.StateMachine),
                new ChangeStateAction("up", () => _buyButtonNode.StateMachine)
            );

            _lastStoreState = "up";
            _animationPlayer.AddInChannel(SlotConfiguration.ShopButtonId, seriesAction);
            _animationPlayer.PlayChannel(SlotConfiguration.ShopButtonId);
        }

        protected override void OnInitialize()
        {
           // Each early return below also skips every event hookup. If the new-player tooltip or
           // its text node is missing, no balance, idle, free-spin or touch handler is attached.
           _levelTooltips = GameEnvironment.RootScene.BfSearch<ControlNode>(LevelTooltipsNodeId);
           _newPlayerTooltip = GameEnvironment.RootScene.BfSearch<ControlNode>(NewPLayerTooltipNodeId);
            if (_newPlayerTooltip == null)
            {
                    return;
            }
            _newPlayerTxt = _newPlayerTooltip.BfSearch<ControlNode>(NewPlayerTxtNodeId);
            if (_newPlayerTxt == null)
            {
                return;
            }
            _spinTimesTxt = _newPlayerTooltip.BfSearch<MultilineBitmapTextNode>(SpinTimesTextNodeId);
            _spinTimeTxt = _newPlayerTxt.BfSearch<MultilineBitmapTextNode>(SpinTimeTextNodeId);
            _buyButtonNode = GameEnvironment.RootScene.BfSearch<ButtonNode>(SlotConfiguration.ShopButtonId);
            
            // Must run before the levelTooltips check, so the wrapper is set up even when level
            // tooltips are absent.
            SetAlphaForNewPlayerTooltip();
            
            if (_levelTooltips == null)
                return;

            _balanceService.OnBalanceChanged += OnUpdatedSecondCurrencyBalance;
            GameEnvironment.GameStateMachine.MakeRequest.Entering += HideTooltips;
            GameEnvironment.SlotState.StopGeneralFreeSpins += FreeSpinsEnded;

            StateMachine.Idle.Entering += IdleOnEntered;
            StateMachine.Idle.Exited += IdleOnExited;
            // A quick stop runs IdleOnEntered as its animation, so the shop button is re-enabled
            // just as it is on entering Idle.
            StateMachine.ImmediatelyStopToStop.SetLazyAnimation(() => new FuncIntervalAction(IdleOnEntered));
            // A click anywhere on the canvas root hides both tooltips.
            _touchSolver = new NodeTouchSolver(Canvas.Root as ContainerNode);
            _touchSolver.AnywhereClicked += HideTooltips;
        }

        protected override async void OnStart()
        {
            _balanceService.RefreshBalance(BalanceUpdateType.Update);
            // The spin count must be loaded before the unlock check below; otherwise it would be
            // compared as 0.
            await GetProgress();
            // Setting the flag directly means no unlock event or "up" animation runs here. An
            // already-unlocked player keeps whatever handler the top panel attached in its own
            // OnStart.
            _storeButtonUnlocked = CanUnlockStoreButton();
            if (!_storeButtonUnlocked)
            {
                LockStoreButtonAndShowTooltip();
            }
            base.OnStart();
        }

        protected override void OnStop()
        {
            if (_buyButtonNode == null)
                return;
            
            // The flag is reset so a later LockStoreButtonAndShowTooltip attaches the handler
            // again.
            _buyButtonNode.Clicked -= ShowNewPlayerTooltip;
            _isBuyButtonClickHandlerAdded = false;
        }

        /// <summary>
        /// Puts the tooltip under _renderStates with no effect and alpha blending, then adds the
        /// wrapper to the popups scene so the tooltip is drawn there.
        /// </summary>
        private void SetAlphaForNewPlayerTooltip()
        {
            _renderStates.AddChild(_newPlayerTooltip);
            _renderStates.RenderStates.Effect = null;
            _renderStates.RenderStates.BlendState = _newPlayerTooltip.RenderSupport.BlendStatesManager.AlphaBlend;
            
            Scenes.PopupsScene.AddChild(_renderStates);
        }

        /// <summary>
        /// Sets the button to staticDisabled and publishes the lock event so the top panel detaches
        /// its shop handler. It then attaches ShowNewPlayerTooltip so clicks show the remaining
        /// spins instead.
        /// </summary>
        private void LockStoreButtonAndShowTooltip()
        {
            if (_buyButtonNode == null || _spinTimesTxt == null || _spinTimeTxt == null)
            {
                return;
            }

            var seriesAction =
                new SeriesAction(new ChangeStateAction(StaticDisabledState, () => _buyButtonNode.StateMachine));

            _animationPlayer.AddInChannel(SlotConfiguration.ShopButtonId, seriesAction);
            _animationPlayer.PlayChannel(SlotConfiguration.ShopButtonId);
            _eventBusService.PublishSimple(SlotConfiguration.LucyCruiseStoreButtonTopic, SlotConfiguration.LockStoreButtonEvent);

            if (!_isBuyButtonClickHandlerAdded)
            {
                _buyButtonNode.Clicked += ShowNewPlayerTooltip;
                _isBuyButtonClickHandlerAdded = true;
            }
        }

        private void ShowNewPlayerTooltip()
        {
            if (_spinTimesTxt == null || _spinTimeTxt == null || _newPlayerTooltipConfiguration == null || _newPlayerTooltip == null)
            {
                return;
            }
            
            // Example: threshold 20 and 17 spins give 3, which goes through the "times" node; 19
            // spins give 1, which uses the "time" node. Zero or negative values also take the
            // singular branch.
            var spinsValue = _newPlayerTooltipConfiguration.unlock_store_amount - _performedSpins;
            if (spinsValue <= 1)
            {
                ChangeSpinsState(_spinTimeTxt, "time", spinsValue);
            }
            else
            {
                ChangeSpinsState(_spinTimesTxt, "times", spinsValue);
            }
            
            // ChangeSpinsState has already queued the text-state change on the same channel, so it
            // runs before this sequence: show, pause, wait for "hide", then return to default0.
            var seriesAction =
                new SeriesAction(new ChangeStateAction("show", () => _newPlayerTooltip.StateMachine),
                                        new DelayAction(NewPLayerTooltipDelayInMs),
                                        new WaitStateAction("hide", () => _newPlayerTooltip.StateMachine),
                                        new ChangeStateAction("default0", () => _newPlayerTooltip.StateMachine));
            

            _animationPlayer.AddInChannel("tooltip", seriesAction);
            _animationPlayer.PlayChannel("tooltip");
        }

        /// <summary>
        /// Writes the number and queues the text node's state change on the "tooltip" channel
        /// without playing it; the caller plays the channel.
        /// </summary>
        private void ChangeSpinsState(MultilineBitmapTextNode spinsTextNode, string state, double spinsValue)
        {
            spinsTextNode.TextRenderer.Text = spinsValue.ToString();

            _animationPlayer.AddInChannel("tooltip",
                new ChangeStateAction(state, () => _newPlayerTxt.StateMachine));
        }

        private async Task GetProgress()
        {
            // A missing response, missing data or missing key all leave the count at 0.
            var data = await _chipsService.GetRawDataByNativeName(new[] { PerformedSpinsServiceKey }, GameId);

            var performedSpins = 0;
            if (data?.Data != null)
            {
                performedSpins = data.Data.ContainsKey(PerformedSpinsServiceKey) ? Convert.ToInt32(data.Data[PerformedSpinsServiceKey]) : 0;
            }

            _performedSpins = performedSpins;
        }

        /// <summary>
        /// _touchSolver stays null when OnInitialize returned early, so the touch cleanup is
        /// skipped in that case.
        /// </summary>
        protected override void OnDispose()
        {
            GameEnvironment.GameStateMachine.MakeRequest.Entering -= HideTooltips;
            GameEnvironment.SlotState.StopGeneralFreeSpins -= FreeSpinsEnded;
            _balanceService.OnBalanceChanged -= OnUpdatedSecondCurrencyBalance;
            
            StateMachine.Idle.Entering -= IdleOnEntered;
            StateMachine.Idle.Exited -= IdleOnExited;
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            if (_touchSolver == null)
            {
	            return;
            }
            _touchSolver.AnywhereClicked -= HideTooltips;
            _touchSolver.Dispose();
        }

        private void FreeSpinsEnded(SpinResponseEx obj)
        {
            // Force update on freeSpin end because there can be case when tooltip not shown for player's balance 
            _lastShownId = -1;
            if (_storeButtonUnlocked)
            {
                ProceedTooltips();
            }
        }

        /// <summary>
        /// Stops any running tooltip sequence and queues both tooltip nodes back to their default
        /// states.
        /// </summary>
        private void HideTooltips()
        {
            _animationPlayer.StopChannel("tooltip");
            
            _animationPlayer.AddInChannel("tooltip", new ChangeStateAction("default", () => _levelTooltips.StateMachine));
            _animationPlayer.AddInChannel("tooltip", new ChangeStateAction("default0", () => _newPlayerTooltip.StateMachine));
            _animationPlayer.PlayChannel("tooltip");
        }

        private void OnUpdatedSecondCurrencyBalance(double balance, CurrencyId currencyId,
            BalanceUpdateType updateType)
        {
            // Balances of other currencies are ignored. Only after unlock does a balance change
            // start tier tooltips; before that the value is only stored.
            if (currencyId != SlotConfiguration.CurrencyId)
            {
                return;
            }

            _lastCurrencyBalance = balance;
            if (_storeButtonUnlocked)
            {
                ProceedTooltips();
            }
        }

        private void ProceedTooltips()
        {
            if (_tooltipsConfiguration == null || _lastCurrencyBalance < 0)
            {
                return;
            }

            // Items are already sorted from highest threshold down, so the first match is the
            // highest tier reached.
            foreach (var tooltip in _tooltipsConfiguration.items)
            {
                if (_lastCurrencyBalance >= tooltip.balance)
                {
                    ShowTooltip(tooltip);
                    return;
                }
            }

            // When no tier is reached, the id is cleared so reaching a tier again plays its
            // tooltip.
            ResetTooltip();
        }

        private void ResetTooltip()
        {
            _lastShownId = -1;
        }

        private void ShowTooltip(LucyCruiseTooltipItemConfiguration tooltip)
        {
            // Repeated balance updates within the same tier do not replay the tooltip.
            if (_lastShownId == tooltip.id)
            {
                return;
            }

            _lastShownId = tooltip.id;
            // syncPoint holds the tooltip channel until the shop button reaches "anim{id}". The
            // FuncIntervalAction in actionStore then sets Skip to release it.
            var syncPoint = new WaitAction();

            var actionStore = new SeriesAction(new WaitStateAction("anim" + tooltip.id, () => _buyButtonNode.StateMachine),
                new FuncIntervalAction(() => syncPoint.Skip = true));
            
            // For id 2, the level tooltips go default, wait for show2, static2, pause for time,
            // wait for the button's anim2 state, then hide2.
            var actionTooltip = new SeriesAction(syncPoint,
                new ChangeStateAction("default", () => _levelTooltips.StateMachine),
                new WaitStateAction("show" + tooltip.id, () => _levelTooltips.StateMachine),
                new ChangeStateAction("static" + tooltip.id, () => _levelTooltips.StateMachine),
                new DelayAction(tooltip.time),
                new  WaitStateAction("anim" + tooltip.id, () => _buyButtonNode.StateMachine),
                new ChangeStateAction("hide" + tooltip.id , () => _levelTooltips.StateMachine));

            _lastStoreState = "anim" + tooltip.id;
            _animationPlayer.AddInChannel(SlotConfiguration.ShopButtonId, actionStore);
            _animationPlayer.PlayChannel(SlotConfiguration.ShopButtonId);

            _animationPlayer.AddInChannel("tooltip", actionTooltip);
            _animationPlayer.PlayChannel("tooltip");
        }

        private void IdleOnEntered()
        {
            _inIdleState = true;
            TryChangeShopState(_inIdleState);
        }

        private void IdleOnExited()
        {
            _inIdleState = false;
            TryChangeShopState(_inIdleState);
        }

        /// <summary>
        /// Acts only once the spin threshold is met. The button blocks events while not idle, so
        /// the shop cannot be opened mid-spin. The change is queued on the shop channel so it
        /// applies after earlier button animations, and the wait ends with DisposeToken.
        /// </summary>
        private async void TryChangeShopState(bool inIdleState)
        {
            if (!CanUnlockStoreButton())
            {
                return;
            }
            
            var action = new FuncIntervalAction(() =>
            {
                _buyButtonNode.BlockEvents = !inIdleState;
            });
            
            _animationPlayer.AddInChannel(SlotConfiguration.ShopButtonId, action);
            _animationPlayer.PlayChannel(SlotConfiguration.ShopButtonId);
            await _animationPlayer.WaitForChannelFinished(SlotConfiguration.ShopButtonId, DisposeToken);
        }
    }
}
