/*
 * Supplies the win-line parts of a feature set by overriding the base class's factory methods to
 * return a WinLinesFeatureDetector, a WinLinesDataBuilder and a
 * DefaultWinLinesFeatureActionSource. Of these three, only the action source receives the optional
 * icon arrays given at construction.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.WinLines;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FeatureSets
{
    public class DefaultWinLinesFeatureSet : FeatureSetBase
    {
        protected readonly int[] SpecialIconsWithSound;
        protected int[] TallIcons;
              
        /// <summary>
        /// Both arrays may be left null; they are stored as given and passed to the action source
        /// unchanged.
        /// </summary>
        public DefaultWinLinesFeatureSet(int[] specialIconsWithSound = null, int[] tallIcons = null)
        {
            SpecialIconsWithSound = specialIconsWithSound;
            TallIcons = tallIcons;
        }

        public override string Id => "Win Lines";
        public override bool ShouldWriteLog => false;

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new WinLinesFeatureDetector();
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new WinLinesDataBuilder();
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new DefaultWinLinesFeatureActionSource(SpecialIconsWithSound, TallIcons);
        }

    }
}
