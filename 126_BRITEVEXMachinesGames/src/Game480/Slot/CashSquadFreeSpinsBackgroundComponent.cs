/*
 * Switches the slot and reel background art between the regular, respin and per-engine free-spin
 * states. It reacts to the event-bus messages CashSquad.StartRespins and CashSquad.StartFreeSpins,
 * to the slot state's StartGeneralRespin event, and to the closing of the lose coin-grab popup. If
 * the game starts inside free spins, it restores the free-spin background during initialization.
 * Bus subscriptions are made in OnInitialize and released in OnDispose, while the slot-state
 * handler is tied to OnStart and OnStop. Once a SlotCompletingEvent is seen, neither background
 * setter changes anything.
 */
using System.Collections.Generic;
using System.Linq;
using EventBus;
using EventBus.Extensions;
using BRITEVEX.Machines.Slots.Geometry;
using BRITEVEX.Machines.Slots.IG.Common;
using System;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.UIComponents;
// using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.UIComponents.FS; (a namespace the program does not hold; nothing of it is used here)
using Core.Controllers.Infra.Events;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.SlotEventDispatcher.EventData;

namespace BRITEVEX.Machines.Games.Game480.Slot
{
    public class CashSquadFreeSpinsBackgroundComponent : CashSlotMultiEngineFreeSpinsBackgroundComponentV3
    {
        private readonly IEventBusService _eventBusService;
        /// <summary>
        /// Holds the event-bus subscription tokens so OnDispose can release them.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        /// <summary>
        /// Set on SlotCompletingEvent and never cleared here. After it is set, SetFreeSpinBg and
        /// SetReSpinsBg return without touching the backgrounds.
        /// </summary>
        private bool _isCompleted;

        public CashSquadFreeSpinsBackgroundComponent(IEventBusService eventBusService)
        {
            _eventBusService = eventBusService;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _subscriptions.Add(_eventBusService.SubscribeSimple("CashSquad", "CashSquad.StartRespins", OnStartRespins));
            _subscriptions.Add(_eventBusService.SubscribeSimple("CashSquad", "CashSquad.StartFreeSpins", OnStartFreeSpins));
            
            // The flag is read from the start-game response, but the mode id comes from
            // CurrentResponse.
            if (StartGameResponse.Spin.NextSpinWillBeFreeSpin)
            {
                SetFreeSpinBg(CurrentResponse.FreeSpinModeId);
            }
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Paired with the unsubscribe in OnStop, so a stopped component no longer switches to
            // the respin background.
            GameEnvironment.SlotState.StartGeneralRespin += OnRespinBegin;
        }

        protected override void OnStop()
        {
            GameEnvironment.SlotState.StartGeneralRespin -= OnRespinBegin;
            base.OnStop();
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (SimpleEventWithId.TryGetSimpleEventData(e, "CloseMachinePopupEventId", out StringEventData data)
                && data.Value == "ShowLoseCoinGrabPopupEvent")
            {
                // Closing the popup with value ShowLoseCoinGrabPopupEvent returns both backgrounds
                // to the regular state.
                SetRegularSpinBg();
            }

            if (SimpleEventWithId.IsSimpleEvent(e, "SlotCompletingEvent"))
            {
                // The event is still forwarded to the base below, like every other event.
                _isCompleted = true;
            }
            
            return base.HandleEvent(e);
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            // Cleared after disposing, so a second OnDispose finds nothing left to dispose.
            _subscriptions.Clear();
            base.OnDispose();
        }

        private void OnStartRespins()
        {
            SetReSpinsBg();
        }

        private void OnStartFreeSpins()
        {
            SetFreeSpinBg(CurrentResponse.FreeSpinModeId);
        }

        private void OnRespinBegin(SpinResponseEx spinResponseEx)
        {
            SetReSpinsBg();
        }

        public override void SetFreeSpinBg(int freeSpinModeId)
        {
            if (_isCompleted)
            {
                return;
            }

            // Maps the mode id to an engine and then to a state name. For example, an engine of 2
            // gives "freespins2". StateNames turns that name into the index N used for both
            // "game_bg_N" and "reels_bg_N".
            var engine = CashSquadConstants.EngineByFsModeId[freeSpinModeId];
            var state = $"freespins{engine}";
            var stateIndex = StateNames[state];
            SetActiveState(SlotBgObject, $"game_bg_{stateIndex}");
            SetActiveState(ReelBgObject, $"reels_bg_{stateIndex}");
        }

        protected override void SetReSpinsBg()
        {
            if (_isCompleted)
            {
                return;
            }

            // Same lookup scheme as free spins. A respin mode of 3, for instance, selects state
            // "respin3".
            var respinMode = GetRespinMode();
            var state = $"respin{respinMode}";
            var stateIndex = StateNames[state];
            SetActiveState(SlotBgObject, $"game_bg_{stateIndex}");
            SetActiveState(ReelBgObject, $"reels_bg_{stateIndex}");
        }

        /// <summary>
        /// Takes RespinMode from the first FEATURE_MODE feature state. With no such state,
        /// FirstOrDefault yields 0, giving state "respin0".
        /// </summary>
        private int GetRespinMode()
        {
            return CurrentResponse.FeatureStates
                .Where(fs =>  fs.FeatureType == "FEATURE_MODE")
                .Select(fs => fs.GetFeatureStateValue("RespinMode", Convert.ToInt32))
                .FirstOrDefault();
        }

        /// <summary>
        /// The parameterless overload uses the free-spin mode of the current response.
        /// </summary>
        public override void SetFreeSpinBg()
        {
            SetFreeSpinBg(CurrentResponse.FreeSpinModeId);
        }
    }
}
