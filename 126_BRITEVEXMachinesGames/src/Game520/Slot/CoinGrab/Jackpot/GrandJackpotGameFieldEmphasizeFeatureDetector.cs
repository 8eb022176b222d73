/*
 * Runs the grand jackpot emphasis feature on every response that was a respin or is followed by
 * one, and on no other response.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.Jackpot
{
    internal class GrandJackpotGamefieldEmphasizeFeatureDetector : FeatureDetectorBase
    {
        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            return featureContext.CurrentResponse.Respin.WasRespin || featureContext.CurrentResponse.Respin.NextSpinWillBeRespin;
        }
    }
}
