/*
 * Supplies a text updater for each watermarked icon, carrying the value to show. A map from short
 * icon position to value is rebuilt whenever the configuration storage reports a change to the
 * Silver Lion key. GetViewUpdater looks up icons on the visible reels in that map. Icons with a
 * negative line index instead get a start-game multiplier scaled by the current total bet. A
 * visible icon can only be served after at least one configuration update has set the map.
 */
using BRITEVEX.Machines;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Render.ViewUpdater;
using BRITEVEX.TextValueFormatter.Contracts;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.MAAS.Machines.Components.SilverLionCG.Watermarks.BeforeDrawPreparer
{
    public class SilverLionIconWatermarkViewUpdaterComponent :
        SlotComponentBase,
        IIconWatermarkViewUpdaterProvider
    {
        /// <summary>
        /// One formatter instance is shared by every updater this component creates.
        /// </summary>
        private IValueFormatter _textFormatter = new DefaultRangeFormatContainer();
        private readonly BetManager _betManager;
        private readonly IIconWatermarksConfigurationStorage _iconWatermarksConfigurationStorage;
        /// <summary>
        /// Keyed by short icon position (100 * engine + 10 * reel + line). It is null until the
        /// first configuration update and is replaced as a whole on each update, never edited in
        /// place.
        /// </summary>
        private Dictionary<int, double> watermarksShortPositionWithValue;

        #region Constructors

        public SilverLionIconWatermarkViewUpdaterComponent(BetManager betManager, IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage)
        {
            _betManager = betManager;
            _iconWatermarksConfigurationStorage = iconWatermarksConfigurationStorage;
        }

        #endregion

        #region IIconWatermarkViewUpdaterProvider

        public IIconWatermarkViewUpdater GetViewUpdater(
            int reelEngineId,
            int reelId,
            int lineId,
            int drawId,
            uint enumIndex)
        {
            // A negative line index marks an icon on the fake reels, which has no position in the
            // configuration map.
            if (lineId < 0)
            {
                return GetFakeReelsValue(enumIndex);
            }

            var shortIconPosition = SilverLionWatermarksUtils.GetShortIconPosition(reelEngineId, reelId, lineId);
            // The indexer throws when the position has no entry, so this must only be reached for
            // positions the configuration lists.
            var value = watermarksShortPositionWithValue[shortIconPosition];

            return new SilverLionIconWatermarkViewUpdater(
                _textFormatter,
                value);
        }

        private IIconWatermarkViewUpdater GetFakeReelsValue(uint enumIndex)
        {
            var fakeReelsMultipliersAmount = StartGameResponse.ScatterBucksReelInfos.First().Multipliers.Length;
            // Example: with 20 multipliers and enumIndex 45, 45 % 20 = 5, so the value is TotalBet
            // * Multipliers[5].
            var castedEnumIndex = System.Convert.ToInt32(enumIndex % fakeReelsMultipliersAmount);
            var value = _betManager.TotalBet * StartGameResponse.ScatterBucksReelInfos.First().Multipliers[castedEnumIndex];

            return new SilverLionIconWatermarkViewUpdater(
                _textFormatter,
                value);
        }

        #endregion

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _iconWatermarksConfigurationStorage.ConfigurationUpdated += OnConfigurationStorageUpdate;
        }

        protected override void OnDispose()
        {
            _iconWatermarksConfigurationStorage.ConfigurationUpdated -= OnConfigurationStorageUpdate;

            base.OnDispose();
        }

        protected virtual void OnConfigurationStorageUpdate(
            string watermarkKey,
            ConfigurationUpdateType type,
            IconWatermarksConfiguration iconWatermarksConfiguration)
        {
            // Updates for other keys are ignored. Removal of the Silver Lion key clears the
            // values, and any other update of it is parsed as this detector's configuration.
            if (watermarkKey != "silverLion_watermarks_key")
            {
                return;
            }
            if (type == ConfigurationUpdateType.Removed)
            {
                watermarksShortPositionWithValue = new Dictionary<int, double>();
                return;
            }
            var watermarksDetectorConfigurationDto = JsonParser.Implementation.JsonConvert.DeserializeObject<SilverLionWatermarksDetectorConfigurationDto>(
                iconWatermarksConfiguration
                    .DetectorConfiguration);

            // The new map is filled completely before it is assigned, so GetViewUpdater sees
            // either the old map or the full new one.
            var shortPositionWithValue = new Dictionary<int, double>();
            foreach (var positionWithValue in watermarksDetectorConfigurationDto.PositionsWithValues)
            {
                shortPositionWithValue[positionWithValue.Key] = positionWithValue.Value;
            }

            watermarksShortPositionWithValue = shortPositionWithValue;
        }
    }
}
