/*
 * Reports the personal jackpot feature only on a spin that is not a respin and whose triggers
 * include at least one personal jackpot win.
 */
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.PersonalJackpots
{
    public class PersonalJackpotsWonJackpotFeatureDetector : FeatureDetectorBase
    {
        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            return !featureContext.CurrentResponse.Respin.WasRespin
                   && featureContext.CurrentResponse.FeaturesTrigger.Any(f => f.WinType == FeaturesType.PersonalJackpotWon);
        }
    }
}
