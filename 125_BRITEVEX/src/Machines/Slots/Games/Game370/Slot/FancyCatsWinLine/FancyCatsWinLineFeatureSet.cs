/*
 * Replaces the default win-lines feature set's action source and data builder with the versions in
 * this folder, which change framed-line animation and line-config selection.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureSets;

namespace BRITEVEX.Machines.Slots.Games.Game370.Slot.FancyCatsWinLine
{
    class FancyCatsWinLineFeatureSet : DefaultWinLinesFeatureSet
    {
        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new FancyCatsWinLineFeatureActionSource();
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new FancyCatsWinLinesDataBuilder();
        }
    }
}
