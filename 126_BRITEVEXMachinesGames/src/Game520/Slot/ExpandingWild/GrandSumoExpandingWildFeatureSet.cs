/*
 * Wires the expanding wild feature for this game by overriding the base feature set's factory
 * methods for its detector, action source and data builder. The shared configuration goes to the
 * detector and the data builder, which need the base game and free spin expanded icon ids.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild;

namespace BRITEVEX.Machines.Games.Game520.Slot.ExpandingWild
{
    public class GrandSumoExpandingWildFeatureSet : ExpandingWildFeatureSet
    {
        private readonly ISlotComponents520Configuration _configuration;

        public GrandSumoExpandingWildFeatureSet( ISlotComponents520Configuration configuration, int expandingIconId, int expandedIconId, int reelEngineId, string resourcePath, bool combinations = true )
            : base( expandingIconId, expandedIconId, reelEngineId, resourcePath, combinations )
        {
            _configuration = configuration;
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            // Detection combines the game's expanding wild check, which also gets the combinations
            // flag, with the not-start-slot detector.
            return new CompositeFeatureDetector(
                new GrandSumoExpandingWildDetector( _configuration, ExpandingIconId, Combinations ),
                new NotStartSlotFeatureDetector() );
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            // The action source gets only the resource path and the reel engine id, not the
            // configuration.
            return new GrandSumoExpandingWildFeatureActionSource( ResourcePath, ReelEngineId );
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new GrandSumoExpandingWildFeatureDataBuilder( _configuration, ExpandingIconId, ExpandedIconId );
        }
    }
}
