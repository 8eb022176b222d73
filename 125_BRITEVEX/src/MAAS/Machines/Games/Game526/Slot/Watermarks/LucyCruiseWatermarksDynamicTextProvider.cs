/*
 * Supplies the text shown on a watermark: the coin value stored for an icon's packed position. It
 * keeps a single configuration, replaced on every storage add or update and reset to an empty one
 * on removal. GetWatermarkValue reads from whichever configuration arrived last.
 */
using JsonParser.Implementation;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Heropedia.DynamicTextProvider;
using BRITEVEX.MAAS.Machines.Games.Game526.Slot.Utils;

namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.Watermarks
{
    public class LucyCruiseWatermarksDynamicTextProvider : SlotComponentBase, IIconWatermarksDynamicTextProvider
    {
        private readonly IIconWatermarksConfigurationStorage _iconWatermarksConfigurationStorage;

        public string GetWatermarksGuid => "LucyCruiseDynamicTextProvider";

        /// <summary>
        /// Starts empty, so PositionsWithValues stays null until the first configuration arrives.
        /// </summary>
        protected LucyCruiseWatermarksDetectorConfigurationDto watermarksDto =
            new LucyCruiseWatermarksDetectorConfigurationDto();

        public LucyCruiseWatermarksDynamicTextProvider(
            IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage)
        {
            _iconWatermarksConfigurationStorage = iconWatermarksConfigurationStorage;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _iconWatermarksConfigurationStorage.ConfigurationUpdated += OnConfigurationUpdated;
        }

        protected override void OnDispose()
        {
            _iconWatermarksConfigurationStorage.ConfigurationUpdated -= OnConfigurationUpdated;
            base.OnDispose();
        }

        private void OnConfigurationUpdated(string watermarkKey, ConfigurationUpdateType type,
            IconWatermarksConfiguration iconWatermarksConfiguration)
        {
            // No key or detector type is checked here, so an event for any key replaces or clears
            // this single configuration.
            if (type == ConfigurationUpdateType.Removed)
            {
                watermarksDto = new LucyCruiseWatermarksDetectorConfigurationDto();
                return;
            }

            switch (type)
            {
                case ConfigurationUpdateType.Added:
                case ConfigurationUpdateType.Updated:
                    watermarksDto = JsonConvert
                        .DeserializeObject<LucyCruiseWatermarksDetectorConfigurationDto>(
                            iconWatermarksConfiguration.DetectorConfiguration);
                    break;
            }
        }

        public string GetWatermarkValue(int gameFieldIndex, int reelIndex, int lineIndex)
        {
            var position = LucyCruiseUtils.GetShortIconPosition(gameFieldIndex, reelIndex, lineIndex);
            // The null check covers the empty configuration set at start and after a removal.
            if (watermarksDto.PositionsWithValues != null && watermarksDto.PositionsWithValues.ContainsKey(position))
            {
                // The double is formatted with ToString under the current culture. For example,
                // 2.5 stored at position 123 gives "2.5" where the culture uses a dot.
                return watermarksDto.PositionsWithValues[position].ToString();
            }
            return string.Empty;
        }
    }
}
