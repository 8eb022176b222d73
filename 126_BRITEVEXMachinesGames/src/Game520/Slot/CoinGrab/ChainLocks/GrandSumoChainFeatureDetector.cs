/*
 * Runs the chain lock feature on any response that either was a respin or says the next spin will
 * be one. This covers the spin that leads into the respins as well as the respins themselves.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.ChainLocks
{
    internal class GrandSumoChainFeatureDetector : FeatureDetectorBase
    {
        private readonly ISlotComponents520Configuration _configuration;

        public GrandSumoChainFeatureDetector(ISlotComponents520Configuration configuration)
        {
            _configuration = configuration;
        }
        
        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            return featureContext.CurrentResponse.Respin.WasRespin || featureContext.CurrentResponse.Respin.NextSpinWillBeRespin;
        }
    }
}
