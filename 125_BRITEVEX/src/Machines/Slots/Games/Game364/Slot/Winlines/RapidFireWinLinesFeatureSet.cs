/*
 * Builds Game364 win lines on top of the default win-lines feature set, with a new detector, data
 * builder and action source. The detector also accepts multiplier triggers, the data builder
 * receives the icon ids given to the constructor, and animations come from the special-icons
 * action source. SlotComponents364 builds it with icon id 2.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureSets;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;

namespace BRITEVEX.Machines.Slots.Games.Game364.Slot.Winlines
{
    public class RapidFireWinLinesFeatureSet : DefaultWinLinesFeatureSet
    {
        private readonly int[] _iconIds;

        /// <summary>
        /// The params array lets callers list icon ids directly, as in
        /// RapidFireWinLinesFeatureSet(2).
        /// </summary>
        public RapidFireWinLinesFeatureSet(params int[] iconIds) : base(null, null)
        {
            _iconIds = iconIds;
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new RapidFireWinLinesFeatureDetector();
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new JackpotIconsWinlinesDataBuilder(_iconIds);
        }

		protected override FeatureActionSourceBase CreateFeatureActionSource()
		{
			return new CustomAnimationBySpecialIconsWinLinesFeatureActionSource();
		}
    }
}
