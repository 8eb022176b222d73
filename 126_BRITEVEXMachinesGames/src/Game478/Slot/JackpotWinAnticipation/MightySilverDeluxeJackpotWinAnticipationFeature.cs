/*
 * Drives this game's jackpot-win anticipation animations by plugging game-specific pieces into the
 * shared anticipation feature. The feature set builds a data builder, a composite detector and an
 * action source. The detector decides when the feature runs. The data builder turns the response's
 * feature triggers into won jackpot ids plus hide steps, and the action source plays them in the
 * named holder. A separate detector reports whether the current response carries an immediate or a
 * delayed personal jackpot state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Games.Game478.Slot.CoinsGrab;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.JackpotWinAnticipation;

namespace BRITEVEX.Machines.Games.Game478.Slot.JackpotWinAnticipation
{
    public class MightySilverDeluxeJackpotWinAnticipationDataBuilder : JackpotWinAnticipationDataBuilder
    {
        private readonly int _majorJackpotId;

        public MightySilverDeluxeJackpotWinAnticipationDataBuilder(int maxJackpotRestoringItems, int minorJackpotId, int majorJackpotId, int grandJackpotId, FeaturesType delayFeatureType) : base(maxJackpotRestoringItems, minorJackpotId, grandJackpotId, delayFeatureType)
        {
            _majorJackpotId = majorJackpotId;
        }

        /// <summary>
        /// Only the exact string "DELAYED_PERSONAL_JACKPOT" counts as a delayed jackpot; any other
        /// spelling or letter case returns false.
        /// </summary>
        protected override bool IsFeatureTypeDelayedJackpot(string featureType)
        {
            return featureType == "DELAYED_PERSONAL_JACKPOT";
        }

        /// <summary>
        /// Walks the triggers in order and keeps only personal-jackpot wins. An empty array gives
        /// an empty list, and two wins of the same jackpot put its id in the list twice.
        /// </summary>
        protected override List<int> GetWonJackpots(NreFeaturesTrigger[] featureTrigger)
        {
            var wonJackpots = new List<int>();

            foreach (var featureTriggers in featureTrigger)
            {
                if (featureTriggers.WinType == FeaturesType.PersonalJackpotWon)
                {
                    wonJackpots.Add(GetJackpotId(featureTriggers));
                }
            }
            
            return wonJackpots;
        }

        private int GetJackpotId(NreFeaturesTrigger featuresTrigger)
        {
            // Takes the first run of digits in the jackpotType of the trigger's first value, so a
            // jackpotType such as "X2" gives 2. The casts expect Values to be an object array
            // whose first item is a NrePersonalJackpotWon. A jackpotType with no digits makes
            // Convert.ToInt32 throw.
            return System.Convert.ToInt32(Regex.Match(((NrePersonalJackpotWon)((object[])featuresTrigger.Values)[0]).jackpotType, @"\d+").Value);
        }

        protected override void HidePreviousAnimByCondition(List<JackpotWinAnticipationInfo> anticipationAnimations, int jackpotId)
        {
            // Hides only the jackpot just below the won one. Winning 3 adds a Hide for 2, while
            // winning 1 gives 0, which fails the check, so nothing is added.
            var prevJackpotId = jackpotId - 1;
            if (prevJackpotId >= 1)
            {
                anticipationAnimations.Add(new JackpotWinAnticipationInfo(prevJackpotId,
                    JackpotAnimationState.Hide));
            }
        }
    }

    public class MightySilverDeluxeJackpotWinAnticipationFeatureSet : JackpotWinAnticipationFeatureSet
    {
        protected readonly int MajorJackpotId;
        
        /// <summary>
        /// Kept so CreateFeatureActionSource can pass the same resource map on to the action source
        /// it creates later.
        /// </summary>
        private Dictionary<int, string> _resourceInfos;

        public MightySilverDeluxeJackpotWinAnticipationFeatureSet(
            Dictionary<int, string> resourceInfos, 
            int maxJackpotRestoringItems,
            int minorJackpotId,
            int majorJackpotId,
            int grandJackpotId,
            FeaturesType delayFeatureType)
            : base(resourceInfos, maxJackpotRestoringItems, minorJackpotId, grandJackpotId, delayFeatureType)
        {
            MajorJackpotId = majorJackpotId;
            _resourceInfos = resourceInfos;
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new MightySilverDeluxeJackpotWinAnticipationDataBuilder(
                MaxJackpotRestoringItems,
                MinorJackpotId, 
                MajorJackpotId,
                GrandJackpotId, 
                DelayFeatureType
            );
        }

        /// <summary>
        /// With ConditionMode.Any the feature runs when any one of these fires: the slot starting,
        /// a trigger of the delay win type, or the end of a respin.
        /// </summary>
        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new CompositeFeatureDetector(new FeatureDetectorBase[]
            {
                new StartSlotFeatureDetector(),
                new FeatureTriggerByWinTypeDetector(DelayFeatureType),
                new MightySilverDeluxeEndRespinFeatureDetector(
                    new FeatureRespinDetectorCommandFactory())
            }, ConditionMode.Any);
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new JackpotWinAnticipationActionSource(_resourceInfos, "jackpot_anticipators_holder");
        }
    }

    public class MightySilverDeluxePersonalJackpotDetector : FeatureDetectorBase
    {
        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            // True when at least one feature state in the current response is a delayed or
            // immediate personal jackpot; a response with no feature states gives false.
            return featureContext.CurrentResponse.FeatureStates.Any(f => IsJackpotWon(f.FeatureType));
        }

        private bool IsJackpotWon(string featureState)
        {
            bool delayed = featureState == "DELAYED_PERSONAL_JACKPOT";
            bool triggered = featureState == "PERSONAL_JACKPOT";
            return delayed || triggered;
        }
    }
}
