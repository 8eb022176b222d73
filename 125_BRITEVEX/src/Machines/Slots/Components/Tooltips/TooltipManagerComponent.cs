/*
 * Owns a set of tooltips and shows or hides them by event id. TriggersConfiguration maps each id
 * to tooltip ids, and InitData fills it from config. Tooltips must be registered with AddTooltips
 * before OnInitialize. That method builds a touch solver from the tooltips that close when
 * touched, then creates and initializes the TooltipManager with the animation player and canvas.
 * It also subscribes to "ShowTooltipEvent" on the event bus. Event ids arrive either as
 * TooltipTriggerEvent through HandleEvent or as the "eventId" entry of a bus message, and both
 * routes end in ProcessEvent. OnDispose releases the bus subscription before disposing the
 * manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ArtEngine.Base.ArtEngine.Exec;
using Core.Controllers.Infra.Events;
using EventBus;
using EventBus.Serializable;
using Monosyne.Ext;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.Machines.SlotEngine.EngineInstances;
using BRITEVEX.Machines.Slots.Components.Tooltips.Contracts;
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations;
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations.Canvases.Contracts;
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations.Canvases.Contracts.Types;
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations.Events;
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations.Extensions;
using BRITEVEX.Machines.Slots.Components.Tooltips.Types;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;

namespace BRITEVEX.Machines.Slots.Components.Tooltips
{
    public class TooltipManagerComponent : SlotComponentBase, IFeatureCore
    {
        private readonly AnimationPlayerComponent _animationPlayerComponent;
        private ITooltipManager _tooltipManager;
        private IEventBusService _eventBusService;
        private readonly List<ITooltip> _tooltips;
        private readonly List<IDisposable> _subscriptions;
        /// <summary>
        /// Created once in the constructor and exposed read-only; its ShowTriggers and HideTriggers
        /// dictionaries map an event id to the tooltip ids to show or hide.
        /// </summary>
        public TooltipTriggersConfiguration TriggersConfiguration {get;}

        public TooltipManagerComponent(AnimationPlayerComponent animationPlayerComponent, IEventBusService eventBusService)
        {
            TriggersConfiguration = new TooltipTriggersConfiguration();
            _eventBusService = eventBusService;
            _animationPlayerComponent = animationPlayerComponent;
            _tooltips = new List<ITooltip>();
            _subscriptions = new List<IDisposable>();
        }

        /// <summary>
        /// Tooltips added after OnInitialize are missing from the touch solver, because it receives
        /// an array copy of the list at that moment.
        /// </summary>
        public void AddTooltips(params ITooltip[] tooltips) => _tooltips.AddRange(tooltips);

        protected override void OnInitialize()
        {
            base.OnInitialize();
            
            // Only tooltips whose CloseBehaviourType is OnTooltip get a touch entry; other
            // tooltips are left out of the solver.
            var touchSolver = new TooltipTouchSolver(GetTouchInfos(_tooltips.ToArray()));
            _tooltipManager = new TooltipManager(touchSolver, _tooltips);
            
            _tooltipManager.Initialize(CreateTooltipInitializeContext());
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<UniversalEventBusDto>(
                "BRITEVEX.Machines", 
                "ShowTooltipEvent", 
                OnReceivedEventFromConfig));
        }

        protected override void OnDispose()
        {
            // The bus subscription is disposed first so no "ShowTooltipEvent" can reach a manager
            // that is already disposed.
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            _tooltipManager.Dispose();
            
            base.OnDispose();
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (e is TooltipTriggerEvent triggerEvent)
            {
                ProcessEvent(triggerEvent.EventId, triggerEvent.Payload);
            }
            
            // Returns false for every event and never calls base.HandleEvent, so events go no
            // further through this component.
            return false;
        }

        /// <summary>
        /// An id found in neither dictionary does nothing. An id listed in both first shows its
        /// tooltips and then hides the hide list in the same call. Only Show receives the payload.
        /// </summary>
        private void ProcessEvent(string eventId, ITooltipDto payload)
        {
            if (TriggersConfiguration.ShowTriggers.ContainsKey(eventId))
            {
                foreach (var id in TriggersConfiguration.ShowTriggers[eventId])
                {
                    _tooltipManager.Show(id, payload);
                }
            }
            
            if (TriggersConfiguration.HideTriggers.ContainsKey(eventId))
            {
                foreach (var id in TriggersConfiguration.HideTriggers[eventId])
                {
                    _tooltipManager.Hide(id);
                }
            }
        }
        
        /// <summary>
        /// Each kept tooltip is keyed by its own Id, so the solver can tell which tooltip a touch
        /// landed on.
        /// </summary>
        private static IEnumerable<TooltipTouchInfo> GetTouchInfos(ITooltip[] tooltips)
        {
            var result = new List<TooltipTouchInfo>();
            
            foreach (var tooltip in tooltips)
            {
                if (tooltip.Configuration.CloseBehaviourType == TooltipCloseBehaviourType.OnTooltip)
                {
                    result.Add(new TooltipTouchInfo(tooltip.Id, tooltip));
                }
            }

            return result;
        }
        
        private TooltipInitializeContext CreateTooltipInitializeContext() => new TooltipInitializeContext(
            _animationPlayerComponent.AnimationPlayer,
            Canvas);

        private void OnReceivedEventFromConfig(UniversalEventBusDto dto)
        {
            // Only the "eventId" entry of the serialized bus message is read, via ToString. The
            // tooltip payload is always a new empty TooltipDto, whatever else the message holds.
            var eventId = dto.Serialize()["eventId"].ToString();
            var payload = new TooltipDto();
            
            ProcessEvent(eventId, payload);
        }
        
        /// <summary>
        /// Hands the raw config dictionary and this component to TooltipManagerConfigBuilder, which
        /// applies the settings to this component.
        /// </summary>
        public void InitData(Dictionary<string, object> data)
        {
            TooltipManagerConfigBuilder builder = new TooltipManagerConfigBuilder();
            builder.ApplyConfig(data, this);
        }
    }
}
