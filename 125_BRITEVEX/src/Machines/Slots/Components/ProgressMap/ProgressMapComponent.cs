/*
 * Coordinates a slot's progress map with its bottom panel and its "i_button" info button. When
 * _openMapOnInit is set, initialization disables the bottom panel and cheat area, and the slot
 * init event publishes an OpenProgressMap request; an ActiveProgressMap message re-enables the
 * panel. The info button's state combines a nesting counter of bottom-panel disable and enable
 * events with a forced flag held during autospins. If the map or mini-game services report failure
 * for this game's id, the component bubbles OpenArenaEvent; a map failure first shows an error
 * popup. Subscriptions made in OnInitialize are released in OnDispose, and the click handler is
 * attached only between OnStart and OnStop.
 */
using System;
using System.Threading.Tasks;
using Core.Controllers.Infra.Events;
using Core.Utils;
using EventBus;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.EventBusExtensions;
using BRITEVEX.EventBusExtensions.Events;
using BRITEVEX.EventBusExtensions.Events.Minigame;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using SM.Utility.Debugging.Logger;

namespace BRITEVEX.Machines.Slots.Components.ProgressMap
{
    public class ProgressMapComponent : SlotComponentBase
    {
        protected readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly MachinesEventAggregator _machinesEventAggregator;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IEventBusPublisher _publisher;
        private readonly IReelStateProvider _reelStateProvider;
        private readonly UIFactory _uiFactory;
        /// <summary>
        /// Each DisableBottomPanel raise increments this counter and each enable decrements it. The
        /// info button comes back only when the counter returns to zero.
        /// </summary>
        private int _disableBottomPanelCounter;
        /// <summary>
        /// Set while autospins run; it blocks EnableInfoButton whatever the counter says.
        /// </summary>
        private bool _forcedDisable;
        private ButtonNode _iButton;
        /// <summary>
        /// Read both in OnInitialize and in HandleEvent, so WithOpenMapOnInit has its full effect
        /// only if called before initialization.
        /// </summary>
        private bool _openMapOnInit = true;
        private IDisposable _subscribe;

        public ProgressMapComponent(IEventBusPublisher publisher, MachinesEventAggregator machinesEventAggregator,
            IEventBusSubscriber eventBusSubscriber,
            IReelStateProvider reelStateProvider, IOverlayFactory overlayFactory, UIFactory uiFactory)
        {
            _publisher = publisher;
            _machinesEventAggregator = machinesEventAggregator;
            _eventBusSubscriber = eventBusSubscriber;
            _reelStateProvider = reelStateProvider;
            _overlayFactory = overlayFactory;
            _uiFactory = uiFactory;
        }

        public void WithOpenMapOnInit(bool openMap)
        {
            _openMapOnInit = openMap;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _iButton = GameEnvironment.RootScene.BfSearch<ButtonNode>("i_button");

            // These subscriptions come before the DisableBottomPanel call below, so the
            // component's own raise is counted like any other disable.
            _machinesEventAggregator.DisableBottomPanel.Subscribe(BottomPanelDisabled);
            _machinesEventAggregator.EnableBottomPanel.Subscribe(BottomPanelEnabled);

            // Leaving idle disables the button without setting the forced flag; the disable lasts
            // until a bottom-panel enable brings the counter to zero, ForcedEnableInfoButton runs,
            // or the button is otherwise re-enabled.
            _reelStateProvider.StopIdle += DisableInfoButton;
            _reelStateProvider.StartAutospins += ForcedDisableInfoButton;
            _reelStateProvider.StopAutospins += ForcedEnableInfoButton;

            if (_openMapOnInit) DisableBottomPanel();

            // The ActiveProgressMap handler ignores the skin id it receives, so that message
            // re-enables the panel whatever game it names.
            _subscribe = new CompositeDisposable(
                _eventBusSubscriber.Subscribe<int>("BRITEVEX.ProgressMap", "ActiveProgressMap", skinId => EnableBottomPanel()),
                _eventBusSubscriber.Subscribe<MiniGameEventData>("BRITEVEX.MiniGameService",
                    "OneClickMiniGameServiceUnavailable", OnMiniGameFailed),
                _eventBusSubscriber.Subscribe<MiniGameEventData>("BRITEVEX.MiniGameService",
                    "OneClickMiniGameResourcesUnavailable", OnMiniGameResourcesUnavailable),
                _eventBusSubscriber.Subscribe<int>("BRITEVEX.ProgressMap", "MapServiceUnavailable", MapServiceUnavailable)
            );
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Clicks are handled only while the component is started.
            _iButton.Clicked += ShowInfo;
        }

        protected override void OnStop()
        {
            _iButton.Clicked -= ShowInfo;
            base.OnStop();
        }

        protected override void OnDispose()
        {
            _machinesEventAggregator.DisableBottomPanel.Unsubscribe(BottomPanelDisabled);
            _machinesEventAggregator.EnableBottomPanel.Unsubscribe(BottomPanelEnabled);

            _reelStateProvider.StopIdle -= DisableInfoButton;
            _reelStateProvider.StartAutospins -= ForcedDisableInfoButton;
            _reelStateProvider.StopAutospins -= ForcedEnableInfoButton;

            // The cache-clean request carries this game's id and is published before the bus
            // subscriptions are dropped.
            _publisher.Publish("BRITEVEX.ProgressMap", "CleanProgressMapCache", GameId);
            _subscribe.Dispose();
        }

        protected override bool HandleEvent(IEvent e)
        {
            var stateEvent = e as SlotStateInitEvent;

            // Every SlotStateInitEvent triggers the open request while the flag is set; the event
            // is still passed on to the base handler.
            if (_openMapOnInit && stateEvent != null)
                _publisher.Publish("BRITEVEX.ProgressMap", "OpenProgressMap",
                    new OpenProgressMapParams(GameId, false));

            return base.HandleEvent(e);
        }

        private void BottomPanelDisabled()
        {
            // The button is disabled only on the first nested disable. For example, two disables
            // take the counter to 2, one enable leaves it at 1 with the button still off, and the
            // second enable reaches 0 and turns the button on unless it is forced off.
            if (_disableBottomPanelCounter == 0) DisableInfoButton();
            _disableBottomPanelCounter++;
        }

        private void BottomPanelEnabled()
        {
            _disableBottomPanelCounter--;
            // Clamping means extra enables cannot push the count below zero, so they never demand
            // extra disables later.
            if (_disableBottomPanelCounter < 0) _disableBottomPanelCounter = 0;
            if (_disableBottomPanelCounter == 0) EnableInfoButton();
        }


        private void ShowInfo()
        {
            // The button stays disabled after opening the info view until an enable path turns it
            // back on.
            DisableInfoButton();
            _publisher.Publish("BRITEVEX.ProgressMap", "OpenProgressMapInfo", GameId);
        }

        private void DisableBottomPanel()
        {
            _machinesEventAggregator.DisableBottomPanel.Raise();
            _machinesEventAggregator.DisableCheatArea.Raise();
        }

        private void EnableBottomPanel()
        {
            _machinesEventAggregator.EnableBottomPanel.Raise();
            _machinesEventAggregator.EnableChaetArea.Raise();
        }

        private async void OnMiniGameFailed(MiniGameEventData data)
        {
            // Failures reported for other games' skin ids are ignored.
            if (data.SkinId == GameId)
                GameEnvironment.SlotEventDispatcher.Bubble(OpenArenaEvent.Default);
        }

        private void ForcedEnableInfoButton()
        {
            _forcedDisable = false;
            // Ending autospins restores the button only if no bottom-panel disable is still
            // outstanding.
            if (_disableBottomPanelCounter == 0) EnableInfoButton();
        }

        private void ForcedDisableInfoButton()
        {
            _forcedDisable = true;
            DisableInfoButton();
        }

        private void EnableInfoButton()
        {
            // The forced flag overrides every enable request while it is set.
            if (!_forcedDisable)
            {
                _iButton.Disabled = false;
                _iButton.PostStateMachineEvent("up");
            }
        }

        private void DisableInfoButton()
        {
            // The Disabled flag and the posted "dis" state are set together, so the button's input
            // and its visuals stay in step.
            _iButton.Disabled = true;
            _iButton.PostStateMachineEvent("dis");
        }

        private async void MapServiceUnavailable(int skinId)
        {
            if (skinId == GameId)
            {
                // The arena event is bubbled only after the popup task completes.
                await ShowGenericErrorPopup();
                GameEnvironment.SlotEventDispatcher.Bubble(OpenArenaEvent.Default);
            }
        }

        private async Task ShowGenericErrorPopup()
        {
            // When the view context is no longer alive, no popup is shown and the task completes
            // at once, so the arena event follows immediately. The popup's context is a child tied
            // to StopToken.
            if (ViewContext.IsAlive)
                await this.CreateAndShowPopup<GenericPopupResult, AbstractNode>(_overlayFactory,
                    () => _uiFactory.CreateAndInitialize<GenericErrorPopup>(), ViewContext.CreateChild(StopToken));
        }

        private void OnMiniGameResourcesUnavailable(MiniGameEventData miniGameEventData)
        {
            if (miniGameEventData.SkinId == GameId)
                GameEnvironment.SlotEventDispatcher.Bubble(OpenArenaEvent.Default);
        }
    }
}
