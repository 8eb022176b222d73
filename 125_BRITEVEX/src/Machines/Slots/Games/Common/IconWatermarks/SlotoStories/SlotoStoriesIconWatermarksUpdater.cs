/*
 * Serves UpdateSlotoStoriesIconWatermarks requests by loading a named dynamic asset and turning
 * its icon_watermark_config object into an IconWatermarksConfiguration. The handler refreshes the
 * asset cache, reads the object and checks disposal after each await. It then requires both the
 * fly and detector sections to be present. On success the configuration is stored under the
 * request's watermark key. On failure the working configuration is reset and
 * WatermarksConfigurationUpdateFailed is published. The request always answers with
 * UnitSerializable.Nothing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using JsonParser.Implementation;
using Monosyne.Ext;
using SF.Common.Logging;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;
using XLog;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.SlotoStories
{
    public class SlotoStoriesIconWatermarksUpdater : SlotComponentBase
    {
        /// <summary>
        /// Name of the object read from inside the watermark asset.
        /// </summary>
        private const string IconWatermarkConfig = "icon_watermark_config";
        
        private readonly IEventBusService _eventBusService;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IIconWatermarksConfigurationStorage _iconWatermarksConfigurationStorage;

        private static readonly Logger Log = LogManager.Default.GetLogger("IconWatermarks|SlotoStoriesIconWatermarksUpdater");
        private IDisposable _subscriptionDisposable;
        /// <summary>
        /// Holds the configuration built by the last successful load, or the blank placeholder set
        /// by ClearConfiguration.
        /// </summary>
        private IconWatermarksConfiguration _watermarksConfiguration;

        public SlotoStoriesIconWatermarksUpdater(IEventBusService eventBusService, IDynamicAssetsService dynamicAssetsService, 
            IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage)
        {
            _eventBusService = eventBusService;
            _dynamicAssetsService = dynamicAssetsService;
            _iconWatermarksConfigurationStorage = iconWatermarksConfigurationStorage;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Ensures the field holds a placeholder before any request arrives.
            ClearConfiguration();

            _subscriptionDisposable = _eventBusService.SubscribeRequest<UpdateIconWatermarksDto, UnitSerializable>(
                "BRITEVEX.IconWatermarks",
                "UpdateSlotoStoriesIconWatermarks",
                OnUpdateIconWatermarkNotification);
        }

        private async Task<UnitSerializable> OnUpdateIconWatermarkNotification(UpdateIconWatermarksDto updateIconWatermarksDto, CancellationTokenSource tokenSrc)
        {
            // A blank name or key returns at once, with no asset load and no storage change.
            if (string.IsNullOrWhiteSpace(updateIconWatermarksDto.WatermarkName) ||
                string.IsNullOrWhiteSpace(updateIconWatermarksDto.WatermarkKey))
            {
                return UnitSerializable.Nothing;
            }

            var loadResult = await UpdateIconWatermark(updateIconWatermarksDto.WatermarkName, updateIconWatermarksDto.WatermarkKey);
            // If the component was disposed during loading, the result is discarded and nothing is
            // published or stored.
            if (DisposeToken.IsCancellationRequested)
            {
                ClearConfiguration();
                return UnitSerializable.Nothing;
            }
            
            // A failed load leaves the storage entry for this key untouched and only announces the
            // failure.
            if (!loadResult)
            {
                ClearConfiguration();
                _eventBusService.PublishSimple("BRITEVEX.IconWatermarks", "WatermarksConfigurationUpdateFailed");
                return UnitSerializable.Nothing;
            }
            _iconWatermarksConfigurationStorage.UpdateConfigurationByKey(updateIconWatermarksDto.WatermarkKey, _watermarksConfiguration);

            return UnitSerializable.Nothing;
        }

        /// <summary>
        /// Returns false if disposal happened after either await, if the object is null or if a
        /// section is missing. Otherwise it sets _watermarksConfiguration and returns true. Only
        /// this one asset name is refreshed in the cache before it is read.
        /// </summary>
        private async Task<bool> UpdateIconWatermark(string iconWatermarkName, string iconWatermarkKey)
        {
            await _dynamicAssetsService.UpdateAssetsCache(new[] {iconWatermarkName});
            if (DisposeToken.IsCancellationRequested)
            {
                return false;
            }

            var iconWatermarksConfiguration = await _dynamicAssetsService.GetObjectAssetWithCache<SlotoStoriesIconWatermarksConfiguration>(iconWatermarkName, IconWatermarkConfig);
            if (DisposeToken.IsCancellationRequested)
            {
                return false;
            }
            
            if (iconWatermarksConfiguration == null)
            {
                Log.Error(LogCategory.Machine, $"Cannot parse json config by asset name '{iconWatermarkName}'. Json config is null. Icon watermark will not be updated on '{iconWatermarkName}'");
                return false;
            }

            // Both the fly and detector sections must be present, since each is read below.
            if (iconWatermarksConfiguration.watermarksFlyConfiguration == null ||
                iconWatermarksConfiguration.watermarksDetectorConfiguration == null)
            {
                Log.Error(LogCategory.Machine, $"Cannot parse animation config by asset name '{iconWatermarkName}'. Json config is null. Icon watermark will not be updated on '{iconWatermarkName}'");
                return false;
            }
            // The whole sections, including iconIds and excludedIconIds, are passed to the
            // configuration as JSON text rather than as objects.
            var watermarksDetectorConfigJson = JsonConvert.SerializeObject(iconWatermarksConfiguration.watermarksDetectorConfiguration);
            var watermarksFlyConfigJson = JsonConvert.SerializeObject(iconWatermarksConfiguration.watermarksFlyConfiguration);
            
            // The detector type comes from the asset, while the fly type is fixed to "Fly". The
            // two trigger arrays are the SlotState.Regular member name with a suffix, giving
            // "Regular_OnReelsStopped" and "Regular_OnSpinResponse". Both resource providers are
            // set to AssetServiceResourceProvider.
            _watermarksConfiguration = new IconWatermarksConfiguration(
                iconWatermarkName,
                iconWatermarksConfiguration.watermarksDetectorConfiguration.type,
                watermarksDetectorConfigJson,
                iconWatermarksConfiguration.watermarkSizeAspectRatio,
                iconWatermarksConfiguration.location,
                "Fly",
                watermarksFlyConfigJson,
                new [] {$"{(global::BRITEVEX.Machines.Slots.Components.Infra.SlotState.Regular)}_OnReelsStopped" },
                new []{$"{(global::BRITEVEX.Machines.Slots.Components.Infra.SlotState.Regular)}_OnSpinResponse"}, 
                "AssetServiceResourceProvider",
                "AssetServiceResourceProvider"
            );

            return true;
        }
        
        /// <summary>
        /// Replaces the working configuration with a blank one: empty strings, a zero aspect ratio
        /// and single-empty-string trigger arrays.
        /// </summary>
        protected void ClearConfiguration()
        {
            _watermarksConfiguration = new IconWatermarksConfiguration(
                string.Empty,
                string.Empty,
                string.Empty,
                0f,
                string.Empty,
                string.Empty,
                string.Empty,
                new[] {string.Empty },
                new[] {string.Empty }, 
                string.Empty,
                string.Empty
            );
        }

        protected override void OnDispose()
        {
            // The null-tolerant dispose covers disposal before OnInitialize created the
            // subscription.
            _subscriptionDisposable.DisposeIfNotNull();
            base.OnDispose();
        }
    }

    /// <summary>
    /// Shape of the icon_watermark_config object. UpdateIconWatermark reads the detector section,
    /// the aspect ratio, the location and the fly section.
    /// </summary>
    public class SlotoStoriesIconWatermarksConfiguration : SF.Common.Dto.IDto
    {
        public SlotoStoriesDetectorConfiguratiponDTO watermarksDetectorConfiguration;
        public float watermarkSizeAspectRatio;
        public string location;
        public SlotoStoriesIconWatermarksFlyConfigurationDTO watermarksFlyConfiguration;
        
        public string animationTriggerName;
    }
    
    /// <summary>
    /// Besides type, its fields reach the configuration only through the serialized detector JSON.
    /// </summary>
    public class SlotoStoriesDetectorConfiguratiponDTO : SF.Common.Dto.IDto
    {
        public string type;
        public int[] iconIds;
        public int[] excludedIconIds;
    }
    
    /// <summary>
    /// Passed on whole as the serialized fly JSON.
    /// </summary>
    public class SlotoStoriesIconWatermarksFlyConfigurationDTO : SF.Common.Dto.IDto
    {
        public string flyTargetId;
        public int flyDuration;
        public int flyDelay;
        public int bounceInDuration;
        public int bounceOutDuration;
        public int bounceScalePercentage;
    }
}
