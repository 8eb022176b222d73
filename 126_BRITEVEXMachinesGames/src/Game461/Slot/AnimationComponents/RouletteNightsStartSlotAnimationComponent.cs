/*
 * Extends the start-slot animation component with extra event wiring that is set up during
 * initialization. On top of the base setup, it attaches a handler to the state machine's
 * init-to-idle transition and subscribes to three event-bus topics. When the casino bonus view
 * finishes loading its resources, it publishes a request to restore the casino bonus.
 */
using System;
using System.Collections.Generic;
using EventBus;
using EventBus.Extensions;
using Monosyne.Fsm;
using BRITEVEX.Machines.Games.Game437.Slot.AnimationComponents;

namespace BRITEVEX.Machines.Games.Game461.Slot.AnimationComponents
{
    public class RouletteNightsStartSlotAnimationComponent : MacauNightsStartSlotAnimationComponent
    {
        private readonly IEventBusService _eventBusService;
        private readonly MachinesEventAggregator _machinesEventAggregator;
        /// <summary>
        /// Collects the handle returned by each event-bus subscription made in OnInitialize.
        /// </summary>
        private readonly List<IDisposable> _subscriptions;

        public RouletteNightsStartSlotAnimationComponent(IEventBusService eventBusService, MachinesEventAggregator machinesEventAggregator) : base(eventBusService, machinesEventAggregator)
        {
            _eventBusService = eventBusService;
            _machinesEventAggregator = machinesEventAggregator;
            _subscriptions = new List<IDisposable>();
        }

        protected override void OnInitialize()
        {
            // Base setup runs before this class attaches its own handlers.
            base.OnInitialize();
            StateMachine.InitToIdle.Triggered += BuildInitToIdleAnimation;
            this._subscriptions.Add(this._eventBusService.Subscribe<int>("BRITEVEX.CasinoBonusView", "InitBonusViewResourceComplete", this.RestoreCasinoBonusWithMiniGame, (Predicate<int>)null));
            // The same "CloseSicBo" event name on two different channels goes to two separate
            // handlers.
            this._subscriptions.Add(this._eventBusService.SubscribeSimple("BRITEVEX.Machines:SlotActivities", "CloseSicBo", new Action(this.OnCloseSicBo)));
            this._subscriptions.Add(this._eventBusService.Subscribe<object>("BRITEVEX.MiniGameService", "CloseSicBo", new Action<object>(this.OnMiniGameClosedWithoutSicBo), (Predicate<object>)null));
        }

        /// <summary>
        /// Ignores the resource id, so every completion of the bonus view resources republishes the
        /// restore request.
        /// </summary>
        private void RestoreCasinoBonusWithMiniGame(int resourceId)
        {
            _eventBusService.PublishSimple("StartSlotAnimationComponent", "TryToRestoreCasinoBonusEvent");
        }
    }
}
