/*
 * Answers UpdateIconWatermarks requests from the event bus by loading a watermark's configuration
 * from the dynamic assets service and handing it to the configuration storage under the requested
 * key. The request handler first checks the name and the key. GetIconWatermarkConfiguration then
 * refreshes the asset cache, reads the configuration object, checks its detector and animation
 * parts and builds an IconWatermarksConfiguration. When nothing comes back, or the component was
 * disposed in the meantime, a WatermarksConfigurationUpdateFailed event is published instead. The
 * subscription lasts from OnInitialize to OnDispose.
 */
using System;
using System.Threading.Tasks;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using JsonParser.Implementation;
using Monosyne.Ext;
using SF.Common.Dto;
using SF.Common.Logging;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;
using BRITEVEX.Machines.Slots.Components;
using XLog;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Updaters
{
    public class AssetServiceConfigurationUpdaterComponent : SlotComponentBase
    {
        /// <summary>
        /// Passed with the watermark name to GetObjectAssetWithCache to pick which object of that
        /// asset holds the configuration.
        /// </summary>
        private const string IconWatermarkConfig = "icon_watermark_config";
        
        private readonly Logger _log = LogManager.Default.GetLogger("IconWatermarks|" + nameof(AssetServiceConfigurationUpdaterComponent));
        private readonly IEventBusService _eventBusService;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IIconWatermarksConfigurationStorage _iconWatermarksConfigurationStorage;
        
        private IDisposable _subscriptionDisposable;

        public AssetServiceConfigurationUpdaterComponent(IEventBusService eventBusService, IDynamicAssetsService dynamicAssetsService, 
            IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage)
        {
            _eventBusService = eventBusService;
            _dynamicAssetsService = dynamicAssetsService;
            _iconWatermarksConfigurationStorage = iconWatermarksConfigurationStorage;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Registered as a request handler, so every call replies with UnitSerializable.Nothing
            // whatever the outcome.
            _subscriptionDisposable = _eventBusService.SubscribeRequest<UpdateIconWatermarksDto, UnitSerializable>("BRITEVEX.IconWatermarks", 
                "UpdateIconWatermarks", OnUpdateIconWatermarkNotification);
        }

        protected override void OnDispose()
        {
            _subscriptionDisposable.DisposeIfNotNull();
            base.OnDispose();
        }
        
        private async Task<UnitSerializable> OnUpdateIconWatermarkNotification(UpdateIconWatermarksDto updateIconWatermarksDto, System.Threading.CancellationTokenSource cancellationTokenSource)
        {
            // A blank name or key ends the request without publishing the failure event.
            if (string.IsNullOrWhiteSpace(updateIconWatermarksDto.WatermarkName) || string.IsNullOrWhiteSpace(updateIconWatermarksDto.WatermarkKey))
            {
                return UnitSerializable.Nothing;
            }
            
            var iconWatermarksConfiguration = await GetIconWatermarkConfiguration(updateIconWatermarksDto.WatermarkName, updateIconWatermarksDto.WatermarkKey);
            // Disposal is checked again here because the component may have been disposed while
            // the load was being awaited.
            if (iconWatermarksConfiguration == null || DisposeToken.IsCancellationRequested)
            {
                _eventBusService.PublishSimple("BRITEVEX.IconWatermarks", "WatermarksConfigurationUpdateFailed");
                return UnitSerializable.Nothing;
            }
            
            // The storage still validates the result. A configuration with, for example, an empty
            // location or no trigger names removes the key there instead of being stored, and no
            // failure event is published for that case.
            _iconWatermarksConfigurationStorage.UpdateConfigurationByKey(updateIconWatermarksDto.WatermarkKey, iconWatermarksConfiguration);
            return UnitSerializable.Nothing;
        }
        
        private async Task<IconWatermarksConfiguration> GetIconWatermarkConfiguration(string watermarkName, string watermarkKey)
        {
            // The cache for this asset is refreshed first so that the read below sees the latest
            // version.
            await _dynamicAssetsService.UpdateAssetsCache(new [] {watermarkName});
            // Each await is followed by a DisposeToken check, and a disposed component returns
            // null and stores nothing.
            if (DisposeToken.IsCancellationRequested)
            {
                return null;
            }

            var assetServiceIconWatermarksConfigurationDto = await _dynamicAssetsService.GetObjectAssetWithCache<AssetServiceIconWatermarksConfigurationDto>(watermarkName, IconWatermarkConfig);
            if (DisposeToken.IsCancellationRequested)
            {
                return null;
            }
            
            if (assetServiceIconWatermarksConfigurationDto == null)
            {
                _log.Error(LogCategory.Machine, $"Cannot parse json config by asset name '{watermarkName}'. " +
                                                 $"Json config is null. Icon watermark '{watermarkKey}' " +
                                                 $"will not be updated on '{watermarkName}'");
                return null;
            }

            // Only the detector and animation configurations are checked here. The other fields
            // are passed on as read and left to the storage's validation.
            if (assetServiceIconWatermarksConfigurationDto.detectorConfiguration == null)
            {
                _log.Error(LogCategory.Machine, $"There is no detector configuration'. Detector will not detect watermarks on icons. Icon watermark '{watermarkKey}' " +
                                                $"will not be updated on '{watermarkName}'");
                return null;
            }
            
            // Both nested configurations are read as untyped objects and turned back into JSON
            // text, the string form that IconWatermarksConfiguration keeps.
            var detectorConfigAsString = JsonConvert.SerializeObject(assetServiceIconWatermarksConfigurationDto.detectorConfiguration);
            if (assetServiceIconWatermarksConfigurationDto.animationConfiguration == null)
            {
                _log.Error(LogCategory.Machine, $"There is no 'animationConfiguration'. Icon watermark '{watermarkKey}' " +
                                                $"will not be updated on '{watermarkName}'" );
                return null;
            }
            
            var animationConfigAsString = JsonConvert.SerializeObject(assetServiceIconWatermarksConfigurationDto.animationConfiguration);
                
            // resourceProviderType from the asset becomes StaticResourceProviderType.
            // animationTriggerNames is passed before showWatermarkTriggerNames to match the
            // constructor's order.
            return new IconWatermarksConfiguration(watermarkName, assetServiceIconWatermarksConfigurationDto.detectorType, 
                detectorConfigAsString, assetServiceIconWatermarksConfigurationDto.watermarkSizeAspectRatio, 
                assetServiceIconWatermarksConfigurationDto.location, assetServiceIconWatermarksConfigurationDto.animationType, 
                animationConfigAsString, assetServiceIconWatermarksConfigurationDto.animationTriggerNames, 
                assetServiceIconWatermarksConfigurationDto.showWatermarkTriggerNames, 
                assetServiceIconWatermarksConfigurationDto.resourceProviderType, assetServiceIconWatermarksConfigurationDto.animationResourceProviderType);
        }
        
        /// <summary>
        /// Mirrors the asset's JSON with lower-case field names. detectorConfiguration and
        /// animationConfiguration stay objects, so any JSON shape can be kept and serialized again.
        /// </summary>
        protected class AssetServiceIconWatermarksConfigurationDto : IDto
        {
            public string detectorType;
            public object detectorConfiguration;
            /// <summary>
            /// Read as a float, so fractional ratios in the asset are kept.
            /// </summary>
            public float watermarkSizeAspectRatio;
            public string location;
            public string animationType;
            public object animationConfiguration;
            public string[] animationTriggerNames;
            public string[] showWatermarkTriggerNames;
            public string resourceProviderType;
            public string animationResourceProviderType;
        }
    }
}
