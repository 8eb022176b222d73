/*
 * When SkuMania activation is enabled at initialization, the component asks for a SkuMania
 * configuration for its game over the event bus. It also subscribes to configuration updates
 * pushed over the event bus. Either source sets _watermarksConfiguration. The AssetsId in that
 * configuration is used to refresh and load a dynamic asset, which becomes an
 * IconWatermarksConfiguration. That result is stored under the AssetsId and then announced
 * together with the SkuMania configuration on a separate channel. A pushed update sets a flag so
 * that a request reply arriving later is ignored. Every step stops quietly once the dispose token
 * is cancelled.
 */
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Request.Publish;
using EventBus.Serializable;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Slots.Components.Infra;
using XLog;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;
using BRITEVEX.Machines.Slots.Components.SkuMania.IconWatermarks.Dto;
using JsonParser.Implementation;

namespace BRITEVEX.Machines.Slots.Components.SkuMania.IconWatermarks
{
    public class SkuManiaConfigurationUpdaterComponent : SlotComponentBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SkuManiaConfigurationUpdaterComponent));

        private const string IconWatermarkConfig = "icon_watermark_config";
        private readonly IEventBusService _eventBusService;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IIconWatermarksConfigurationStorage _iconWatermarksConfigurationStorage;
        private readonly ISkuManiaActivation _skuManiaActivation;

        /// <summary>
        /// Starts as a non-null DTO so the field is set before any reply or update replaces it.
        /// </summary>
        private SkuManiaConfigurationDto _watermarksConfiguration = new SkuManiaConfigurationDto { AssetsId = string.Empty };

        /// <summary>
        /// Set by a pushed update. Once it is true, the reply to the initial request is dropped so
        /// it cannot overwrite a newer configuration.
        /// </summary>
        private bool _configurationUpdateReceived;

        public SkuManiaConfigurationUpdaterComponent(IEventBusService eventBusService, IDynamicAssetsService dynamicAssetsService, IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage, ISkuManiaActivation skuManiaActivation)
        {
            _eventBusService = eventBusService;
            _dynamicAssetsService = dynamicAssetsService;
            _iconWatermarksConfigurationStorage = iconWatermarksConfigurationStorage;
            _skuManiaActivation = skuManiaActivation;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            if (!_skuManiaActivation.IsEnabled)
                return;

            // The request is not awaited, and its faults are only logged by this continuation. The
            // subscription below is made right after the request starts, not after it completes.
            UpdateWatermarksConfigs().ContinueWith(t => Log.Error(t.Exception?.ToString()), TaskContinuationOptions.OnlyOnFaulted);

            _eventBusService.SubscribeDeserializableData<SkuManiaConfigurationDto>("BRITEVEX.SkuMania", "SkuManiaConfigurationUpdate", OnUpdateConfigurationMessageReceived);
        }

        private async void OnUpdateConfigurationMessageReceived(SkuManiaConfigurationDto dto)
        {
            // An incoming update replaces the current configuration once it is known to be non-null.
            if (!ValidateResult(dto, "watermarks configuration update is null!"))
                return;
            // Set before the await so a request reply that arrives during publication is
            // discarded.
            _configurationUpdateReceived = true;
            _watermarksConfiguration = dto;
            await PublishUpdatedConfiguration();
        }

        private async Task UpdateWatermarksConfigs()
        {
            // The request is keyed by GameId, and this line awaits the reply task.
            var result = await _eventBusService.PublishRequest<SkuManiaConfigurationDto>("BRITEVEX.SkuMania", "SkuManiaConfiguration", new SkuManiaConfigurationRequestDto { MachineId = GameId }).Task;
            if (_configurationUpdateReceived)
                return;
            // The reply is stored even when it is null. ValidateResult then logs the null and
            // stops publication.
            _watermarksConfiguration = result;

            if (!ValidateResult(_watermarksConfiguration, "watermarks configuration is null!"))
                return;

            await PublishUpdatedConfiguration();
        }
        private async Task PublishUpdatedConfiguration()
        {
            // Copies the field into a local so that the stored key and the published DTO come from
            // one configuration, even if an update replaces the field during the await below.
            var watermarksConfiguration = _watermarksConfiguration;
            var iconWatermarksConfiguration = await GetIconWatermarkConfiguration(watermarksConfiguration.AssetsId);

            if (!ValidateResult(iconWatermarksConfiguration, "icon watermarks configuration is null!"))
                return;

            // The storage key is the AssetsId, the same name the asset was loaded by.
            _iconWatermarksConfigurationStorage.UpdateConfigurationByKey(watermarksConfiguration.AssetsId, iconWatermarksConfiguration);
            _eventBusService.SerializeAndPublish("BRITEVEX.Machines.SkuMania", "SkuManiaConfigurationUpdated", watermarksConfiguration);
        }

        /// <summary>
        /// Refreshes the cache for this single asset, then reads its "icon_watermark_config"
        /// object. Returns null if disposal began, if the object is missing, or if its
        /// AnimationConfiguration is missing.
        /// </summary>
        private async Task<IconWatermarksConfiguration> GetIconWatermarkConfiguration(string iconWatermarkName)
        {
            await _dynamicAssetsService.UpdateAssetsCache(new[] { iconWatermarkName });
            if (DisposeToken.IsCancellationRequested)
                return null;

            var assetsConfigurations = await _dynamicAssetsService.GetObjectAssetWithCache<SkuManiaIconWatermarksConfiguration>(iconWatermarkName, IconWatermarkConfig, CancellationToken.None);
            if (!ValidateResult(assetsConfigurations?.AnimationConfiguration, "SkuMania Assets configuration is not valid!"))
                return null;

            // Detector and animation settings are passed on as JSON text. The detector type string
            // equals the Type of SkuManiaIconWatermarksByPositionDetectorComponent. The two state
            // arrays pair the Regular state with OnReelsStopped and OnSpinResponse respectively.
            return new IconWatermarksConfiguration(
                iconWatermarkName,
                "skuMania_detectorByPosition",
                JsonParser.Implementation.JsonConvert.SerializeObject(assetsConfigurations.DetectorConfiguration ),
                assetsConfigurations.SizeAspectRatio,
                assetsConfigurations.Location,
                "Scale",
                JsonParser.Implementation.JsonConvert.SerializeObject(assetsConfigurations.AnimationConfiguration),
                new[] {$"{SlotState.Regular}_{nameof(SlotState.OnReelsStopped)}"},
                new[] {$"{SlotState.Regular}_{nameof(SlotState.OnSpinResponse)}"},
                "AssetServiceResourceProvider",
                "AssetServiceResourceProvider"
            );
        }

        /// <summary>
        /// Once disposal has begun it returns false without logging, so cancellation is not
        /// reported as an error. Otherwise it logs message only when result is null.
        /// </summary>
        private bool ValidateResult(object result, string message)
        {
            if (DisposeToken.IsCancellationRequested)
                return false;
            if (result == null)
            {
                Log.Error(message);
                return false;
            }
            return true;
        }
    }
}
