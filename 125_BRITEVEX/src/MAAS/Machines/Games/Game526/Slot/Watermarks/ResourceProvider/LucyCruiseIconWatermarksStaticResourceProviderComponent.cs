/*
 * Provides the static watermark node for an icon. Storage events whose static provider type equals
 * Type go to a LucyCruiseWatermarksResourceProvider built in OnInitialize. GetWatermarkNode reads
 * the stored detector configuration for the key and picks the child named by its Type string. As a
 * result, every icon under one key gets the same node id, whatever its position.
 */
using JsonParser.Implementation;
using Monosyne.Scene.V3;
using Newtonsoft.Json;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Static;
using JsonConvert = Newtonsoft.Json.JsonConvert;

namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.Watermarks.ResourceProvider
{
    public class LucyCruiseIconWatermarksStaticResourceProviderComponent : SlotComponentBase,
        IIconWatermarksStaticResourceProvider
    {
        private readonly IIconWatermarksConfigurationStorage _iconWatermarksConfigurationStorage;

        public string Type => "LucyCruiseSlotResourceProvider";

        /// <summary>
        /// Used when the resource provider is built in OnInitialize, so it has to be set before
        /// then.
        /// </summary>
        public string ResourcePath = string.Empty;
        /// <summary>
        /// Example: a detector Type of "2" selects child "watermark_2".
        /// </summary>
        public string WatermarkPattern = "watermark_{0}";
        private LucyCruiseWatermarksResourceProvider _resourceProvider;

        public LucyCruiseIconWatermarksStaticResourceProviderComponent(
            IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage
        )
        {
            _iconWatermarksConfigurationStorage = iconWatermarksConfigurationStorage;
        }

        public AbstractNode GetWatermarkNode(
            string watermarkKey,
            int reelEngineId,
            int reelId,
            int lineId,
            int iconId)
        {
            // The stored configuration is read on every call, so storage must already hold one for
            // the key.
            var dto = JsonConvert
                .DeserializeObject<LucyCruiseWatermarksDetectorConfigurationDto>(_iconWatermarksConfigurationStorage
                    .GetConfigurationByKey(watermarkKey).DetectorConfiguration);
            
            // Null when the key has no resource node or it has no child with that id.
            return _resourceProvider
                .GetWatermarkNode(watermarkKey)
                ?.FindById(string.Format(WatermarkPattern, dto.Type));
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _resourceProvider = new LucyCruiseWatermarksResourceProvider(SceneFactory, ResourcePath);
            _iconWatermarksConfigurationStorage.ConfigurationUpdated += OnConfigurationStorageUpdate;
        }

        protected override void OnDispose()
        {
            _iconWatermarksConfigurationStorage.ConfigurationUpdated -= OnConfigurationStorageUpdate;
            _resourceProvider.Dispose();
            base.OnDispose();
        }

        private void OnConfigurationStorageUpdate(string watermarkKey, ConfigurationUpdateType type,
            IconWatermarksConfiguration iconWatermarksConfiguration)
        {
            // Events for other static providers, or arriving once DisposeToken is cancelled, are
            // ignored.
            if (iconWatermarksConfiguration.StaticResourceProviderType != Type ||
                DisposeToken.IsCancellationRequested)
                return;

            _resourceProvider.OnConfigurationStorageUpdate(watermarkKey, type, iconWatermarksConfiguration);
        }
    }
}
