namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Detectors
{
    using System;
    using System.Collections.Generic;
    using global::BRITEVEX.Machines.Slots.Components;
    using Configurations;
    using Configurations.Storage;
    using Core.Utils;
    using global::EventBus;
    using JsonConvert = JsonParser.Implementation.JsonConvert;
    using Newtonsoft.Json;
    using XLog;

    /// <summary>
    /// Base class for all <see cref="IIconWatermarksDetector"/> implementation.
    /// </summary>
    /// <typeparam name="T">Configuration class <see cref="IconWatermarksConfiguration"/>.</typeparam>
    public abstract class IconWatermarkDetectorComponentBase<T> : SlotComponentBase, IIconWatermarksDetector
    {
        /// <summary>
        /// Log of this class.
        /// </summary>
        private readonly Logger _log = LogManager.Default.GetLogger("IconWatermarks|IconWatermarkDetectorComponentBase");

        /// <summary>
        /// Maps watermark's key to its detector configuration.
        /// </summary>
        private readonly Dictionary<string, T> _watermarkKeyToConfigurationMap = new Dictionary<string, T>();

        /// <summary>
        /// State storage, that allows to access watermark's configurations by it's key.
        /// </summary>
        private readonly IIconWatermarksConfigurationStorage _iconWatermarksConfigurationStorage;

        /// <summary>
        /// Provides functionality to publish inside game.
        /// </summary>
        private readonly IEventBusPublisher _eventBusPublisher;

        /// <summary>
        /// Gets reel engine related information.
        /// </summary>
        private readonly IIconWatermarksReelEngineProxy _iconWatermarksReelEngineProxy;

        /// <summary>
        /// Contains complex to simple indexes maps.
        /// </summary>
        private Dictionary<int, int>[] _symbolComplexIndexToIndexMap = Array<Dictionary<int, int>>.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="IconWatermarkDetectorComponentBase{T}"/> class.
        /// </summary>
        /// <param name="iconWatermarksConfigurationStorage">State storage, that allows to access watermark's configurations by it's key.</param>
        /// <param name="eventBusPublisher">Provides functionality to publish inside game.</param>
        /// <param name="iconWatermarksReelEngineProxy">Gets reel engine related information.</param>
        protected IconWatermarkDetectorComponentBase(IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage, IEventBusPublisher eventBusPublisher, IIconWatermarksReelEngineProxy iconWatermarksReelEngineProxy)
        {
            this._iconWatermarksConfigurationStorage = iconWatermarksConfigurationStorage;
            this._eventBusPublisher = eventBusPublisher;
            this._iconWatermarksReelEngineProxy = iconWatermarksReelEngineProxy;
        }

        /// <summary>
        /// Gets type of <see cref="IIconWatermarksDetector"/> implementation 
        /// and mapped to <see cref="IconWatermarksConfiguration.DetectorType"/>.
        /// </summary>
        public abstract string Type { get; }

        /// <summary>
        /// Defines that detetctor's implementation should show watermark for specific <see cref="ReelEngine"/> entities.
        /// </summary>
        /// <param name="watermarkKey">Mapped to prepared <see cref="IconWatermarksConfiguration"/> key.</param>
        /// <param name="reelEngineId">Reel engine id.</param>
        /// <param name="reelId">Reel id inside reel engine.</param>
        /// <param name="lineId">Win line id, index inside reel.</param>
        /// <param name="iconId">Icon id.</param>
        /// <param name="configuration">Watermark configuration.</param>
        /// <param name="isFakeReelIcon">Indicates that icon from fake reel, not from main reel, not appeared on winning line.</param>
        /// <param name="enumIndex">Icon enumeration inside reel.</param>
        /// <returns>True if should show watermark, false otherwise. </returns>
        protected abstract bool ShouldRenderWatermarkInternal(string watermarkKey, int reelEngineId, int reelId, int lineId, int iconId, T configuration, bool isFakeReelIcon, uint enumIndex = 0);

        /// <summary>
        /// Check that deserialized configration can be used to show icon watermarks.
        /// </summary>
        /// <param name="watermarkKey">Mapped to prepared <see cref="IconWatermarksConfiguration"/> key.</param>
        /// <param name="configuration">Wather mark configuration.</param>
        /// <returns>True if <see cref="ShouldRenderWatermarkInternal"/> could be used.</returns>
        protected virtual bool IsConfigurationValid(string watermarkKey, T configuration)
        {
            return true;
        }

        /// <summary>
        /// Defines that detetctor's implementation should show watermark for specific <see cref="ReelEngine"/> entities.
        /// </summary>
        /// <param name="watermarkKey">Mapped to prepared <see cref="IconWatermarksConfiguration"/> key.</param>
        /// <param name="reelEngineId">Reel engine id.</param>
        /// <param name="reelId">Reel id inside reel engine.</param>
        /// <param name="lineId">Win line id, index inside reel.</param>
        /// <param name="iconId">Icon id.</param>
        /// <param name="enumIndex">Icon enumeration inside reel.</param>
        /// <returns>True if should show watermark, false otherwise. </returns>
        public bool ShouldRenderWatermark(string watermarkKey, int reelEngineId, int reelId, int lineId, int iconId, uint enumIndex = 0)
        {
            if (!this._watermarkKeyToConfigurationMap.ContainsKey(watermarkKey))
            {
                return false;
            }

            iconId = this.ToSimpleIconId(iconId, reelEngineId);

            T configuration = this._watermarkKeyToConfigurationMap[watermarkKey];
            // A line id of -1, as sent by the update system, marks an icon on a fake reel.
            bool isFakeReelIcon = lineId == -1;
            return this.ShouldRenderWatermarkInternal(watermarkKey, reelEngineId, reelId, lineId, iconId, configuration, isFakeReelIcon, enumIndex);
        }

        /// <summary>
        /// Initialize component.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            if (string.IsNullOrEmpty(this.Type))
            {
                throw new InvalidOperationException("Type for IconWatermark Detector is not specified.");
            }

            this._iconWatermarksConfigurationStorage.ConfigurationUpdated += this.OnConfigurationStorageUpdate;
            // Must run before ShouldRenderWatermark is called; until then the empty array makes
            // ToSimpleIconId throw.
            this._symbolComplexIndexToIndexMap = IconWatermarksDetectorUtils.GetSymbolComplexIndexToSimpleIndexMap(this._iconWatermarksReelEngineProxy);
        }

        /// <summary>
        /// Dispose component.
        /// </summary>
        protected override void OnDispose()
        {
            this._iconWatermarksConfigurationStorage.ConfigurationUpdated -= this.OnConfigurationStorageUpdate;
            base.OnDispose();
        }

        private void OnConfigurationStorageUpdate(string watermarkKey, ConfigurationUpdateType type, IconWatermarksConfiguration iconWatermarksConfiguration)
        {
            // Every detector hears every configuration event; each one handles only the events for
            // its own detector type and ignores them after disposal.
            if (this.Type != iconWatermarksConfiguration.DetectorType || this.DisposeToken.IsCancellationRequested)
            {
                return;
            }

            if (type == ConfigurationUpdateType.Removed)
            {
                // Removing a key that is not present does nothing.
                if (this._watermarkKeyToConfigurationMap.ContainsKey(watermarkKey))
                {
                    this._watermarkKeyToConfigurationMap.Remove(watermarkKey);
                }

                return;
            }

            T configuration;
            try
            {
                configuration = JsonConvert.DeserializeObject<T>(iconWatermarksConfiguration.DetectorConfiguration);
            }
            catch (JsonReaderException ex)
            {
                string errorMessage = "Cannot parse detector configuration for key '" + watermarkKey + "' and watermark name '" + iconWatermarksConfiguration.WatermarkName + "'. Exception: '" + ex.Message + "'";
                this._log.Error(SF.Common.Logging.LogCategory.Machine, errorMessage);
                // Both failures publish InvalidConfiguration with the key so the bad rule is
                // reported, and the previously stored configuration is kept.
                this._eventBusPublisher.Publish("BRITEVEX.IconWatermarks", "InvalidConfiguration", watermarkKey);
                return;
            }

            if (!this.IsConfigurationValid(watermarkKey, configuration))
            {
                string errorMessage = "IconWatermarks configuration for key '" + watermarkKey + "' and watermark name '" + iconWatermarksConfiguration.WatermarkName + "' has wrong detector configuration";
                this._log.Error(SF.Common.Logging.LogCategory.Machine, errorMessage);
                this._eventBusPublisher.Publish("BRITEVEX.IconWatermarks", "InvalidConfiguration", watermarkKey);
                return;
            }

            this.AddOrUpdateConfiguration(watermarkKey, type, configuration);
        }

        private void AddOrUpdateConfiguration(string watermarkKey, ConfigurationUpdateType type, T configuration)
        {
            switch (type)
            {
                // Added for a key that already exists and Updated for a key that does not exist
                // are both ignored; neither case throws.
                case ConfigurationUpdateType.Added when !this._watermarkKeyToConfigurationMap.ContainsKey(watermarkKey):
                    this._watermarkKeyToConfigurationMap.Add(watermarkKey, configuration);
                    break;
                case ConfigurationUpdateType.Updated when this._watermarkKeyToConfigurationMap.ContainsKey(watermarkKey):
                    this._watermarkKeyToConfigurationMap[watermarkKey] = configuration;
                    break;
            }
        }

        private int ToSimpleIconId(int iconId, int reelEngineId)
        {
            if (!this._symbolComplexIndexToIndexMap[reelEngineId].ContainsKey(iconId))
            {
                // Ids without a mapping pass through unchanged, so an id that is already simple
                // works.
                return iconId;
            }

            return this._symbolComplexIndexToIndexMap[reelEngineId][iconId];
        }
    }
}
