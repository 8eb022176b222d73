/*
 * Builds jackpot win anticipation data for personal jackpots. Won jackpot ids come from
 * Personal_JPStart triggers, and a delayed jackpot is recognised by the feature type string
 * "DELAYED_PERSONAL_JACKPOT". Each anticipation also asks to hide the jackpot one id lower.
 */
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.JackpotWinAnticipation;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace BRITEVEX.Machines.Games.Game502.Slot.JackpotWinAnticipation
{
    public class SweetToothJackpotWinAnticipationDataBuilder : JackpotWinAnticipationDataBuilder
    {
        /// <summary>
        /// Kept here because the base constructor receives only the minor and grand jackpot ids.
        /// </summary>
        private readonly int _majorJackpotId;

        public SweetToothJackpotWinAnticipationDataBuilder(int maxJackpotRestoringItems, int minorJackpotId, int majorJackpotId, int grandJackpotId, FeaturesType delayFeatureType) : 
            base(maxJackpotRestoringItems, minorJackpotId, grandJackpotId, delayFeatureType, null, false)
        {
            _majorJackpotId = majorJackpotId;
        }

        protected override bool IsFeatureTypeDelayedJackpot(string featureType)
        {
            return featureType == "DELAYED_PERSONAL_JACKPOT";
        }

        /// <summary>
        /// Returns one id per Personal_JPStart trigger, in trigger order with duplicates kept;
        /// other win types are skipped, and an empty array gives an empty list.
        /// </summary>
        protected override List<int> GetWonJackpots(NreFeaturesTrigger[] featureTrigger)
        {
            var wonJackpots = new List<int>();
            foreach (var triggerInfo in featureTrigger)
            {
                if (triggerInfo.WinType == FeaturesType.Personal_JPStart)
                {
                    wonJackpots.Add(GetJackpotId(triggerInfo));
                }
            }
            return wonJackpots;
        }

        private int GetJackpotId(NreFeaturesTrigger featuresTrigger)
        {
            // The id is the first run of digits in the jackpot type, so "jp3" gives 3. Values[0]
            // must be an NrePersonalJackpotWon, and a type with no digits makes Convert.ToInt32
            // throw.
            return Convert.ToInt32(Regex.Match(((NrePersonalJackpotWon)featuresTrigger.Values[0]).jackpotType, @"\d+").Value);
        }
        
        protected override void HidePreviousAnimByCondition(List<JackpotWinAnticipationInfo> anticipationAnimations, int jackpotId)
        {
            // For jackpotId 2 this adds a Hide for jackpot 1; jackpot 0 has no lower id, so
            // nothing is added.
            var prevJackpotId = jackpotId - 1;
            if (prevJackpotId >= 0)
            {
                anticipationAnimations.Add(new JackpotWinAnticipationInfo(prevJackpotId, JackpotAnimationState.Hide, null, string.Empty));
            }
        }
    }
}
