/*
 * Assembles the coins grab icons animation feature for game 518. Its id comes from configuration,
 * and the factory methods supply the action source, data builder, detector and resource monitor
 * that the base feature set uses.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Games.Game518.Slot.CoinsGrab.IconsAnimation
{
    public class WitchinWinsCoinsGrabIconsAnimationFeatureSet : FeatureSetBase
    {
        private readonly ISlotComponents518Configuration _configuration;
        /// <summary>
        /// Read on each access, so it reflects the configuration object's current value.
        /// </summary>
        public override string Id => _configuration.CoinsGrabIconsAnimationFeatureId;

        public WitchinWinsCoinsGrabIconsAnimationFeatureSet(ISlotComponents518Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new WitchinWinsCoinsGrabIconsAnimationActionSource(_configuration);
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new WitchinWinsCoinsGrabIconsAnimationDataBuilder();
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new WitchinWinsCoinsGrabIconsAnimationFeatureDetector(_configuration);
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            // Watches two resource paths taken from configuration: the icons animation and the
            // finish animation popup.
            return new SimpleResourceMonitor(new[] { _configuration.CoinsGrabIconsAnimationPath, _configuration.FinishAnimationPopupPath });
        }
    }
}
