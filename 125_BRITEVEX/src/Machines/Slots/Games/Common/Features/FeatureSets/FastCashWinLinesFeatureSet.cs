/*
 * Reuses the win-line feature set and keeps its detector, but swaps in a data builder that
 * receives IconIndexes and an action source built without arguments.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FeatureSets
{
    public class FastCashWinLinesFeatureSet : DefaultWinLinesFeatureSet
    {
        public int[] IconIndexes;

        /// <summary>
        /// Calling base() leaves the special-sound and tall icon arrays null, and the replaced
        /// action source factory never passes them on.
        /// </summary>
        public FastCashWinLinesFeatureSet(params int[] iconIndexes) : base()
        {
            IconIndexes = iconIndexes;
        }
        
        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new FastCashWinLinesFeatureDataBuilder(IconIndexes);
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new FastCashWinLinesFeatureActionSource();
        }
    }
}
