/*
 * Publishes the Silver Lion watermark configuration to the configuration storage under
 * "silverLion_watermarks_key". On start it builds the full configuration, whose detector JSON
 * lists each watermarked icon's short position and coin value from the current response, and
 * stores it. After each exit of the make-request state it rebuilds only that detector JSON and
 * stores the same configuration object again. The detector, view updater and resource provider
 * components react to these storage updates by key or by type.
 */
using Monosyne;
using Newtonsoft.Json;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;
using System;
using XLog;

namespace BRITEVEX.MAAS.Machines.Components.SilverLionCG.Watermarks
{
    public class SilverLionWatermarksUpdaterComponent : SlotComponentBase
    {
        #region Fields

        private Size[] _watermarkSizes;
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(IconWatermarks) + @"|" + nameof(IconWatermarksConfigurationComponent));
        private IDisposable _subscriptionDisposable;
        private readonly IIconWatermarksConfigurationStorage _iconWatermarksConfigurationStorage;
        /// <summary>
        /// Created in OnStart and then reused. Later spins change only its detector JSON, so
        /// OnStart must run before the first make-request exit.
        /// </summary>
        private IconWatermarksConfiguration Configuration;
        #endregion

        public SilverLionWatermarksUpdaterComponent(IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage)
        {
            _iconWatermarksConfigurationStorage = iconWatermarksConfigurationStorage;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            ClearConfiguration();
        }

        protected override void OnStart()
        {
            base.OnStart();

            StateMachine.MakeRequest.ParamedExited += OnMakeRequestExited;

            string configurationDto = JsonConvert.SerializeObject(new SilverLionWatermarksDetectorConfigurationDto()
            {
                PositionsWithValues = SilverLionWatermarksUtils.GetPositionsWithValues(CurrentResponse)
            });
            // The detector type, animation type and static resource provider type strings equal
            // the Type values of the detector, animation stub and resource provider components.
            // Changing one of them stops that component from reacting.
            Configuration = new IconWatermarksConfiguration(
                 "silverLion_watermarks_name",
                 "silverLion_watermarksByPositionDetector",
                 configurationDto,
                 2,
                 "BottomRight",
                 "silverLion_watermarksAnimation",
                 "{}",
                 new []
                 {
                     string.Empty
                 },
                 new []
                 {
                    "Regular_OnSpinResponse"
                 },
                 "SlotResourceProvider",
                 "silverLion_watermarksAnimationResourceProvider"
             );
            _iconWatermarksConfigurationStorage.UpdateConfigurationByKey(
                "silverLion_watermarks_key",
                 Configuration);
        }

        protected override void OnStop()
        {
            base.OnStop();

            StateMachine.MakeRequest.ParamedExited -= OnMakeRequestExited;
        }

        protected override void OnDispose()
        {
            _subscriptionDisposable?.Dispose();

            base.OnDispose();
        }

        #region Internal

        private void OnMakeRequestExited(SpinResponseEx current, SpinResponseEx previous)
        {
            ClearConfiguration();
            var configurationDto = new SilverLionWatermarksDetectorConfigurationDto()
            {
                PositionsWithValues = SilverLionWatermarksUtils.GetPositionsWithValues(CurrentResponse)
            };
            // The stored configuration object is changed in place, and then the storage is told
            // about it again under the same key.
            Configuration.DetectorConfiguration = JsonConvert.SerializeObject(configurationDto);
            _iconWatermarksConfigurationStorage.UpdateConfigurationByKey(
                "silverLion_watermarks_key",
                 Configuration);
        }

        private void ClearConfiguration()
        {
            _watermarkSizes = null;
        }

        #endregion
    }
}
