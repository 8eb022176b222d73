/*
 * Assembles the Medusa win-line feature from its data builder and action source. The wild icon
 * given at construction goes only to the action source, and the data builder takes no arguments.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureSets;

namespace BRITEVEX.Machines.Games.Game374.Slot.WinLines
{
    public class MedusaWinLinesFeatureSet : DefaultWinLinesFeatureSet
    {
        private readonly int _wildIcon;

        public MedusaWinLinesFeatureSet(int wildIcon) : base(null, null)
        {
            _wildIcon = wildIcon;
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            // A new builder is created on every call.
            return new MedusaWinLinesDataBuilder();
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new MedusaWinLinesFeatureActionSource(_wildIcon);
        }
    }
}
