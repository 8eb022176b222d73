/*
 * Decides whether the coin glow feature runs for a response. It runs on a regular spin, and on any
 * spin whose TotalFreeSpins is above zero.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGlow
{
    public class GrandSumoCoinGlowFeatureDetector : FeatureDetectorBase
    {
        private readonly ISlotComponents520Configuration _configuration;
        
        public GrandSumoCoinGlowFeatureDetector(ISlotComponents520Configuration configuration)
        {
            _configuration = configuration;
        }
        
        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            return featureContext.CurrentResponse.Spin.WasRegularSpin || featureContext.CurrentResponse.Spin.TotalFreeSpins > 0;
        }
    }
}
