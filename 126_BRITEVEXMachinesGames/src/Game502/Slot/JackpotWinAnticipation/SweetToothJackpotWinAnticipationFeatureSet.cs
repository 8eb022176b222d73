/*
 * Sets up personal jackpot anticipation for this game. The feature set passes its settings to the
 * base along with the fixed name "anticipators_holder", then creates the game-specific data
 * builder and detector. The detector combines three detectors: one for slot start, one for
 * triggers whose win type is the delay feature type, and one for the end of respins.
 */
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.Features.JackpotWinAnticipation;
using System.Collections.Generic;
using BRITEVEX.Machines.Games.Game502.Slot.CoinsGrab;

namespace BRITEVEX.Machines.Games.Game502.Slot.JackpotWinAnticipation
{
    public class SweetToothJackpotWinAnticipationFeatureSet : JackpotWinAnticipationFeatureSet
    {
        /// <summary>
        /// The base constructor does not take this id, so it is stored here and handed to the data
        /// builder.
        /// </summary>
        protected readonly int MajorJackpotId;
        
        public SweetToothJackpotWinAnticipationFeatureSet(Dictionary<int, string> resourceInfos, int maxJackpotRestoringItems, 
            int minorJackpotId,
            int majorJackpotId, 
            int grandJackpotId, 
            FeaturesType delayFeatureType) : base(resourceInfos, maxJackpotRestoringItems, minorJackpotId, grandJackpotId, delayFeatureType, null, "anticipators_holder", false)
        {
            MajorJackpotId = majorJackpotId;
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            // The other four values come from inherited members that the base constructor call
            // filled in.
            return new SweetToothJackpotWinAnticipationDataBuilder(MaxJackpotRestoringItems, MinorJackpotId, MajorJackpotId, GrandJackpotId, DelayFeatureType);
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new CompositeFeatureDetector(
                new StartSlotFeatureDetector(),
                new FeatureTriggerByWinTypeDetector(DelayFeatureType),
                new SweetToothEndRespinFeatureDetector(new FeatureRespinDetectorCommandFactory()));
        }
    }
}
