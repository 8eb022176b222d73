/*
 * Publishes the Lucy Cruise watermark configuration to the shared storage. OnStart builds the full
 * configuration from the current response and the game settings, then stores it under
 * WatermarksKey. After that, each exit of the MakeRequest state rebuilds only the detector JSON
 * from the current response and stores the same configuration object again. The detector and
 * provider type strings written here are what the other watermark components compare with their
 * own Type to accept it. AddConfiguration has to be called before OnStart, since OnStart reads
 * every setting from it.
 */
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.MAAS.Machines.Utils.Extensions;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.SlotoStories;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.MAAS.Machines.Games.Game526.Slot.Utils;

namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.Watermarks
{
    public class LucyCruiseWatermarksUpdaterComponent: SlotComponentBase
    {
        private ISlotsComponents526Configuration _configuration;
        private readonly IIconWatermarksConfigurationStorage _iconWatermarksConfigurationStorage;
        private IconWatermarksConfiguration _watermarksConfiguration;

        public LucyCruiseWatermarksUpdaterComponent(
            IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage)
        {
            _iconWatermarksConfigurationStorage = iconWatermarksConfigurationStorage;
        }

        public void AddConfiguration(ISlotsComponents526Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override void OnStart()
        {
            base.OnStart();
            StateMachine.MakeRequest.ParamedExited += OnMakeRequestExited;

            // Positions and type come from the response that is current at start, so a response
            // loaded before the first request already gets watermarks.
            var watermarksConfig = new LucyCruiseWatermarksDetectorConfigurationDto()
            {
                PositionsWithValues = LucyCruiseUtils.GetPositionsWithValues(CurrentResponse),
                Type = LucyCruiseUtils.GetWatermarksType(CurrentResponse)
            };
            var flyConfig = new SlotoStoriesIconWatermarksFlyConfigurationDTO()
            {
                flyTargetId = _configuration.WatermarksFlyTargetId,
                flyDuration = _configuration.WatermarksFlyDuration,
                bounceScalePercentage = _configuration.WatermarksBounceScalePercentage
            };

            _watermarksConfiguration = new IconWatermarksConfiguration(
                _configuration.WatermarksName,
                "LucyCruiseDetector",
                Newtonsoft.Json.JsonConvert.SerializeObject(watermarksConfig),
                _configuration.WatermarksSizeAspectRatio,
                _configuration.WatermarksLocation,
                _configuration.WatermarksAnimationType,
                Newtonsoft.Json.JsonConvert.SerializeObject(flyConfig),
                new[]
                {
                     $"{SlotState.Regular}_OnSpinResponse"
                },
                new[]
                {
                     string.Empty
                },
                "LucyCruiseSlotResourceProvider",
                "LucyCruiseAnimationResourceProvider"
            );

            _iconWatermarksConfigurationStorage.UpdateConfigurationByKey(_configuration.WatermarksKey, _watermarksConfiguration);
        }
        
        protected override void OnStop()
        {
            base.OnStop();
            StateMachine.MakeRequest.ParamedExited -= OnMakeRequestExited;
        }
        
        private void OnMakeRequestExited(SpinResponseEx current, SpinResponseEx previous)
        {
            var watermarksTypeWithValues = LucyCruiseUtils.GetPositionsWithValues(CurrentResponse);
            var watermarksConfig = new LucyCruiseWatermarksDetectorConfigurationDto()
            {
                PositionsWithValues = watermarksTypeWithValues,
                Type = LucyCruiseUtils.GetWatermarksType(CurrentResponse)
            };
            // Only DetectorConfiguration changes; the name, location, fly settings and provider
            // types stay as set in OnStart.
            _watermarksConfiguration.DetectorConfiguration = Newtonsoft.Json.JsonConvert.SerializeObject(watermarksConfig);

            _iconWatermarksConfigurationStorage.UpdateConfigurationByKey(_configuration.WatermarksKey, _watermarksConfiguration);
        }
    }
}
