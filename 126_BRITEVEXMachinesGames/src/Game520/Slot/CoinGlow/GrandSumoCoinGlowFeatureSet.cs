/*
 * Assembles the coin glow feature under the configured CoinGlowFeatureId from four parts. These
 * are the action source that plays the glows, a composite detector wrapping the single coin glow
 * detector, the data builder that picks the glowing icons, and a resource monitor. All four parts
 * receive the same configuration instance.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGlow
{
    public class GrandSumoCoinGlowFeatureSet : FeatureSetBase
    {
        private readonly ISlotComponents520Configuration _configuration;
        
        public override string Id => _configuration.CoinGlowFeatureId;
        
        public GrandSumoCoinGlowFeatureSet(ISlotComponents520Configuration configuration)
        {
            _configuration = configuration;
        }
        
        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new GrandSumoCoinGlowFeatureActionSource(_configuration);
        }
        
        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new CompositeFeatureDetector(
                new FeatureDetectorBase[] { new GrandSumoCoinGlowFeatureDetector(_configuration) }
            );
        }
        
        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new GrandSumoCoinGlowFeatureDataBuilder(_configuration);
        }
        
        /// <summary>
        /// Watches the same CoinGlowResourcePath that the action source loads in its reel-0 start
        /// set.
        /// </summary>
        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            return new SimpleResourceMonitor(_configuration.CoinGlowResourcePath);
        }
    }
}
