/*
 * Decides whether a watermark is drawn on a given icon. Configurations whose detector type is
 * "silverLion_watermarksByPositionDetector" are parsed from JSON into position-to-value maps and
 * kept per watermark key. These are updated through configuration storage events. For icons on the
 * visible reels, the decision is whether the icon's short position is a key of that map. For icons
 * with a negative line index, it is handed to a fake reels provider that is created at
 * initialization and advanced each time the reels stop.
 */
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using JsonParser.Implementation;
using SF.Common.Dto;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Detectors;
using System;
using System.Collections.Generic;
using System.Linq;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.MAAS.Machines.Components.SilverLionCG.Watermarks
{
    public class SilverLionWatermarksDetectorComponent :
        SlotComponentBase,
        IIconWatermarksDetector
    {
        private readonly IIconWatermarksConfigurationStorage _iconWatermarksConfigurationStorage;
        /// <summary>
        /// Built in OnInitialize from the start-game and current responses. It must exist before
        /// any fake reel icon is checked.
        /// </summary>
        private SilverLionWatermarksFakeReelsProvider _watermarksFakeReelsProvider;

        private List<IDisposable> _subscriptions = new List<IDisposable>();

        #region IIconWatermarks

        public string Type => "silverLion_watermarksByPositionDetector";

        /// <summary>
        /// Parsed detector configuration per watermark key, filled only from events whose detector
        /// type equals Type.
        /// </summary>
        protected Dictionary<string, SilverLionWatermarksDetectorConfigurationDto> Configurations = new Dictionary<string, SilverLionWatermarksDetectorConfigurationDto>();

        #endregion

        public List<int> IconPositions { get; private set; } = new List<int>();

        #region Constructors and destructors

        public SilverLionWatermarksDetectorComponent(IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage)
        {
            _iconWatermarksConfigurationStorage = iconWatermarksConfigurationStorage;
        }

        #endregion

        #region IIconWatermarks

        public bool ShouldRenderWatermark(
            string watermarkKey,
            int reelEngineId,
            int reelId,
            int lineId,
            int iconId,
            uint enumIndex)
        {
            // An unknown key returns false before the line check, so fake reel icons also need a
            // configured key.
            if (!Configurations.ContainsKey(watermarkKey))
            {
                return false;
            }

            var configuration = Configurations[watermarkKey];
            if (lineId < 0)
            {
                // For fake reel icons the stored positions are not consulted; only the provider's
                // random remainders and the current response decide.
                return _watermarksFakeReelsProvider.ShouldRenderWatermarkOnFakeReelIcon(CurrentResponse, enumIndex);
            }

            if (configuration.PositionsWithValues.Count > 0)
            {
                var shortIconPosition = SilverLionWatermarksUtils.GetShortIconPosition(
                    reelEngineId,
                    reelId,
                    lineId);
                return configuration.PositionsWithValues.Keys.Contains(shortIconPosition);
            }

            return false;
        }

        #endregion

        #region SlotComponentBase

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _iconWatermarksConfigurationStorage.ConfigurationUpdated += OnConfigurationUpdated;
            _watermarksFakeReelsProvider = new SilverLionWatermarksFakeReelsProvider(StartGameResponse, CurrentResponse);
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Each exit of the stop state moves the fake reel marks on by one spin. The handler is
            // attached only between OnStart and OnStop.
            StateMachine.Stop.ParamedExited += OnStopExited;
        }

        protected override void OnStop()
        {
            base.OnStop();

            StateMachine.Stop.ParamedExited -= OnStopExited;
        }

        private void OnStopExited(SpinResponseEx current, SpinResponseEx previous)
        {
            _watermarksFakeReelsProvider.OnReelsStop(current);
        }

        protected override void OnDispose()
        {
            _iconWatermarksConfigurationStorage.ConfigurationUpdated -= OnConfigurationUpdated;

            _subscriptions.DisposeAll();
            _subscriptions.Clear();

            base.OnDispose();
        }

        #endregion

        #region Internal

        private void OnConfigurationUpdated(
            string watermarkKey,
            ConfigurationUpdateType type,
            IconWatermarksConfiguration iconWatermarksConfiguration)
        {
            // Removal is handled before the detector type check, so it needs no type match. A key
            // that is not present is ignored.
            if (type == ConfigurationUpdateType.Removed)
            {
                if (Configurations.ContainsKey(watermarkKey))
                {
                    Configurations.Remove(watermarkKey);
                }
                return;
            }

            if (Type != iconWatermarksConfiguration.DetectorType)
            {
                return;
            }

            switch (type)
            {
                case ConfigurationUpdateType.Added:
                    // An Added event for an existing key keeps the configuration already stored.
                    if (!Configurations.ContainsKey(watermarkKey))
                    {
                        Configurations.Add(
                            watermarkKey,
                            JsonConvert
                                .DeserializeObject<SilverLionWatermarksDetectorConfigurationDto>(iconWatermarksConfiguration
                                    .DetectorConfiguration));
                    }
                    break;
                case ConfigurationUpdateType.Updated:
                    // An Updated event overwrites the stored configuration, and also inserts it
                    // when the key was never added.
                    Configurations[watermarkKey] =
                        JsonConvert
                            .DeserializeObject<SilverLionWatermarksDetectorConfigurationDto>(
                                iconWatermarksConfiguration.DetectorConfiguration);
                    break;
            }
        }

        #endregion
    }

    /// <summary>
    /// JSON shape shared with the updater and the view updater component. Keys are short icon
    /// positions and values are the summed coin values of each icon's trigger.
    /// </summary>
    public class SilverLionWatermarksDetectorConfigurationDto : IDto
    {
        public Dictionary<int, double> PositionsWithValues;
    }
}
