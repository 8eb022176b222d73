/*
 * Supplies the ways-game win-lines feature set with a custom action source that carries the icon
 * id array given at construction into each DefaultWinLinesFeatureActionSource it creates.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureSets;

namespace BRITEVEX.Machines.Games.Game400.Slot
{
    internal class FuHaiWinLinesFeatureSet : WaysWinLinesFeatureSet
    {
        private readonly int[] _specialIconsWithSound;

        /// <summary>
        /// Omitting the argument leaves the field null, and that null is passed on unchanged.
        /// </summary>
        public FuHaiWinLinesFeatureSet(int[] specialIconsWithSound = null)
        {
            _specialIconsWithSound = specialIconsWithSound;
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new DefaultWinLinesFeatureActionSource(_specialIconsWithSound, null);
        }
    }
}
