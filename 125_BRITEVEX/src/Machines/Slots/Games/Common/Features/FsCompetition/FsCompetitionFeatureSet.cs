/*
 * Assembles the free-spins competition feature from four parts: a detector that decides when it
 * applies, a data builder and an action source that share the free-spins game field ids, and a
 * resource monitor for the scatter tally scene.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FsCompetition
{
    public class FsCompetitionFeatureSet : FeatureSetBase
    {
        private readonly int[] _freeSpinsGameFieldIds;
        private readonly int[] _alternateModeFsModeIds;

        /// <summary>
        /// alternateModeFsModeIds may be null, and only the data builder receives it.
        /// </summary>
        public FsCompetitionFeatureSet(int[] freeSpinsGameFieldIds, int[] alternateModeFsModeIds = null)
        {
            _freeSpinsGameFieldIds = freeSpinsGameFieldIds;
            _alternateModeFsModeIds = alternateModeFsModeIds;
        }

        public override string Id => FsCompetitionFeatureConstants.CompetitionFeatureId;

        /// <summary>
        /// Fires only during free spins, and then only unless the last-round, start-slot and bonus
        /// detectors all return true at once. Under AnyReturnsTrue, any one inverted check
        /// returning true is the same as not all three being true.
        /// </summary>
        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new CompositeFeatureDetector(new FeatureDetectorBase[]
                {
                    new IsFreeSpinsFeatureDetector(), 
                    new CompositeFeatureDetector(new FeatureDetectorBase[]
                        {
                            new InvertDetector(new WasFreeSpinsLastRoundDetector()),
                            new InvertDetector(new StartSlotFeatureDetector()),
                            new InvertDetector(new IsBonusDetector())
                        }, ConditionMode.AnyReturnsTrue)
                }, ConditionMode.AllReturnTrue);
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new FsCompetitionDataBuilder(_freeSpinsGameFieldIds, _alternateModeFsModeIds);
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new FsCompetitionActionSource(_freeSpinsGameFieldIds);
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            return new SimpleResourceMonitor(FsCompetitionFeatureConstants.ScatterTallyPath);
        }
    }
}
