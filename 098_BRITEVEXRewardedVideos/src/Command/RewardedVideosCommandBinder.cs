/*
 * Registers four event-bus commands under the rewarded-videos topic and defines their handlers.
 * Each binding ties a command name to a handler class and a further identifier string. The
 * handlers delegate to the ad models storage or the rewarded videos service and put their answer
 * in Result. Show-video refreshes the stored ad models after playback and also publishes the
 * outcome as an event, which the reward-delay controller subscribes to. Most handlers catch and
 * log exceptions, so a failure leaves a default Result instead of propagating.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using Monosyne;
using BRITEVEX.RewardedVideos.API.EventBus.CommandProxy;
using BRITEVEX.RewardedVideos.API.Model;
using BRITEVEX.RewardedVideos.Service;
using XLog;

namespace BRITEVEX.RewardedVideos.Command
{
    public class RewardedVideosCommandBinder : BaseCommandBinder
    {
        private readonly List<CommandBinding> _bindings = new List<CommandBinding>();

        /// <summary>
        /// The bindings are filled once here and exposed as-is through Bindings, so a new command
        /// needs its own CommandBinding added in this constructor.
        /// </summary>
        public RewardedVideosCommandBinder(IEventBusSubscriber subscriber)
            : base(subscriber)
        {
            _bindings.Add(new CommandBinding("BRITEVEX.RewardedVideos",
                "RewardedVideosGetAdByPlacement", typeof(RewardedVideosGetAdModelCommand)
                , "rewarded_videos_placements_updated"));

            _bindings.Add(new CommandBinding("BRITEVEX.RewardedVideos",
                "RewardedVideosShowVideo", typeof(RewardedVideosShowVideoCommand),
                "rewarded_videos_show_video"));

            _bindings.Add(new CommandBinding("BRITEVEX.RewardedVideos",
                "RewardedVideosGetPersonalized",
                typeof(RewardedVideosGetPersonalAdsAvailabilityCommand),
                "rewarded_get_personalized_ads_availability"));

            _bindings.Add(new CommandBinding("BRITEVEX.RewardedVideos",
                "RewardedVideosTestAdNetworks",
                typeof(RewardedVideosTestAdNetworksCommand),
                "rewarded_videos_test_ad_networks_command"));
        }

        public override IEnumerable<CommandBinding> Bindings
        {
            get { return _bindings; }
        }
    }

    /// <summary>
    /// Triggers the service's ad network test and completes synchronously, with no result value.
    /// </summary>
    public class RewardedVideosTestAdNetworksCommand : EventBusCommand<Unit>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(RewardedVideosTestAdNetworksCommand));
        private readonly IRewardedVideosService _rewardedVideosService;

        public RewardedVideosTestAdNetworksCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IRewardedVideosService rewardedVideosService) : base(responseWithTopic,
            busService)
        {
            _rewardedVideosService = rewardedVideosService;
        }

        protected override Task ProcessCommand(Unit unit)
        {
            try
            {
                // Any exception is logged and swallowed, so the command still completes normally.
                _rewardedVideosService.TestAdNetworks();
            }
            catch (System.Exception e)
            {
                Log.Error("Failed to execute command ", e);
            }
            return Task.CompletedTask;
        }
    }

    public class RewardedVideosGetAdModelCommand : EventBusCommand<AdModelByPlacementParam>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(RewardedVideosGetAdModelCommand));
        private readonly IAdModelsStorage _adModelsStorage;

        public RewardedVideosGetAdModelCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IAdModelsStorage adModelsStorage) : base(responseWithTopic,
            busService)
        {
            _adModelsStorage = adModelsStorage;
        }

        protected override async Task ProcessCommand(AdModelByPlacementParam param)
        {
            // Result is set to AdModel.Empty first, so a failure in the update or the lookup still
            // leaves a non-null answer.
            Result = AdModel.Empty;
            try
            {
                // With ForceUpdate the storage is refreshed before the lookup; without it, the
                // lookup uses whatever the storage currently holds.
                if (param.ForceUpdate)
                {
                    await _adModelsStorage.UpdateAdModels();
                }

                var model = _adModelsStorage.GetAdModel(param.Placement);
                // The log line dereferences model.Placement, so a null model would throw here and
                // be caught below, leaving Result as Empty.
                Log.Info($"Get Ad Model {model.Placement.ToString()}, ad status {model.Status}, CanBeShown {model.CanBeShown}");
                Result = model;
            }
            catch (System.Exception e)
            {
                Log.Error("Failed to execute command ", e);
            }
        }
    }

    public class RewardedVideosGetPersonalAdsAvailabilityCommand : EventBusCommand<Unit>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(RewardedVideosGetPersonalAdsAvailabilityCommand));
        private readonly IAdModelsStorage _adModelsStorage;

        public RewardedVideosGetPersonalAdsAvailabilityCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IAdModelsStorage adModelsStorage) : base(responseWithTopic,
            busService)
        {
            _adModelsStorage = adModelsStorage;
        }

        protected override async Task ProcessCommand(Unit param)
        {
            // Reads the flag from the storage's current group model without refreshing it, so the
            // answer reflects the most recent UpdateAdModels.
            Result = _adModelsStorage.AdsGroupModel.IsPersonalizedAdsEnabled;
        }
    }

    public class RewardedVideosShowVideoCommand : EventBusCommand<ShowVideoCommandParam>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(RewardedVideosShowVideoCommand));
        private readonly IRewardedVideosService _rewardedVideosService;
        private readonly IAdModelsStorage _storage;
        private readonly IEventBusPublisher _eventBusPublisher;

        public RewardedVideosShowVideoCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IRewardedVideosService rewardedVideosService,
            IAdModelsStorage storage) : base(responseWithTopic, busService)
        {
            _rewardedVideosService = rewardedVideosService;
            _storage = storage;
            _eventBusPublisher = busService;
        }


        protected override async Task ProcessCommand(ShowVideoCommandParam param)
        {
            try
            {
                // The order matters: show the video, refresh the models so later lookups see the
                // state after the view, and only then set Result and publish the outcome.
                bool isSuccess = await _rewardedVideosService.ShowVideo(param.AdModel);
                await _storage.UpdateAdModels();
                Result = new ShowVideoCommandResult(isSuccess);
                // Publishes the bool outcome; RewardedVideosRewardDelayController subscribes to
                // this event name and starts its wait only on true.
                _eventBusPublisher.Publish("BRITEVEX.RewardedVideos", "RewardedVideosShowVideoResult", isSuccess);
            }
            catch (System.Exception e)
            {
                // Any failure, including one in UpdateAdModels after a successful show, reports
                // false and publishes no result event.
                Result = new ShowVideoCommandResult(false);
                Log.Error("Failed to execute command ", e);
            }
        }
    }
}
