/*
 * Answers, for one icon slot, which watermark keys should be drawn, by asking the detector
 * registered for each key's detector type. The constructor indexes the detectors by their Type
 * once. Between OnInitialize and OnDispose, the key list follows the configuration storage through
 * its ConfigurationUpdated event. Added keys are appended, Updated keys take their new detector
 * type and Removed keys are dropped. A configuration naming an unknown detector type is reported
 * back as InvalidConfiguration.
 */
using System.Collections.Generic;
using System.Linq;
using EventBus;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;
using BRITEVEX.Machines.Slots.Components;
using XLog;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Detectors.Facade
{
    public class IconWatermarksDetectorsFacadeComponent : SlotComponentBase, IIconWatermarksDetectorsFacade
    {
        private static readonly Logger Log =
            LogManager.Default.GetLogger("IconWatermarks|" + nameof(IconWatermarksDetectorsFacadeComponent));
        
        private readonly IIconWatermarksConfigurationStorage _iconWatermarksConfigurationStorage;
        private readonly IEventBusService _eventBusService;
        private readonly IDictionary<string, IIconWatermarksDetector> _detectorTypeToDetectorInstanceMap;
        /// <summary>
        /// Detector types in the order the detectors were injected, used only to check a
        /// configuration's DetectorType.
        /// </summary>
        private readonly string[] _existentDetectorTypes;
        
        /// <summary>
        /// Keys in the order they were first added, which is the order GetAvailableWatermarkKeys
        /// returns them in.
        /// </summary>
        private readonly IList<string> _watermarkKeys = new List<string>();
        private readonly IDictionary<string, string> _watermarkKeyToDetectorTypeMap = new Dictionary<string, string>();

        public IconWatermarksDetectorsFacadeComponent(IEnumerable<IIconWatermarksDetector> iconWatermarksDetectors,
            IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage, IEventBusService eventBusService)
        {
            // The sequence is materialized once so both collections are built from the same
            // detectors.
            var detectors = iconWatermarksDetectors.ToList();
            _existentDetectorTypes = CollectExistentDetectorTypes(detectors);
            _detectorTypeToDetectorInstanceMap = CollectDetectorTypeToInstanceMap(detectors);
            _iconWatermarksConfigurationStorage = iconWatermarksConfigurationStorage;
            _eventBusService = eventBusService;
        }

        public IReadOnlyList<string> GetAvailableWatermarkKeys(int reelEngineId, int reelId, int lineId, int iconId,
            uint enumIndex = 0)
        {
            // A new list is built on every call. Each tracked key's detector decides on its own.
            // With keys A (ByIconId) and B (ByPosition), the result may hold A, B, both or
            // neither, in the order the keys were added.
            var availableWatermarkKeys = new List<string>();
            for (var i = 0; i < _watermarkKeys.Count; i++)
            {
                var watermarkKey = _watermarkKeys[i];
                var detectorType = _watermarkKeyToDetectorTypeMap[watermarkKey];
                // Every tracked key has a detector type that passed the check in
                // OnConfigurationStorageUpdate, and both maps come from the same detectors, so
                // both lookups find an entry.
                if (_detectorTypeToDetectorInstanceMap[detectorType].ShouldRenderWatermark(watermarkKey, reelEngineId, reelId, lineId, iconId, enumIndex))
                {
                    availableWatermarkKeys.Add(watermarkKey);
                }
            }

            return availableWatermarkKeys;
        }

        protected override void OnInitialize()
        {
            _iconWatermarksConfigurationStorage.ConfigurationUpdated += OnConfigurationStorageUpdate;
            base.OnInitialize();
        }

        protected override void OnDispose()
        {
            _iconWatermarksConfigurationStorage.ConfigurationUpdated -= OnConfigurationStorageUpdate;
            base.OnDispose();
        }

        private string[] CollectExistentDetectorTypes(IReadOnlyList<IIconWatermarksDetector> iconWatermarksDetectors)
        {
            var iconWatermarksDetectorTypes = new string[iconWatermarksDetectors.Count];
            for (var i = 0; i < iconWatermarksDetectors.Count; i++)
            {
                var detector = iconWatermarksDetectors[i];
                iconWatermarksDetectorTypes[i] = detector.Type;
            }
            return iconWatermarksDetectorTypes;
        }
        
        private IDictionary<string, IIconWatermarksDetector> CollectDetectorTypeToInstanceMap(IReadOnlyList<IIconWatermarksDetector> iconWatermarksDetectors)
        {
            // Dictionary.Add throws on a repeated key, so two detectors reporting the same Type
            // stop construction.
            var iconWatermarksDetectorTypeToInstanceMap = new Dictionary<string, IIconWatermarksDetector>(iconWatermarksDetectors.Count);
            foreach (var detector in iconWatermarksDetectors)
            {
                iconWatermarksDetectorTypeToInstanceMap.Add(detector.Type, detector);
            }
            return iconWatermarksDetectorTypeToInstanceMap;
        }

        private void OnConfigurationStorageUpdate(string watermarkKey, ConfigurationUpdateType type, IconWatermarksConfiguration iconWatermarksConfiguration)
        {
            // Removal needs no detector-type check, and it is ignored for keys this facade never
            // tracked.
            if (type == ConfigurationUpdateType.Removed)
            {
                if (_watermarkKeyToDetectorTypeMap.ContainsKey(watermarkKey))
                {
                    _watermarkKeyToDetectorTypeMap.Remove(watermarkKey);
                    _watermarkKeys.Remove(watermarkKey);
                }
                
                return;
            }
            
            // A configuration with an unknown type is not tracked. For an Updated key, the earlier
            // detector type stays until the storage, reacting to InvalidConfiguration, raises
            // Removed for that key.
            if (System.Array.IndexOf(_existentDetectorTypes, iconWatermarksConfiguration.DetectorType) == -1)
            {
                var message = $"IconWatermarks configuration for key '{watermarkKey}' and watermark name '{iconWatermarksConfiguration.WatermarkName}' " +
                              $"Watermarks configuration has invalid Detector Type: {iconWatermarksConfiguration.DetectorType}";
                Log.Error(message);
                _eventBusService.Publish("BRITEVEX.IconWatermarks", "InvalidConfiguration", watermarkKey);
                return;
            }
            
            AddOrUpdateConfiguration(watermarkKey, type, iconWatermarksConfiguration);
        }

        private void AddOrUpdateConfiguration(string watermarkKey, ConfigurationUpdateType type, IconWatermarksConfiguration iconWatermarksConfiguration)
        {
            switch (type)
            {
                case ConfigurationUpdateType.Added:
                {
                    // A repeated Added for a key already tracked changes nothing, so a key is
                    // never listed twice.
                    if (!_watermarkKeyToDetectorTypeMap.ContainsKey(watermarkKey))
                    {
                        _watermarkKeyToDetectorTypeMap.Add(watermarkKey, iconWatermarksConfiguration.DetectorType);
                        _watermarkKeys.Add(watermarkKey);
                    }
                } break;
                
                case ConfigurationUpdateType.Updated:
                {
                    // Updated only changes the detector type of keys already tracked, and the key
                    // keeps its place in the list.
                    if (_watermarkKeyToDetectorTypeMap.ContainsKey(watermarkKey))
                    {
                        _watermarkKeyToDetectorTypeMap[watermarkKey] = iconWatermarksConfiguration.DetectorType;
                    }
                } break;
            }
        }
    }
}
