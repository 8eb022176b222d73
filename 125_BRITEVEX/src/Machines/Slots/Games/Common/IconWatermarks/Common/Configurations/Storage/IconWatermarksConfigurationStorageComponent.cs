/*
 * Keeps the current watermark configuration for each watermark key, together with an array of
 * sizes with one entry per reel engine. Listeners learn through ConfigurationUpdated whether a key
 * was Added, Updated or Removed. Updates arrive through UpdateConfigurationByKey, which validates
 * first. Keys leave through RemoveConfigurationByKey, which runs when called directly, on an
 * invalid update, or when an InvalidConfiguration event carrying the key arrives on the event bus
 * after OnInitialize. Readers look up a configuration or a size by key, and unknown keys give null
 * or Size.Empty.
 */
using System;
using System.Collections.Generic;
using EventBus;
using BRITEVEX.Machines.Slots.Components;
using Monosyne;
using Monosyne.Ext;
using XLog;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage
{
    public class IconWatermarksConfigurationStorageComponent : SlotComponentBase, IIconWatermarksConfigurationStorage
    {
        private readonly Logger _log = LogManager.Default.GetLogger("IconWatermarks|" + nameof(IconWatermarksConfigurationStorageComponent));
        
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IIconWatermarksReelEngineProxy _iconWatermarksReelEngineProxy;
        
        /// <summary>
        /// For each key, one size per reel engine, indexed by reel engine id and recomputed on
        /// every valid update.
        /// </summary>
        private readonly Dictionary<string, Size[]> _watermarkKeyToSizesMap = new Dictionary<string, Size[]>();
        private readonly Dictionary<string, IconWatermarksConfiguration> _watermarkKeyToConfigurationMap = new Dictionary<string, IconWatermarksConfiguration>();
        
        /// <summary>
        /// Starts with a no-op handler, so it can be raised without a null check even when nobody
        /// has subscribed.
        /// </summary>
        public event IconWatermarkConfigurationUpdated ConfigurationUpdated = (key, type, config) => {};
        
        private IDisposable _subscription;

        public IconWatermarksConfigurationStorageComponent(IEventBusSubscriber eventBusSubscriber, IIconWatermarksReelEngineProxy iconWatermarksReelEngineProxy)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _iconWatermarksReelEngineProxy = iconWatermarksReelEngineProxy;
        }

        public void UpdateConfigurationByKey(string watermarkKey, IconWatermarksConfiguration config)
        {
            // An invalid update removes the key's configuration and raises Removed, so listeners
            // drop the key. Its size array stays.
            if (!IsConfigurationValid(config))
            {
                RemoveConfigurationByKey(watermarkKey);
                return;
            }

            // Updated is the default and becomes Added only when the key is new. Both branches
            // recompute the sizes from the ratio, so the sizes always match the stored
            // configuration.
            var updateType = ConfigurationUpdateType.Updated;
            if (_watermarkKeyToConfigurationMap.ContainsKey(watermarkKey))
            {
                _watermarkKeyToConfigurationMap[watermarkKey] = config;
                _watermarkKeyToSizesMap[watermarkKey] = CalculateIconWatermarkSize(config.WatermarkSizeAspectRatio);
            }
            else
            {
                _watermarkKeyToConfigurationMap.Add(watermarkKey, config);
                _watermarkKeyToSizesMap[watermarkKey] = CalculateIconWatermarkSize(config.WatermarkSizeAspectRatio);
                updateType = ConfigurationUpdateType.Added;
            }
            
            // Listeners get the new configuration after both maps have been written, so lookups
            // made from a handler already see it.
            ConfigurationUpdated.Invoke(watermarkKey, updateType, config);
        }
        
        public IconWatermarksConfiguration GetConfigurationByKey(string watermarkKey)
        {
            // Unknown keys give null rather than throwing.
            return !_watermarkKeyToConfigurationMap.ContainsKey(watermarkKey) ? null : 
                _watermarkKeyToConfigurationMap[watermarkKey];
        }
        
        public void RemoveConfigurationByKey(string watermarkKey)
        {
            if (_watermarkKeyToConfigurationMap.ContainsKey(watermarkKey))
            {
                var removedConfig = _watermarkKeyToConfigurationMap[watermarkKey];
                var watermarkName = removedConfig.WatermarkName;
                _watermarkKeyToConfigurationMap.Remove(watermarkKey);
                _log.Info($"Icon Watermark Configuration for watermark key '{watermarkKey}' and watermark name {watermarkName} has been removed.");
                // The removed configuration is passed on, because listeners pick their events by
                // its types.
                ConfigurationUpdated(watermarkKey, ConfigurationUpdateType.Removed, removedConfig);
            }
        }
        
        public Size GetWatermarkSize(string watermarkKey, int reelEngineId)
        {
            // Unknown keys give Size.Empty. For a known key, reelEngineId must be below the reel
            // engine count used when its sizes were computed, or the array index throws.
            return !_watermarkKeyToSizesMap.ContainsKey(watermarkKey) ? Size.Empty : 
                _watermarkKeyToSizesMap[watermarkKey][reelEngineId];
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The facade publishes this event with the key when a configuration names a detector
            // type that no detector handles, and the handler then removes that key.
            _subscription = _eventBusSubscriber.Subscribe<string>("BRITEVEX.IconWatermarks", "InvalidConfiguration", RemoveConfigurationByKey);
        }

        protected override void OnDispose()
        {
            _subscription.DisposeIfNotNull();
            base.OnDispose();
        }

        private Size[] CalculateIconWatermarkSize(float watermarkSizeAspectRatio)
        {
            // The array length is ReelEngineCount as it stands at the time of the update.
            var watermarkSizes = new Size[_iconWatermarksReelEngineProxy.ReelEngineCount];
            // A ratio of zero or below gives Size.Empty for every engine instead of dividing.
            if (watermarkSizeAspectRatio <= 0)
            {
                for (var reelEngineId = 0; reelEngineId < _iconWatermarksReelEngineProxy.ReelEngineCount; reelEngineId++)
                {
                    watermarkSizes[reelEngineId] = Size.Empty;
                }
            }
            else
            {
                    
                for (var reelEngineId = 0; reelEngineId < _iconWatermarksReelEngineProxy.ReelEngineCount; reelEngineId++)
                {
                    var reelEngineConfig = _iconWatermarksReelEngineProxy.AllReelEngineConfigs[reelEngineId];
                    // Each size is square: both sides are the symbol's X size divided by the ratio
                    // and truncated to int. For example, a symbol width of 200 with a ratio of 3
                    // gives 66 by 66.
                    watermarkSizes[reelEngineId] = new Size((int)(reelEngineConfig.SymbolSize.X / watermarkSizeAspectRatio), 
                        (int)(reelEngineConfig.SymbolSize.X / watermarkSizeAspectRatio));
                }
            }

            return watermarkSizes;
        }

        private bool IsConfigurationValid(IconWatermarksConfiguration configuration)
        {
            // Valid only when the configuration is not null, every string field is non-empty, the
            // ratio is above zero and both trigger-name arrays have at least one entry.
            if (configuration != null && !(string.IsNullOrEmpty(configuration.WatermarkName) || 
                  string.IsNullOrEmpty(configuration.Location) || string.IsNullOrEmpty(configuration.AnimationType) || 
                  string.IsNullOrEmpty(configuration.DetectorType) || 
                  string.IsNullOrEmpty(configuration.StaticResourceProviderType) ||
                  string.IsNullOrEmpty(configuration.AnimationResourceProviderType) || 
                  string.IsNullOrEmpty(configuration.AnimationConfiguration) ||
                  string.IsNullOrEmpty(configuration.DetectorConfiguration) ||
                  configuration.WatermarkSizeAspectRatio <= 0 || configuration.AnimationTriggerNames == null || 
                  configuration.AnimationTriggerNames.Length == 0 || 
                  configuration.ShowWatermarkTriggerNames == null || configuration.ShowWatermarkTriggerNames.Length == 0))
            {
                return true;
            }

            return false;
        } 
    }
}
