/*
 * Defines the "ProgressiveMeterFeatureId" feature: when the meter triggers, how its data is built
 * and which actions animate it.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ProgressiveMeter;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons;

namespace BRITEVEX.Machines.Slots.Games.Game381.Slot.ProgressiveMeter
{
    public class SecretAgentProgressiveMeterFeatureSet : FeatureSetBase
    {
        public override string Id
        {
            get { return "ProgressiveMeterFeatureId"; }
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            // Triggers on the start slot, or when icon 2 is on the reels during the first free
            // spin or outside free spins. For example, a third free spin showing icon 2 fails the
            // inner check and triggers only if it is the start slot.
            return new CompositeFeatureDetector(
                new StartSlotFeatureDetector(),
                new CompositeFeatureDetector(
                    new ReelsIconIndexFeatureDetector(2), 
                    new CompositeFeatureDetector(
                        new IsFirstFreeSpinFeatureDetector(), 
                        new InvertDetector(new IsFreeSpinsFeatureDetector()), ConditionMode.AnyReturnsTrue
                    ), 
                    ConditionMode.AllReturnTrue
                ), 
                ConditionMode.AnyReturnsTrue
            );
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            // The prize-pool data builder is created with the arguments 0 and 50.
            return new ProgressiveMeterWithPrizePoolDataBuilder(0, 50);
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new SecretAgentProgressiveMeterActionSource();
        }
    }
}
