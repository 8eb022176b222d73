/*
 * Handles the feature inside one slot machine. It turns the service's watermark and loot-box
 * events into event-bus publications, publishes a fake-reels probability computed for each bet
 * update, and passes watermark confirmations from the bus back to the service. When the machine is
 * listed in the init data, it also asks the watermark module to use the feature's icon.
 * InitOnMachineEntered stores the machine id that CheckIsCurrentFeatureTurnedOff later compares
 * against each new init message. The bus subscriptions and the init handler live from OnInitialize
 * to OnDispose, while the watermark and loot-box handlers are attached only between OnStart and
 * OnStop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using EventBus.Serializable;
using EventBus.Serializable.Messages;
using Linq.Extras;
using Monosyne.Ext;
using Nito.AsyncEx;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.Types.Attributes.Autofac;
using BRITEVEX.SlotoHeroes.Contracts;
using BRITEVEX.SlotoHeroes.Data.Messaging;
using BRITEVEX.SlotoHeroes.Service;
using BRITEVEX.SlotoHeroes.Utils;
using XLog;
using Logger = XLog.Logger;

namespace BRITEVEX.SlotoHeroes.Controller
{
    public class SlotoHeroesMachineFlowController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SlotoHeroesMachineFlowController));

        private readonly ISlotoHeroesService _slotoHeroesService;
        private readonly IEventBusService _eventBusService;

        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        /// <summary>
        /// Written by InitOnMachineEntered and read by CheckIsCurrentFeatureTurnedOff; it holds 0
        /// until the first InitOnMachineEntered call.
        /// </summary>
        private int _machineId;

        public SlotoHeroesMachineFlowController(
            IEventBusService eventBusService,
            ISlotoHeroesService slotoHeroesService
            )
        {
            _eventBusService = eventBusService;
            _slotoHeroesService = slotoHeroesService;
        }

        public void InitOnMachineEntered(int machineId)
        {
            Log.Info(LogCategory.Feature, "SlotoHeroesMachineFlowController - InitOnMachineEntered");

            // Stored before any validation, so CheckIsCurrentFeatureTurnedOff has the id even when
            // this call returns early on bad init data.
            _machineId = machineId;

            var initDto = _slotoHeroesService.GetInitDataFromCache();

            if (initDto == null || initDto.machines.IsNullOrEmpty())
            {
                Log.Error(LogCategory.Feature, "SlotoHeroes - incorrect init message");
                return;
            }

            if (initDto.clientConfig == null || initDto.clientConfig.watermarksIconAssetKey.IsNullOrEmpty())
            {
                Log.Error(LogCategory.Feature, "SlotoHeroes - watermarksIconAssetKey is absent in the init message");
                return;
            }

            var machines = initDto.machines;

            // All(!=) is true only when the id is absent; e.g. machines [12, 40] with machineId 7
            // returns here without requesting watermarks, while machineId 40 continues.
            if (machines.All(o => o != machineId))
                return;

            var watermarksIconAssetKey = initDto.clientConfig.watermarksIconAssetKey;

            // Fire-and-forget: UpdateWatermarks is async void, so this method returns before the
            // request completes, and request failures are logged inside it.
            UpdateWatermarks(watermarksIconAssetKey);
        }

        protected override void OnInitialize()
        {
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<ConfirmWatermarkByGuidDto>(
                "BRITEVEX.IconWatermarks",
                "ConfirmWatermarkByGuid",
                OnConfirmWatermarkByGuidNotification
            ));
            
            // Each bet update from the machine activity channel recomputes the fake-reels
            // probability through OnReceiveCurrentTotalBet.
            _subscriptions.Add(_eventBusService.Subscribe<BRITEVEX.EventBusExtensions.BetInfo.DefaultTotalBetDto>("BRITEVEX.Machines:MachinesActivity", "BetInfoUpdated", OnReceiveCurrentTotalBet));
            
            // Attached here and removed only in OnDispose, unlike the handlers in OnStart, so init
            // changes are still checked while the controller is stopped.
            _slotoHeroesService.OnInitMessageReceived += CheckIsCurrentFeatureTurnedOff;
        }

        protected override void OnStart()
        {
            Log.Info(LogCategory.Feature, "SlotoHeroesMachineFlowController - OnStart");
            _slotoHeroesService.OnWatermarksMessageReceived += OnMachineWatermarksReceived;
            _slotoHeroesService.OnLootBoxCreatedMessageReceived += OnLootBoxCreated;
        }

        protected override void OnStop()
        {
            Log.Info(LogCategory.Feature, "SlotoHeroesMachineFlowController - OnStop");
            _slotoHeroesService.OnWatermarksMessageReceived -= OnMachineWatermarksReceived;
            _slotoHeroesService.OnLootBoxCreatedMessageReceived -= OnLootBoxCreated;
        }

        protected override void OnDispose()
        {
            Log.Info(LogCategory.Feature, "SlotoHeroesMachineFlowController - OnDispose");
            _slotoHeroesService.OnInitMessageReceived -= CheckIsCurrentFeatureTurnedOff;
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }

        /// <summary>
        /// Awaits the request's Task only so that a failed request is caught and logged, not
        /// rethrown; the same asset key is sent as both WatermarkName and WatermarkKey.
        /// </summary>
        private async void UpdateWatermarks(string watermarksIconAssetKey)
        {
            try
            {
                await _eventBusService.PublishRequest<UnitSerializable>(
                    "BRITEVEX.IconWatermarks",
                    "UpdateIconWatermarks",
                    new UpdateIconWatermarksDto()
                    {
                        WatermarkName = watermarksIconAssetKey,
                        WatermarkKey = watermarksIconAssetKey
                    }
                ).Task;
            }
            catch (Exception e)
            {
                Log.Error(LogCategory.Feature, "Can't update watermarks", e);
            }
        }
        
        private void OnReceiveCurrentTotalBet(BRITEVEX.EventBusExtensions.BetInfo.DefaultTotalBetDto totalBetDto)
        {
            // Reads the cached probability points each time, so a bet that arrives before they are
            // cached logs an error and publishes nothing, leaving the previous probability in
            // place.
            var probabilityData = _slotoHeroesService.GetProbabilityDataFromCache();

            if (probabilityData == null || probabilityData.probabilityDataPoints.IsNullOrEmpty())
            {
                Log.Error(LogCategory.Feature, "probabilityData is empty");
                return;
            }

            // The probability is derived from the full total bet and the cached points by
            // SlotoHeroesUtil, then published immediately.
            var fakeReelsWatermarksProbavility = SlotoHeroesUtil.CalculateFakeReelsProbability(totalBetDto.GetFullTotalBet(), probabilityData);

            UpdateWatermarksFakeReelsProbability(fakeReelsWatermarksProbavility);
        }
        
        /// <summary>
        /// Also called with 0 by CheckIsCurrentFeatureTurnedOff when the machine drops out of the
        /// init data.
        /// </summary>
        private void UpdateWatermarksFakeReelsProbability(double fakeReelsWatermarksProbavility)
        {
            var dto = new WatermarksFakeReelsProbabilityDto();
            dto.fakeReelsProbavility = fakeReelsWatermarksProbavility;
            
            _eventBusService.SerializeAndPublish(
                "BRITEVEX.IconWatermarks",
                "UpdateWatermarksFakeReelsProbability",
                dto
            );		
        }

        private void OnMachineWatermarksReceived(SlotoHeroesWatermarksDto watermarksDto)
        {
           var iconWatermarksValuesDto = new IconWatermarksValuesDto();
           iconWatermarksValuesDto.WatermarksRewardGuid = watermarksDto.watermarksRewardGuid;
           // Only the integer values are kept, in the server's array order, together with the
           // reward guid that later confirmations refer back to.
           iconWatermarksValuesDto.IconWatermarksValues = watermarksDto.watermarks.Select(o => o.value).ToArray();

            _eventBusService.SerializeAndPublish(
                "BRITEVEX.IconWatermarks",
                "PrepareDynamicValuesIconWatermarksPositions",
                iconWatermarksValuesDto
            );
        }

        private void OnLootBoxCreated(SlotoHeroesLootBoxCreatedDto lootBoxCreatedDto)
        {
            var slotoHeroesLootBoxGiftedDto = new SlotoHeroesLootBoxGiftedDto();
            // Only clientInfo.collection is forwarded; the loot box guid and type are not
            // published.
            slotoHeroesLootBoxGiftedDto.Collection = lootBoxCreatedDto.clientInfo.collection;

            _eventBusService.SerializeAndPublish(
                "BRITEVEX.SlotoHeroes",
                "LootBoxCreated",
                slotoHeroesLootBoxGiftedDto
            );
        }

        private void OnConfirmWatermarkByGuidNotification(ConfirmWatermarkByGuidDto dto)
        {
            // A notification with a null or empty confirm guid is ignored; otherwise both guids go
            // to the service unchanged.
            if (!dto.confirmWatermarkGuid.IsNullOrEmpty())
            {
                _slotoHeroesService.ConfirmWatermarks(dto.confirmWatermarkGuid, dto.clientSpinGuid);
            }
        }
        
        private void CheckIsCurrentFeatureTurnedOff()
        {
            // Runs on every init message; e.g. machines [12, 40] with _machineId 40 gives index 1
            // and nothing happens, while _machineId 7 gives -1, so the probability is set to 0 and
            // the widget is removed.
            var machineIndex = _slotoHeroesService.GetInitDataFromCache().machines.IndexOf(_machineId);

            if (machineIndex == -1)
            {
                UpdateWatermarksFakeReelsProbability(0);
                _eventBusService.PublishSimple("BRITEVEX.SlotoHeroes", "RemoveSlotoHeroesWidget");
            }
        }
    }
}
