/*
 * Drives background music from slot game events. It builds the sound presenter and orchestrator,
 * loads the sound scene, and turns reel, autospin, view-context and event-bus signals into named
 * triggers for BackgroundSoundOrchestrator.DoAction, each sent with the current spin response.
 * Configuration has to arrive first, through InitData or through SetConfiguration and
 * SetResourcePath, because OnInitialize uses both the config and the path. OnInitialize also
 * stores the view context that OnStart and OnStop subscribe to, so it must run before them.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Abstract;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Core;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Configure;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.Machines.UI;
using EventBus;
using EventBus.Extensions;

namespace BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound
{
    public class BackgroundSoundComponent : SlotComponentBase, IFeatureCore
    {
        private readonly MultiEngineReelEngineComponent _multiEngineReelEngineComponent;
        private readonly IFeatureAvailabilityByIdProvider _featureAvailabilityByIdProvider;
        private readonly Game _game;
        private readonly IEventBusService _eventBusService;
        /// <summary>
        /// Holds the event-bus subscriptions made in OnInitialize so that OnDispose can dispose
        /// them together.
        /// </summary>
        private readonly List<IDisposable> _subscriptions;
        private MachinesViewContext _globalViewContext;
        protected BackgroundSoundOrchestrator _backgroundSoundOrchestrator;
        private ISoundPresenter _backgroundSoundPresenter;
        private string _resourcePath;
        private Dictionary<string, SoundActionConfig> _config;
        /// <summary>
        /// Path taken from InitData. Once it is non-empty, it overrides whatever path
        /// SetResourcePath is given.
        /// </summary>
        private string _customPath = string.Empty;

        public BackgroundSoundComponent(MultiEngineReelEngineComponent multiEngineReelEngineComponent,
            IFeatureAvailabilityByIdProvider featureAvailabilityByIdProvider, Game game, IEventBusService eventBusService)
        {
            _multiEngineReelEngineComponent = multiEngineReelEngineComponent;
            _featureAvailabilityByIdProvider = featureAvailabilityByIdProvider;
            _game = game;
            _subscriptions = new List<IDisposable>();
            _eventBusService = eventBusService;
        }

        public void SetBackgroundSoundPresenter(ISoundPresenter backgroundSoundPresenter)
        {
            _backgroundSoundPresenter = backgroundSoundPresenter;
        }

        public void SetResourcePath(string path)
        {
            // A custom path wins over the argument. Otherwise a blank path falls back to the
            // default: with _customPath empty, SetResourcePath("  ") stores "slot/sounds.object",
            // while SetResourcePath("a/b.object") stores "a/b.object".
            if (_customPath != string.Empty)
            {
                _resourcePath = _customPath;
                return;
            }
            _resourcePath = string.IsNullOrWhiteSpace(path) ? "slot/sounds.object" : path;
        }

        public void SetConfiguration(Dictionary<string, SoundActionConfig> config)
        {
            _config = config;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _globalViewContext = (MachinesViewContext)GlobalViewContext;

            // A presenter injected through SetBackgroundSoundPresenter before initialization is
            // kept. It must exist before the orchestrator, because the orchestrator's SoundManager
            // is built around it.
            if (_backgroundSoundPresenter == null)
            {
                _backgroundSoundPresenter = new BackgroundSoundPresenter();
            }

            // The orchestrator takes _config at construction, so SetConfiguration must be called
            // before this point. An orchestrator already assigned by a subclass is left as it is.
            if (_backgroundSoundOrchestrator == null)
            {
                _backgroundSoundOrchestrator = new BackgroundSoundOrchestrator(new SoundManager(_backgroundSoundPresenter, _game.FramePulse), _config);
            }

            // Builds the scene under the resource path, then reads it back. The presenter needs
            // the root ContainerNode to find its players before any trigger can play.
            Resources.Build(_resourcePath,
                () => SceneFactory.CreateAndInitialize<ContainerNode>(_resourcePath));

            var rootScene = Resources.Get(_resourcePath);
            _backgroundSoundPresenter.SetRootNode((ContainerNode)rootScene);

            _backgroundSoundOrchestrator.SetAutoSpinInformation(GameEnvironment.SlotState);
            _backgroundSoundOrchestrator.Initialize(CurrentResponse);
            _backgroundSoundOrchestrator.SetManageableFeatureProvider(_featureAvailabilityByIdProvider);
            // All three subscriptions use the "InternalSlot" channel: one for a forced stop and
            // two for keyed lock and unlock requests.
            _subscriptions.Add(_eventBusService.SubscribeSimple("InternalSlot", BackgroundSoundConstants.ForceStopSound, SpecialStopSound));
            _subscriptions.Add(_eventBusService.Subscribe<string>("InternalSlot",
                BackgroundSoundConstants.TriggerInternalLocked, InternalLocked));

            _subscriptions.Add(_eventBusService.Subscribe<string>("InternalSlot",
                BackgroundSoundConstants.TriggerInternalUnlocked, InternalUnlocked));

        }

        protected override void OnStart()
        {
            base.OnStart();
            // Uses _globalViewContext, so OnInitialize must have run first. Each handler added
            // here is removed in OnStop, so a restart does not attach it twice.
            RegisterReelEngine();
            GameEnvironment.SlotState.StopAutospins += OnStopAutospins;

            _globalViewContext.ContextLocked += OnGlobalViewContextOnContextLocked;
            _globalViewContext.ContextUnlocked += OnGlobalViewContextOnContextUnlocked;
        }

        protected override void OnStop()
        {
            UnregisterReelEngine();
            _globalViewContext.ContextLocked -= OnGlobalViewContextOnContextLocked;
            _globalViewContext.ContextUnlocked -= OnGlobalViewContextOnContextUnlocked;
            GameEnvironment.SlotState.StopAutospins -= OnStopAutospins;
            base.OnStop();
        }
        
        /// <summary>
        /// Virtual so that a subclass can take reel events from another source. The default listens
        /// to the multi-engine component, whose events carry EngineInfo.
        /// </summary>
        protected virtual void RegisterReelEngine()
        {
            _multiEngineReelEngineComponent.SlotsStopped += OnAllSlotsStopped;
            _multiEngineReelEngineComponent.ReelAccelerated += OnReelAccelerated;
        }

        protected virtual void UnregisterReelEngine()
        {
            _multiEngineReelEngineComponent.SlotsStopped -= OnAllSlotsStopped;
            _multiEngineReelEngineComponent.ReelAccelerated -= OnReelAccelerated;
        }

        protected override bool HandleEvent(global::Core.Controllers.Infra.Events.IEvent e)
        {
            // Keeps the orchestrator's feature snapshot current whenever a FeatureBuilderEvent
            // passes through. The base class still handles the event.
            if (e is FeatureBuilderEvent @event)
            {
                _backgroundSoundOrchestrator.UpdateFeatureDto(@event.FeaturesEventDto);
            }
            return base.HandleEvent(e);
        }

        protected override void OnDispose()
        {
            // Disposes every event-bus subscription and empties the list before disposing the
            // orchestrator.
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            _backgroundSoundOrchestrator.DisposeIfNotNull();
            base.OnDispose();
        }

        /// <summary>
        /// An autospin stop is treated like the reels stopping and sends the Stop trigger.
        /// </summary>
        void OnStopAutospins()
        {
            _backgroundSoundOrchestrator.DoAction(BackgroundSoundConstants.TriggerStopId, CurrentResponse, false);
        }
        
        private void OnAllSlotsStopped(EngineInfo obj)
        {
            _backgroundSoundOrchestrator.DoAction(BackgroundSoundConstants.TriggerStopId, CurrentResponse, false);
        }

        /// <summary>
        /// The engine info and reel index are ignored, so any acceleration sends the Spin trigger.
        /// </summary>
        private void OnReelAccelerated(EngineInfo obj, int i)
        {
            _backgroundSoundOrchestrator.DoAction(BackgroundSoundConstants.TriggerSpinId, CurrentResponse, false);
        }

        void OnGlobalViewContextOnContextLocked()
        {
            _backgroundSoundOrchestrator.DoAction(BackgroundSoundConstants.TriggerGlobalContextLockedId, CurrentResponse, false);
        }

        void OnGlobalViewContextOnContextUnlocked()
        {
            _backgroundSoundOrchestrator.DoAction(BackgroundSoundConstants.TriggerGlobalContextUnlockedId, CurrentResponse, false);
        }

        /// <summary>
        /// Sends the same Stop trigger as a normal stop, but passes true as the final argument. It
        /// is the only handler here that does so.
        /// </summary>
        private void SpecialStopSound()
        {
            _backgroundSoundOrchestrator.DoAction(BackgroundSoundConstants.TriggerStopId, CurrentResponse, true);
        }

        private void InternalLocked(string key)
        {
            _backgroundSoundOrchestrator.DoActionLockedByKey(CurrentResponse, key);
        }

        private void InternalUnlocked(string key)
        {
            _backgroundSoundOrchestrator.DoActionUnlockedByKey(CurrentResponse, key);
        }

        /// <summary>
        /// Records the custom path before the builder runs. Any later SetResourcePath call,
        /// including those in BackgroundSoundConfigBuilder, then keeps it: data with resourcePath
        /// "x.object" leaves _resourcePath as "x.object".
        /// </summary>
        public void InitData(Dictionary<string, object> data)
        {
            var configBuilder = new BackgroundSoundConfigBuilder();
            if (data.ContainsKey("resourcePath"))
            {
                _customPath = Convert.ToString(data["resourcePath"]);
            }
            configBuilder.ApplyConfig(data, this);
        }
    }
}
