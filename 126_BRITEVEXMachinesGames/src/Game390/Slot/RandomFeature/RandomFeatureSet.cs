/*
 * Defines the "Random Feature" set by supplying its detector, data builder, action source and
 * resource monitor to the base class. Each of them is given the icon indexes passed to the
 * constructor. The Id string must match the one the game components use in IsFeatureAvailable and
 * GetAnimationById. The monitored resource paths are the same two scene objects that the action
 * source loads.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.FastCash;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Games.Game390.Slot.RandomFeature {
    internal class RandomFeatureSet : FeatureSetBase  {
        public override string Id => "Random Feature";

        private readonly int[] _iconIndexes;

        /// <summary>
        /// The same icon index array is shared by the detector and the data builder.
        /// </summary>
        public RandomFeatureSet( params int[] iconIndexes ) {
            _iconIndexes = iconIndexes;
        }

        protected override FeatureDetectorBase CreateFeatureDetector() {
            return new ReelsIconIndexFeatureDetector( _iconIndexes );
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder() {
            return new FastCashFeatureDataBuilder( 1, _iconIndexes );
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource() {
            return new RandomFeatureActionSource();
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor() {
            // These paths must match the ones requested in RandomFeatureActionSource, or its
            // resource lookups will not be covered.
            return new SimpleResourceMonitor( new[] {
                "slot/popups/jackPotfeature/scene.object",
                "slot/popups/randomFeature/scene.object" } );
        }
    }
}
