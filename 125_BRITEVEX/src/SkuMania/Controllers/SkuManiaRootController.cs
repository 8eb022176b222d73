/*
 * Bridges server push messages and the in-game event bus for the SkuMania feature. On initialize
 * it subscribes to four messenger topics and then to three event-bus topics. Lobby messages
 * rebuild a cached machine list that is published to the arena, spin messages are cached and
 * forwarded to the slot as watermark positions, and configuration messages are republished as
 * converted configuration DTOs. Event-bus requests for configuration and reward confirmation are
 * answered through the SkuMania service, the reward request using the last cached spin. Message
 * handlers write the two cached fields and event-bus handlers read them.
 */
namespace BRITEVEX.SkuMania.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using EventBus;
    using EventBus.Events.Data;
    using EventBus.Extensions;
    using EventBus.Request.Subscribe;
    using EventBus.Serializable;
    using global::Messaging;
    using Monosyne.Ext;
    using SF.Common.Controllers.Infra;
    using BRITEVEX.Messaging;
    using BRITEVEX.SkuMania.Contracts;
    using BRITEVEX.SkuMania.Dto;
    using BRITEVEX.SkuMania.Dto.ServiceCallDto;
    using BRITEVEX.SkuMania.Service;
    using XLog;

    public class SkuManiaRootController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SkuManiaRootController), null);

        /// <summary>
        /// Holds each subscription token so OnDispose can release them; InitializeSubscriptions
        /// adds to it across awaits.
        /// </summary>
        private readonly List<IDisposable> _subscriptions;
        private readonly ISlotomaniaMessagingService _messagingService;
        private readonly IEventBusService _eventBusService;
        private readonly ISkuManiaService _skuManiaService;
        /// <summary>
        /// Null until the first lobby message with configs arrives; UpdateArenaSkuManiaIcons
        /// publishes whatever is here, null included.
        /// </summary>
        private SkuManiaMachinesDto _skuManiaMachinesDto;
        /// <summary>
        /// Last spin that had positions; HandleRewardUserRequest confirms the reward for this spin,
        /// so a newer spin replaces the one that gets confirmed.
        /// </summary>
        private SkuManiaSpinDto _spinDto;

        public SkuManiaRootController(ISlotomaniaMessagingService messagingService, IEventBusService eventBusService, ISkuManiaService skuManiaService)
        {
            _messagingService = messagingService;
            _eventBusService = eventBusService;
            _skuManiaService = skuManiaService;
            _subscriptions = new List<IDisposable>();
        }

        protected override void OnInitialize()
        {
            // Subscriptions start without being awaited here; a failure is only logged, and any
            // subscription after the one that threw is never made.
            InitializeSubscriptions().ContinueWith(t => Log.Error($"SkuMania subscriptions failed: {t.Exception}"), TaskContinuationOptions.OnlyOnFaulted);
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Clearing after disposal leaves no tokens for a second dispose to act on.
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }

        private async Task InitializeSubscriptions()
        {
            _subscriptions.Add(await _messagingService.Messenger.Subscribe<SkuManiaLobbyDto>("WATERMARKS-MANIA-LOBBY", OnUpdateLobbyIconsMessageReceived));
            // The controller can be disposed while a subscribe is awaited, so after each await the
            // token is checked and everything obtained so far is released instead of being left
            // alive.
            if (DisposeToken.IsCancellationRequested)
            {
                _subscriptions.DisposeAll();
                return;
            }

            _subscriptions.Add(await _messagingService.Messenger.Subscribe<SkuManiaLobbyDto>("WATERMARKS-MANIA-LOBBY-UPDATE", OnUpdateSegmentMessageReceived));
            if (DisposeToken.IsCancellationRequested)
            {
                _subscriptions.DisposeAll();
                return;
            }

            _subscriptions.Add(await _messagingService.Messenger.Subscribe<SkuManiaSpinDto>("WATERMARKS-MANIA-SPIN", OnSpinMessageReceived));
            if (DisposeToken.IsCancellationRequested)
            {
                _subscriptions.DisposeAll();
                return;
            }

            _subscriptions.Add(await _messagingService.Messenger.Subscribe<SkuManiaMachineConfiguration>("WATERMARKS-MANIA-CONFIGURATION", OnConfigurationUpdatedMessageReceived));
            if (DisposeToken.IsCancellationRequested)
            {
                _subscriptions.DisposeAll();
                return;
            }

            // When the arena reports it is initialized, the cached machine list is republished to
            // it.
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Arena", "FaceliftArenaInitialized", UpdateArenaSkuManiaIcons));
            // Configuration and reward requests are answered by the handlers below, whose return
            // values become the responses.
            _subscriptions.Add(_eventBusService.SubscribeRequest<SkuManiaConfigurationRequestDto, SkuManiaConfigurationDto>("BRITEVEX.SkuMania", "SkuManiaConfiguration", HandleConfigurationRequest));
            _subscriptions.Add(_eventBusService.SubscribeRequest<UnitSerializable, SkuManiaRewardUserResponseDto>("BRITEVEX.SkuMania", "SkuManiaRewardUser", HandleRewardUserRequest));
        }

        /// <summary>
        /// Without a cached spin or with no reward details the result stays NOT_FOUND and the
        /// service is not called; a null service result or null action gives an empty string; only
        /// REWARDED counts as success.
        /// </summary>
        private async Task<SkuManiaRewardUserResponseDto> HandleRewardUserRequest(UnitSerializable dto, CancellationTokenSource arg2)
        {
            var response = "NOT_FOUND";
            if (_spinDto?.rewardDetails != null && _spinDto.rewardDetails.Any())
            {
                response = (await _skuManiaService.Reward(_spinDto.guid, _spinDto.clientGuid))?.action ?? string.Empty;
            }

            Log.Info($"Reward is confirmed with result {response}");
            // For example, a reply with action NOT_FOUND, which the service substitutes on a
            // recoverable error, yields Success false.
            return new SkuManiaRewardUserResponseDto { Success = response == "REWARDED" };
        }

        /// <summary>
        /// Returns null when the service failed, the machine has no watermark, or the watermark has
        /// no probabilities list.
        /// </summary>
        private async Task<SkuManiaConfigurationDto> HandleConfigurationRequest(SkuManiaConfigurationRequestDto request, CancellationTokenSource cancellationTokenSource)
        {
            var machineConfiguration = await _skuManiaService.GetConfiguration(request.MachineId);
            var watermarkDto = machineConfiguration?.watermarks?.FirstOrDefault();
            // Only the first watermark is used; an empty probabilities array still passes this
            // check.
            if (watermarkDto?.probabilities == null)
            {
                return null;
            }

            return new SkuManiaConfigurationDto
            {
                LowBet = watermarkDto.lowBet,
                HighBet = watermarkDto.highBet,
                AssetsId = watermarkDto.assetId,
                FakeReelsProbabilities = PrepareFakeReelsProbabilities(watermarkDto)
            };
        }

        private static SkuManiaFakeReelsProbabilityDto[] PrepareFakeReelsProbabilities(SkuManiaWatermarkConfigurationDto watermarkDto)
        {
            // Each inner array becomes one range indexed by its position, with percentages turned
            // into fractions: [[50, 25], [10]] gives range 0 [0.5, 0.25] and range 1 [0.1].
            // Callers check probabilities first, because Select throws on null, and a null inner
            // array throws too.
            return watermarkDto.probabilities.Select((p, index) => new SkuManiaFakeReelsProbabilityDto { RangeIndex = index, Probabilities = p.Select(percent => percent / 100).ToArray() }).ToArray();
        }

        /// <summary>
        /// An update both rebuilds the cached list and pushes it to the arena at once, whereas the
        /// plain lobby message only caches it until the arena-initialized event.
        /// </summary>
        private Task OnUpdateSegmentMessageReceived(Message<SkuManiaLobbyDto> message)
        {
            OnUpdateLobbyIconsMessageReceived(message);
            UpdateArenaSkuManiaIcons();
            return Task.CompletedTask;
        }

        private void UpdateArenaSkuManiaIcons()
        {
            _eventBusService.SerializeAndPublish("BRITEVEX.Arena", "SkuManiaMachines", _skuManiaMachinesDto);
        }

        private Task OnSpinMessageReceived(Message<SkuManiaSpinDto> message)
        {
            Log.Info("SkuMania spin message received");
            // A null payload is ignored and the cached spin stays as it was.
            if (message.Payload != null)
            {
                NotifySlotToDisplayWatermarks(message);
            }

            return Task.CompletedTask;
        }

        private Task OnConfigurationUpdatedMessageReceived(Message<SkuManiaMachineConfiguration> message)
        {
            Log.Info("SkuMania configuration updated message received");
            if (message.Payload != null)
            {
                SendConfigurationUpdatedNotification(message);
            }

            return Task.CompletedTask;
        }

        private void SendConfigurationUpdatedNotification(Message<SkuManiaMachineConfiguration> message)
        {
            var watermarkDto = message.Payload.watermarks?.FirstOrDefault();
            // Stricter than HandleConfigurationRequest: probabilities must also be non-empty and
            // the asset id non-null, otherwise nothing is published.
            if (watermarkDto != null && !watermarkDto.probabilities.IsNullOrEmpty() && watermarkDto.assetId != null)
            {
                _eventBusService.SerializeAndPublish("BRITEVEX.SkuMania", "SkuManiaConfigurationUpdate", new SkuManiaConfigurationDto
                {
                    AssetsId = watermarkDto.assetId,
                    LowBet = watermarkDto.lowBet,
                    HighBet = watermarkDto.highBet,
                    FakeReelsProbabilities = PrepareFakeReelsProbabilities(watermarkDto)
                });
            }
        }

        private void NotifySlotToDisplayWatermarks(Message<SkuManiaSpinDto> message)
        {
            if (message.Payload != null)
            {
                // Only the first game field is checked and used; a spin whose first field has no
                // positions is dropped without replacing the cached spin, so a later reward
                // request still refers to the previous spin.
                if (!message.Payload.clientGameFieldDetails.IsNullOrEmpty() && !message.Payload.clientGameFieldDetails[0].positions.IsNullOrEmpty())
                {
                    _spinDto = message.Payload;
                    _eventBusService.SerializeAndPublish("BRITEVEX.SkuMania", "SkuManiaSpin", new SkuManiaWatermarkSpinDto
                    {
                        Positions = message.Payload.clientGameFieldDetails.First().positions,
                        WithReward = !message.Payload.rewardDetails.IsNullOrEmpty()
                    });

                    Log.Info("SkuMania spin dto published");
                }
            }
        }

        private Task OnUpdateLobbyIconsMessageReceived(Message<SkuManiaLobbyDto> message)
        {
            // A null payload or null configs keeps the previous cached list.
            if (message.Payload?.configs != null)
            {
                // One pair per machine id: icon 3 with machines [10, 11] gives (3, 10) and (3,
                // 11). The cache is replaced whole, so machines missing from the new message drop
                // out, and a null machineIds makes Select throw.
                var machinesInfo = message.Payload.configs.SelectMany(info => info.machineIds.Select(machineId => new SkuManiaMachineData { AssetId = info.iconId, MachineId = machineId }));
                _skuManiaMachinesDto = new SkuManiaMachinesDto { Machines = machinesInfo.ToArray() };
            }

            return Task.CompletedTask;
        }
    }
}
