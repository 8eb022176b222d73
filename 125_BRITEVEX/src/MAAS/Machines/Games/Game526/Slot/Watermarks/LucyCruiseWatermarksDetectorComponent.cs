/*
 * Decides, icon by icon, whether a Lucy Cruise watermark is drawn. It keeps one deserialized
 * detector configuration per watermark key, filled from storage events whose detector type matches
 * its Type. It answers ShouldRenderWatermark by checking whether the icon's packed position has a
 * stored value. Icons on fake reels, marked by a negative line id, are answered by a fake-reels
 * provider; that provider is created in OnInitialize and fed each response when the Stop state
 * exits. The updater writes the same detector type string that Type holds, which is what lets its
 * configurations in.
 */
using System.Collections.Generic;
using System.Linq;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.MAAS.Machines.Components.CyroDexCG.Watermarks;
using BRITEVEX.MAAS.Machines.Games.Game526.Slot.Watermarks;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Detectors;
using JsonConvert = JsonParser.Implementation.JsonConvert;

namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.Watermarks
{
    public class LucyCruiseWatermarksDetectorComponent : SlotComponentBase, IIconWatermarksDetector
    {
        private ISlotsComponents526Configuration _configuration;

        protected readonly IIconWatermarksConfigurationStorage _iconWatermarksConfigurationStorage;
        private CyroDexWatermarksFakeReelsProvider _watermarksFakeReelsProvider;
        
        public string Type => "LucyCruiseDetector";
        
        /// <summary>
        /// Keyed by watermark key. Each value holds the packed positions and coin values read from
        /// the DetectorConfiguration JSON.
        /// </summary>
        protected Dictionary<string, LucyCruiseWatermarksDetectorConfigurationDto> Configurations = new Dictionary<string, LucyCruiseWatermarksDetectorConfigurationDto>();


        public LucyCruiseWatermarksDetectorComponent(
            IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage) 
        {
            _iconWatermarksConfigurationStorage = iconWatermarksConfigurationStorage;
        }
        
        public void AddConfiguration(ISlotsComponents526Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Built before the storage subscription, from the start-game and current responses
            // present at initialization.
            _watermarksFakeReelsProvider = 
                new CyroDexWatermarksFakeReelsProvider(StartGameResponse, CurrentResponse);
            _iconWatermarksConfigurationStorage.ConfigurationUpdated += OnConfigurationUpdated;
        }
        
        protected override void OnDispose()
        {
            _iconWatermarksConfigurationStorage.ConfigurationUpdated -= OnConfigurationUpdated;
            base.OnDispose();
        }
        
        protected override void OnStart()
        {
            base.OnStart();
            // Subscribed only between OnStart and OnStop, so stops outside that window never reach
            // the fake-reels provider.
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

        public bool ShouldRenderWatermark(string watermarkKey, int reelEngineId, int reelId, int lineId, int iconId, uint enumIndex)
        {
            // Keys with no stored configuration, including keys for other detector types, never
            // render.
            if (!Configurations.ContainsKey(watermarkKey))
            {
                return false;
            }
            
            var iconWatermarksDto = Configurations[watermarkKey];
            
            
            // A negative line id marks an icon on a fake reel. Its answer depends on the enum
            // index and the current response, not on the stored positions.
            if (lineId < 0)
            {
                return _watermarksFakeReelsProvider.ShouldRenderWatermarkOnFakeReelIcon(CurrentResponse, enumIndex);
            }

            if (iconWatermarksDto.PositionsWithValues.Count > 0)
            {
                var position = LucyCruiseUtils.GetShortIconPosition(reelEngineId, reelId, lineId);
                return iconWatermarksDto.PositionsWithValues.Keys.Contains(position);
            }
            return false;
        }
        
        private void OnConfigurationUpdated(string watermarkKey, ConfigurationUpdateType type, IconWatermarksConfiguration iconWatermarksConfiguration)
        {
            // Removal is handled before the detector-type check, so a removed key is dropped
            // whatever its detector.
            if (type == ConfigurationUpdateType.Removed)
            {
                if (Configurations.ContainsKey(watermarkKey))
                {
                    Configurations.Remove(watermarkKey);
                }
                return;
            }
            
            if(Type != iconWatermarksConfiguration.DetectorType)
                return;
            
            switch (type)
            {
                case ConfigurationUpdateType.Added:
                    // Added leaves an existing entry as it is; only Updated replaces it.
                    if (!Configurations.ContainsKey(watermarkKey))
                    {
                        Configurations.Add(watermarkKey,
                            JsonConvert.DeserializeObject<LucyCruiseWatermarksDetectorConfigurationDto>(
                                iconWatermarksConfiguration.DetectorConfiguration));   
                    }
                    break;
                
                case ConfigurationUpdateType.Updated:
                    Configurations[watermarkKey] = JsonConvert.DeserializeObject<LucyCruiseWatermarksDetectorConfigurationDto>(
                        iconWatermarksConfiguration.DetectorConfiguration);
                    break;
            }
        }
    }
}
