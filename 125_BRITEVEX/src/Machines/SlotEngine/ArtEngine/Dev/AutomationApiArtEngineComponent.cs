/*
 * Exposes a developer automation surface for the machine art engine over the event bus.
 * OnInitialize subscribes one data handler and four request handlers under a shared prefix, and
 * keeps each subscription so that OnDispose can release them. Each request handler wraps one
 * diagnostic string from the engine in a single-key UniversalEventBusDto and returns an
 * already-completed task. The UpdateAnimations handler rebuilds executors from incoming JSON
 * config and swaps them into the running animation manager by name.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ArtEngine.Base.ArtEngine.Exec;
using ArtEngine.Base.ArtEngine.Loader;
using EventBus;
using EventBus.Request.Subscribe;
using EventBus.Serializable;
using JsonParser.Implementation;
using Monosyne.Ext;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;

namespace BRITEVEX.Machines.SlotEngine.ArtEngine.Dev
{
    /// <summary>
    /// Developer automation hook that exposes the art engine over the event bus under the
    /// "BRITEVEX.ArtEngineMachine" prefix.
    /// </summary>
    public class AutomationApiArtEngineComponent : SlotComponentBase
    {
        private readonly IEventBusService _eventBusService;
        /// <summary>
        /// The engine reference is captured once at construction. Its AnimationManager is read only
        /// when a handler runs, so handlers depend on PrepareResource having completed by then.
        /// </summary>
        private readonly Core.ArtEngine _artEngine;

        private readonly List<IDisposable> _subscriptions;

        public AutomationApiArtEngineComponent(ArtEngineComponent artEngineComponent, IEventBusService eventBusService)
        {
            _eventBusService = eventBusService;
            _artEngine = artEngineComponent.Engine;
            _subscriptions = new List<IDisposable>();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            string prefix = "BRITEVEX.ArtEngineMachine";

            // This is a one-way data subscription, unlike the four request/response subscriptions
            // below, which return a reply.
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<UpdateAnimationsDto>(prefix, "UpdateAnimations", HandleUpdateAnimation));

            _subscriptions.Add(_eventBusService.SubscribeRequest<TriggerDto, UniversalEventBusDto>(prefix, "GetAnimations",
                GetAnimations));

            _subscriptions.Add(_eventBusService.SubscribeRequest<TriggerDto, UniversalEventBusDto>(prefix, "GetMessages",
                GetMessages));

            _subscriptions.Add(_eventBusService.SubscribeRequest<TriggerDto, UniversalEventBusDto>(prefix, "GetGraph",
                GetGraph));

            _subscriptions.Add(_eventBusService.SubscribeRequest<TriggerDto, UniversalEventBusDto>(prefix, "GetGraphDescendant",
                GraphDescendant));
        }

        /// <summary>
        /// The token source argument is ignored, and the result is set synchronously, so callers
        /// receive a task that has already completed.
        /// </summary>
        private Task<UniversalEventBusDto> GetMessages(TriggerDto arg1, CancellationTokenSource arg2)
        {
            TaskCompletionSource<UniversalEventBusDto> tsc = new TaskCompletionSource<UniversalEventBusDto>();

            var dto = new UniversalEventBusDto();
            // The reply carries one entry, "Messages", holding the data builder's report string.
            dto.Deserialize(new Dictionary<string, object>() { { "Messages", _artEngine.GetMessages() } });

            tsc.SetResult(dto);

            return tsc.Task;
        }

        private Task<UniversalEventBusDto> GraphDescendant(TriggerDto triggerDto, CancellationTokenSource arg2)
        {
            TaskCompletionSource<UniversalEventBusDto> tsc = new TaskCompletionSource<UniversalEventBusDto>();

            var dto = new UniversalEventBusDto();
            // The reply key "GraphDescendant" holds the engine's graph-descendant string.
            dto.Deserialize(new Dictionary<string, object>() { { "GraphDescendant", _artEngine.GraphDescendant() } });

            tsc.SetResult(dto);

            return tsc.Task;
        }

        private Task<UniversalEventBusDto> GetGraph(TriggerDto triggerDto, CancellationTokenSource arg2)
        {
            TaskCompletionSource<UniversalEventBusDto> tsc = new TaskCompletionSource<UniversalEventBusDto>();

            var dto = new UniversalEventBusDto();
            // The reply key "Graph" holds the animation manager's graph string.
            dto.Deserialize(new Dictionary<string, object>() { { "Graph", _artEngine.Graph() } });

            tsc.SetResult(dto);

            return tsc.Task;
        }

        private Task<UniversalEventBusDto> GetAnimations(TriggerDto triggerDto, CancellationTokenSource arg2)
        {
            TaskCompletionSource<UniversalEventBusDto> tsc = new TaskCompletionSource<UniversalEventBusDto>();

            var dto = new UniversalEventBusDto();
            // The reply is labelled "Animations" but holds the animation manager's Report output.
            dto.Deserialize(new Dictionary<string, object>() { { "Animations", _artEngine.Report() } });

            tsc.SetResult(dto);

            return tsc.Task;
        }

        protected override void OnDispose()
        {
            // Each subscription is disposed, and then the list is emptied so a repeated dispose
            // does not release the same subscriptions twice.
            _subscriptions?.DisposeAll();
            _subscriptions?.Clear();

            base.OnDispose();
        }

        private void HandleUpdateAnimation(UpdateAnimationsDto dto)
        {
            // Updates tagged for any other resource are ignored. Only the "Machine" tag is handled
            // here.
            if (dto.ArtEngineId.ResourceTag != "Machine")
            {
                return;
            }

            var configData = JsonConvert.DeserializeObject<ConfigData>(dto.Data);
            var data = new ConfigDataContainer();
            data.Data = configData;
            // The parsed config is wrapped in a container and patched by ConfigLoader before its
            // Anims are read.
            ConfigLoader.PatchConfigData(data);

            var executorsConf = _artEngine.CreatExecutes(data.Anims);

            // Each rebuilt executor replaces the manager's entry with the same key. Executors
            // missing from the update are left as they were.
            foreach (var executor in executorsConf)
            {
                _artEngine.AnimationManager.SetFeatureExecutor(executor.Key, executor.Value);
            }
        }
    }
}
