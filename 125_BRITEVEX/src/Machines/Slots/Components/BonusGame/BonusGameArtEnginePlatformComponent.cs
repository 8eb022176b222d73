/*
 * Drives one art engine module over the event bus for each entry in ProgressBarsInitData, all of
 * which InitData parses from the component's JSON data. When the slot dispatcher raises
 * AddInitAnimationsEvent, an InitModule step is queued on the animation player's InitChannel. That
 * step asks the art engine to initialize each module, one after another. When SlotReady arrives,
 * every module receives the "InitView" trigger. On dispose, each module is told to dispose its
 * engine. Request handles are added to the same list as the bus subscription, so they are disposed
 * together with the component.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ArtEngine.Core.ArtEngine;
using Core.Controllers.Infra.Events;
using EventBus;
using EventBus.Events.Data;
using EventBus.Request.Publish;
using EventBus.Serializable;
using JsonParser.Contract;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using ReelsEngine;
using SF.Common.Logging;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Slots.Components.ChipsProgressBar;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using XLog;

namespace BRITEVEX.Machines.Slots.Components.BonusGame
{
    public class BonusGameArtEnginePlatformComponent: SlotComponentBase
    {
        private readonly IEventBusService _eventBusService;
        private readonly IChannelControllable _animationPlayer;
        private static readonly Logger Log = LogManager.Default.GetLogger("BonusGameArtEnginePlatformComponent");

        /// <summary>
        /// Holds the SlotReady subscription and every request handle. It gains one entry per
        /// request and is cleared only in OnDispose.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public string ProgressiveBarSegmentationId;

        /// <summary>
        /// Starts empty, so the init, trigger and dispose loops do nothing until InitData has run.
        /// </summary>
        public InitArtEngineDto[] ProgressBarsInitData = new InitArtEngineDto[0];
        private const string ArtEngineTopic = "BRITEVEX.ArtEnginePlatform";

        public BonusGameArtEnginePlatformComponent(
            IEventBusService eventBusService,
            AnimationPlayerComponent animationPlayerComponent)
        {
            _eventBusService = eventBusService;
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (BRITEVEX.SlotEventDispatcher.SimpleEventWithId.IsSimpleEvent(e, "AddInitAnimationsEvent"))
            {
                // The lambda defers the call, so InitModule does not start while the event is
                // being handled; it starts only when the channel invokes the lazy action.
                _animationPlayer.AddInChannel("InitChannel", new LazyAction(() =>
                {
                    return new WaitTaskAction(InitModule());
                }));
            }

            // The event is passed on to the base class whether or not it matched.
            return base.HandleEvent(e);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The game id in the SlotReady payload is ignored.
            _subscriptions.Add(_eventBusService.Subscribe<int>(
                "BRITEVEX.Machines:SlotActivities",
                "SlotReady",
                OnSlotReady));
        }

        protected override void OnDispose()
        {
            // The DisposeEngine messages go out before the subscription and request handles are
            // disposed.
            DisposeModule();
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            base.OnDispose();
        }

        private void DisposeModule()
        {
            foreach (var initArtEngine in ProgressBarsInitData)
            {
                // Published without a request, so nothing waits for the engine to confirm.
                _eventBusService.SerializeAndPublish(ArtEngineTopic, "DisposeEngine", initArtEngine);
            }
        }

        /// <summary>
        /// Awaits each initialization request before it sends the next one. An exception ends the
        /// whole loop, so the remaining modules are not initialized. The exception is logged and
        /// not rethrown.
        /// </summary>
        private async Task InitModule()
        {
            try
            {
                foreach (var initArtEngine in ProgressBarsInitData)
                {
                    // GameId is added only when the configured message lacks it, so a configured
                    // value wins. The stored dto is changed in place, so later DisposeEngine
                    // messages also carry the key.
                    if (!initArtEngine.Message.ContainsKey("GameId"))
                    {
                        initArtEngine.Message.Add("GameId", GameId);
                    }

                    var request = _eventBusService
                        .PublishRequest<UnitSerializable>(ArtEngineTopic,
                            "AwaitInitializeEngine", initArtEngine);
                    _subscriptions.Add(request);
                    await request.Task;
                    // A request that reports itself canceled is logged as a warning and not
                    // treated as an error.
                    if (request.IsCanceled)
                    {
                        Log.Warn(LogCategory.Feature, "InitModule was canceled.");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(LogCategory.Feature, "Exception on InitModule.", ex);
            }
        }

        private void OnSlotReady(int gameId)
        {
            // The returned task is not awaited. StartByTrigger catches failures for each module
            // itself.
            InitArt();
        }

        private async Task InitArt()
        {
            await StartByTrigger("InitView");
        }

        /// <summary>
        /// When no message is passed, one new empty dictionary is shared by the trigger sent to
        /// every module. Unlike InitModule, a failure for one module is caught inside the loop, so
        /// the remaining modules still get the trigger.
        /// </summary>
        private async Task StartByTrigger(string trigger, IDictionary<string, object> message = null)
        {
            if (message == null)
            {
                message = new Dictionary<string, object>();
            }
            foreach (var artEngine in ProgressBarsInitData)
            {
                var tag = new ArtEngineIdDto
                {
                    ResourcePath = artEngine.ResourcePath,
                    ResourceTag = artEngine.ResourceTag
                };
                
                var trigg = new TriggerWithMessageDto
                {
                    Identifier = tag,
                    Trigger = trigger,
                    Message = message
                };

                // Declared outside the try so the cancel check can run after a caught exception.
                // It stays null if PublishRequest itself threw.
                IRequest<UnitSerializable> request = null;
                try
                {
                    request = _eventBusService
                    .PublishRequest<UnitSerializable>(ArtEngineTopic, "StartByTrigger",
                        trigg);
                    _subscriptions.Add(request);
                    await request.Task;
                }
                catch (Exception e) {
                    Log.Error(LogCategory.Feature, "Exception on StartByTrigger. Trigger:" + trigger + " Tag:" + artEngine.ResourceTag
                                                   + " Path:" + artEngine.ResourcePath, e);
                }

                if (request != null && request.IsCanceled)
                {
                    Log.Warn(LogCategory.Feature, "StartByTrigger was canceled. Trigger:" + trigger + " Tag:" + artEngine.ResourceTag
                                                  + " Path:" + artEngine.ResourcePath);
                }
            }

        }

        public override void InitData(Dictionary<string, object> data)
        {
            // The indexer throws KeyNotFoundException if "ProgressiveBarSegmentationId" or
            // "ProgressBarsInitData" is missing, and then the array is left as it was.
            ProgressiveBarSegmentationId = data["ProgressiveBarSegmentationId"].ToString();

            var list = new List<InitArtEngineDto>();
            var barsInitData = data["ProgressBarsInitData"].GetJArray();

            foreach (var token in barsInitData)
            {
                var initArtEngineDto = new InitArtEngineDto();
                // Each entry must have ResourcePath and ResourceTag, which together identify the
                // module in StartByTrigger.
                initArtEngineDto.ResourcePath = token["ResourcePath"].ToString();
                initArtEngineDto.ResourceTag = token["ResourceTag"].ToString();
                var jObjectMessage = ((object)token["Message"]).GetJObject();
                // Message is copied only when it parses to an object. Otherwise the dto keeps
                // whatever Message its constructor gives it.
                if (jObjectMessage != null)
                {
                    initArtEngineDto.Message = (Dictionary<string, object>)((object) jObjectMessage).ParseJObject();
                }

                list.Add(initArtEngineDto);
            }

            // Replaces the previous array as a whole rather than appending to it.
            ProgressBarsInitData = list.ToArray();
        }
    }
}
