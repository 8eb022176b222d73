/*
 * Drives one or more ArtEngine-rendered progress bars over the event bus. InitData reads a
 * segmentation feature id and a list of per-bar resource descriptors from config. When
 * "AddInitAnimationsEvent" arrives, InitModule is queued in the animation player's init channel:
 * it awaits each bar's engine initialisation, then sends every bar its unlock bet threshold.
 * OnInitialize subscribes to slot-ready, update and unlock topics, each turned into triggers for
 * every configured bar or, for unlock, a raise of the total bet. Pending requests and
 * subscriptions share one list guarded by a lock, so disposal can end them and keep new ones from
 * being registered afterwards.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ArtEngine.Core.ArtEngine;
using Core.Controllers.Infra.Events;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using EventBus.Request.Publish;
using EventBus.Serializable;
using JsonParser.Contract;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using ReelsEngine;
using SF.Common.Logging;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Slots.Components.Segmentation;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using static BRITEVEX.SlotEventDispatcher.SimpleEventWithId;
using XLog;

namespace BRITEVEX.Machines.Slots.Components.ChipsProgressBar
{
    public class ChipsProgressBarComponent : SlotComponentBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ChipsProgressBarComponent");
        
        /// <summary>
        /// Every engine message of this component goes to this topic: init, dispose, trigger and
        /// skip.
        /// </summary>
        private const string ArtEngineTopic = "BRITEVEX.ArtEnginePlatform";

        private readonly IEventBusService _eventBusService;
        private readonly IChannelControllable _animationPlayer;
        private readonly ITotalBetSegmentation _totalBetSegmentation;
        private readonly ICompositeTotalBet _compositeTotalBet;
        private readonly IBetCalculator _betCalculator;
        
        /// <summary>
        /// Holds both bus subscriptions and in-flight engine requests; OnDispose disposes every
        /// entry, so a request that is awaiting here is ended along with the subscriptions.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        /// <summary>
        /// Written only inside the lock in OnDispose and read inside the same lock before any
        /// request is added, so nothing is registered after the list has been disposed and cleared.
        /// </summary>
        private bool _isDisposed;

        /// <summary>
        /// Feature name used to look up the total bet segment that unlocks the bar; filled by
        /// InitData.
        /// </summary>
        public string ProgressiveBarSegmentationId;
        /// <summary>
        /// One entry per progress bar; starts empty, so every per-bar loop does nothing before
        /// InitData runs.
        /// </summary>
        public InitArtEngineDto[] ProgressBarsInitData = new InitArtEngineDto[0];
        private object _disposingLockObject = new object();

        public ChipsProgressBarComponent(
            IEventBusService eventBusService,
            AnimationPlayerComponent animationPlayerComponent,
            ITotalBetSegmentation totalBetSegmentation,
            ICompositeTotalBet compositeTotalBet,
            IBetCalculator betCalculator)
        {
            _eventBusService = eventBusService;
            // Only the player's channel interface is kept; the component itself is not stored.
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
            _totalBetSegmentation = totalBetSegmentation;
            _compositeTotalBet = compositeTotalBet;
            _betCalculator = betCalculator;
        }

        /// <summary>
        /// Resolves the segment for ProgressiveBarSegmentationId and converts it to a concrete
        /// total bet; the same value is sent to the bars as their bet range and used as the target
        /// when unlocking.
        /// </summary>
        private double GetMinTotalBetForUnlock()
        {
            var segment = _totalBetSegmentation.GetSegmentByFeatureName(ProgressiveBarSegmentationId);
            return _compositeTotalBet.GetTotalBetByCompositeTotalBet(segment);
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (IsSimpleEvent(e, "AddInitAnimationsEvent"))
            {
                // The LazyAction defers calling InitModule until the init channel reaches this
                // action, so engine initialisation runs in turn with the other init animations and
                // the channel waits on the returned task.
                _animationPlayer.AddInChannel("InitChannel",
                    new LazyAction(() =>
                    {
                        return new WaitTaskAction(InitModule());
                    }));
            }

            return base.HandleEvent(e);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Subscribing under the lock means a concurrent dispose either runs first, and nothing
            // is subscribed, or runs after, and disposes these subscriptions.
            lock (_disposingLockObject)
            {
                if (_isDisposed)
                {
                    return;
                }

                _subscriptions.Add(
                    _eventBusService.Subscribe<int>(
                        "BRITEVEX.Machines:SlotActivities",
                        "SlotReady",
                        OnSlotReady));

                _subscriptions.Add(
                    _eventBusService.SubscribeSimple(
                        "BRITEVEX.ChipsProgressBar",
                        "UpdateProgress",
                        OnUpdateProgress));

                _subscriptions.Add(
                    _eventBusService.SubscribeSimple(
                        "BRITEVEX.ChipsProgressBar",
                        "UnlockProgress",
                        OnUnlockProgress));
            }
        }

        protected override void OnDispose()
        {
            lock (_disposingLockObject)
            {
                // Set first so that an InitModule or StartByTrigger resuming later sees it and
                // disposes its own request instead of adding it to the cleared list.
                _isDisposed = true;

                // DisposeEngine goes out for each bar before the pending requests and
                // subscriptions are disposed.
                DisposeModule();

                _subscriptions.DisposeAll();
                _subscriptions.Clear();
                base.OnDispose();
            }
        }

        private void DisposeModule()
        {
            foreach (var initArtEngineData in ProgressBarsInitData)
            {
                _eventBusService.SerializeAndPublish(
                    ArtEngineTopic,
                    "DisposeEngine",
                    initArtEngineData);
            }
        }

        // Init
        private async Task InitModule()
        {
            // Bars initialise one at a time in config order: GameId is added to the bar's init
            // message, then its AwaitInitializeEngine request is awaited before the next bar
            // starts. Any exception ends the loop and is logged, and the bet range is still sent
            // afterwards.
            try
            {
                foreach (var initArtEngineData in ProgressBarsInitData)
                {
                    initArtEngineData.Message.Add("GameId", GameId);
                    var request = _eventBusService.PublishRequest<UnitSerializable>(
                        ArtEngineTopic,
                        "AwaitInitializeEngine",
                        initArtEngineData);

                    lock (_disposingLockObject)
                    {
                        // After disposal the new request is disposed at once and the method
                        // returns without sending the bet range.
                        if (_isDisposed)
                        {
                            request.Dispose();
                            return;
                        }
                        _subscriptions.Add(request);
                    }

                    await request.Task;

                    // A canceled request only logs a warning; the loop continues with the next
                    // bar.
                    if (request.IsCanceled)
                    {
                        Log.Warn(LogCategory.Feature, "InitModule was canceled.");
                    }
                }
            }
            catch (Exception exception)
            {
                Log.Error(LogCategory.Feature, "Exception on InitModule.", exception);
            }

            await SetSegmentationTotalBet();
        }

        /// <summary>
        /// Sends "SetBetRange" to every bar, with the minimum unlock bet under the key "betRange".
        /// </summary>
        private async Task SetSegmentationTotalBet()
        {
            var minBet = GetMinTotalBetForUnlock();
            var message = new Dictionary<string, object>
            {
                {"betRange", minBet}
            };
            await StartByTrigger("SetBetRange", message);
        }

        /// <summary>
        /// The game id payload is not used; every bar receives the "InitView" trigger.
        /// </summary>
        private void OnSlotReady(int gameId)
        {
            InitArt();
        }

        private async Task InitArt()
        {
            await StartByTrigger("InitView");
        }

        private void OnUpdateProgress()
        {
            UpdateProgress();
        }

        /// <summary>
        /// A skip is sent for any running "UpdateProgress" on each bar, then
        /// "SkippedUpdateProgress" is played and awaited on all bars, and only after that a new
        /// "UpdateProgress" is started.
        /// </summary>
        private async Task UpdateProgress()
        {
            SkipTrigger("UpdateProgress");
            await StartByTrigger("SkippedUpdateProgress");
            await StartByTrigger("UpdateProgress");
        }

        private void OnUnlockProgress()
        {
            // The same threshold as the bet range; it is handed to the bet calculator's
            // ChangeTotalBetHigherOrEqualThen.
            var checkpointTotalBet = GetMinTotalBetForUnlock();
            _betCalculator.ChangeTotalBetHigherOrEqualThen(checkpointTotalBet);
        }

        /// <summary>
        /// Bars are triggered one at a time, each request awaited before the next; a failure on one
        /// bar is logged and the loop moves on. All DTOs share the same message dictionary
        /// instance, and a null message becomes an empty one.
        /// </summary>
        private async Task StartByTrigger(string trigger, IDictionary<string, object> message = null)
        {
            if (message == null)
            {
                message = new Dictionary<string, object>();
            }

            foreach (var initially in ProgressBarsInitData)
            {
                var triggerWithMessageDto = new TriggerWithMessageDto
                {
                    Identifier = new ArtEngineIdDto
                    {
                        ResourcePath = initially.ResourcePath,
                        ResourceTag = initially.ResourceTag
                    },
                    Trigger = trigger,
                    Message = message,
                };

                // Stays null when publishing itself throws, so the removal and cancel checks below
                // are skipped for that bar.
                IRequest<UnitSerializable> request = null;
                try
                {
                    request = _eventBusService.PublishRequest<UnitSerializable>(
                        ArtEngineTopic,
                        "StartByTrigger",
                        triggerWithMessageDto);

                    lock (_disposingLockObject)
                    {
                        // Once disposal is seen, the request is disposed and break skips every
                        // remaining bar.
                        if (_isDisposed)
                        {
                            request.Dispose();
                            break;
                        }

                        // The request sits in the shared list only while awaited, so a dispose
                        // during the await can end it.
                        _subscriptions.Add(request);
                    }

                    await request.Task;
                }
                catch (Exception exception)
                {
                    Log.Error(LogCategory.Feature, "Exception on StartByTrigger. Trigger:" + trigger + " Tag:" +
                                                   initially.ResourceTag + " Path:" + initially.ResourcePath,
                        exception);
                }

                // Removed under the lock whether the await finished or threw, keeping the list
                // limited to requests still in flight.
                if (request != null)
                {
                    lock (_disposingLockObject)
                    {
                        _subscriptions.Remove(request);
                    }
                }

                if (request != null && request.IsCanceled)
                {
                    Log.Warn(LogCategory.Feature, "StartByTrigger was canceled. Trigger:" + trigger + " Tag:" +
                                                  initially.ResourceTag + " Path:" + initially.ResourcePath);
                }

                request = null;
            }
        }

        /// <summary>
        /// Publishes a "SkipTrigger" message for each bar without waiting for any reply.
        /// </summary>
        private void SkipTrigger(string trigger)
        {
            foreach (var initially in ProgressBarsInitData)
            {
                var triggerDto = new TriggerDto
                {
                    Identifier = new ArtEngineIdDto
                    {
                        ResourcePath = initially.ResourcePath,
                        ResourceTag = initially.ResourceTag
                    },
                    Trigger = trigger
                };

                _eventBusService.SerializeAndPublish(
                    ArtEngineTopic,
                    "SkipTrigger",
                    triggerDto);
            }
        }

        public override void InitData(Dictionary<string, object> data)
        {
            // Both config keys are read with the dictionary indexer, so each must be present. Each
            // array entry supplies ResourcePath and ResourceTag. When an entry's Message is not a
            // JSON object, the DTO keeps its empty default dictionary; for example an entry with
            // only path and tag yields one DTO with an empty Message.
            ProgressiveBarSegmentationId = data["ProgressiveBarSegmentationId"].ToString();
            var po = new List<InitArtEngineDto>();
            var dataProgressBars = data["ProgressBarsInitData"].GetJArray();
            foreach (var dataProgressBar in dataProgressBars)
            {
                var initArtEngineData = new InitArtEngineDto
                {
                    ResourcePath = dataProgressBar["ResourcePath"].ToString(),
                    ResourceTag = dataProgressBar["ResourceTag"].ToString()
                };
                var messageToken = dataProgressBar["Message"];
                var messageObject = messageToken.GetJObject();
                if (messageObject != null)
                {
                    initArtEngineData.Message =
                        (Dictionary<string, object>) (messageObject.ParseJObject());
                }

                po.Add(initArtEngineData);
            }

            // Replaces the previous array in one assignment; earlier entries are not merged.
            ProgressBarsInitData = po.ToArray();
        }
    }

    public class InitArtEngineDto : IFastSerializable
    {
        /// <summary>
        /// Holds the path and tag that identify the bar in every later trigger, skip and dispose
        /// message.
        /// </summary>
        private readonly ArtEngineIdDto _id;

        public InitArtEngineDto()
        {
            _id = new ArtEngineIdDto();
        }

        public string ResourcePath
        {
            set => _id.ResourcePath = value;
            get => _id.ResourcePath;
        }

        public string ResourceTag
        {
            set => _id.ResourceTag = value;
            get => _id.ResourceTag;
        }

        /// <summary>
        /// InitModule adds GameId to this dictionary before it is sent.
        /// </summary>
        public IDictionary<string, object> Message = new Dictionary<string, object>();

        /// <summary>
        /// Serialised as the identifier's fields plus a "Message" entry in the same flat
        /// dictionary.
        /// </summary>
        public IDictionary<string, object> Serialize()
        {
            var serialize = _id.Serialize();
            serialize.Add("Message", Message);
            return serialize;
        }
    }

    public class TriggerWithMessageDto : IFastSerializable
    {
        /// <summary>
        /// The write-only properties forward into this inner DTO; Serialize returns its fields plus
        /// "Message".
        /// </summary>
        private readonly TriggerDto _contract;

        public TriggerWithMessageDto()
        {
            _contract = new TriggerDto();
        }

        public string Trigger
        {
            set => _contract.Trigger = value;
        }

        public ArtEngineIdDto Identifier
        {
            
            set => _contract.Identifier = value;
        }

        public IDictionary<string, object> Message = new Dictionary<string, object>();

        public IDictionary<string, object> Serialize()
        {
            IDictionary<string, object> serialize = _contract.Serialize();
            serialize.Add("Message", Message);
            return serialize;
        }
    }
}
