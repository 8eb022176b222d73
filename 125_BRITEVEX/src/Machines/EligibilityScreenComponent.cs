/*
 * Slot component that disables the bottom panel and the cheat area on entering idle when the game
 * has a community jackpot, and enables them again when the EligibilityPopupClosed bus event
 * arrives. On the state machine's InitToIdle trigger it asks the BRITEVEX.Jackpots module
 * synchronously for this game's jackpot game. For a community jackpot it raises the disable events
 * on the shared MachinesEventAggregator. The close event raises the enable events, and a flag
 * keeps repeated closes from raising them again.
 */
using System;
using System.Collections.Generic;
using EventBus;
using EventBus.Extensions;
using EventBus.Tools.Exceptions;
using Monosyne.Events;
using Monosyne.Ext;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Commands.ArgsContainers;
using BRITEVEX.Jackpot.API;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Controllers.ScreenAdapter.Strategies;
using BRITEVEX.Machines.Slots.Components;
using SF.Common.Core;

namespace BRITEVEX.Machines
{
    public class EligibilityScreenComponent : SlotComponentBase
    {
        private readonly MachinesEventAggregator _machinesEventAggregator;
        private readonly GenericCommandProxy _commandProxy;

        private readonly IEventBusService _eventBusService;

        private readonly List<IDisposable> _subscriptions;

        /// <summary>
        /// Starts false, so the first EligibilityPopupClosed raises the enable events even if the
        /// panel was never disabled. DisableBottomPanel resets it, so the next close raises them
        /// again.
        /// </summary>
        private bool _isBottomPanelActive;

        public EligibilityScreenComponent(IEventBusService eventBusService, GenericCommandProxy commandProxy,
            MachinesEventAggregator machinesEventAggregator)
        {
            _commandProxy = commandProxy;
            _eventBusService = eventBusService;
            _subscriptions = new List<IDisposable>();
            _machinesEventAggregator = machinesEventAggregator;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            StateMachine.InitToIdle.Triggered += BuildInitToIdleAnimation;

            _subscriptions.Add(_eventBusService.SubscribeSimple(
                "BRITEVEX.Jackpots",
                "EligibilityPopupClosed",
                EnableBottomPanel));
        }

        private void BuildInitToIdleAnimation(Event _)
        {
            // ExecuteSync blocks this handler until the jackpot module replies. A null result, or
            // any jackpot kind other than Community, leaves the panel as it is.
            JackpotGame game = _commandProxy.ExecuteSync<JackpotGame>("BRITEVEX.Jackpots", "GetJackpotGame", GameId);

            if (game != null && game.Jackpot.JackpotKind == JackpotKind.Community)
            {
                DisableBottomPanel();
            }
        }

        private void DisableBottomPanel()
        {
            _machinesEventAggregator.DisableBottomPanel.Raise();
            _machinesEventAggregator.DisableCheatArea.Raise();
            _isBottomPanelActive = false;
        }

        private void EnableBottomPanel()
        {
            if (!_isBottomPanelActive)
            {
                _machinesEventAggregator.EnableBottomPanel.Raise();
                _machinesEventAggregator.EnableChaetArea.Raise();
                _isBottomPanelActive = true;
            }
        }

        /// <summary>
        /// Only the bus subscriptions are released here. Clearing the list afterwards keeps a
        /// second dispose from disposing them again.
        /// </summary>
        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();

            base.OnDispose();
        }
    }
}
