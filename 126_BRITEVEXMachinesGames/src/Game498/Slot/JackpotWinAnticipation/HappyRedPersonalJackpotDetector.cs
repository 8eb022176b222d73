/*
 * Detects the feature when any feature trigger in the current response is a won personal jackpot,
 * using the same helper check as HappyRedJackpotDataBuilder.GetRewards. It returns at the first
 * match, so a response with no triggers, or with no won jackpot among them, gives false.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.PersonalJackpots;

namespace BRITEVEX.Machines.Games.Game498.Slot.JackpotWinAnticipation
{
    public class HappyRedPersonalJackpotDetector : FeatureDetectorBase
    {
        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            foreach (var featureTrigger in featureContext.CurrentResponse.FeaturesTrigger)
            {
                var wonPersonalJackpot = PersonalJackpotsHelper.FeatureTriggersContainsWonJackpot(featureTrigger);

                if (wonPersonalJackpot)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
