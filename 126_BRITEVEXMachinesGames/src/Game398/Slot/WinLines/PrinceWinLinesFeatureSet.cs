/*
 * Win-lines feature set that differs from the default only by supplying
 * PrinceWinLinesFeatureDataBuilder, so win-line data leaves out additional icon batches during
 * free spins. It passes null for both base constructor arguments.
 */
namespace BRITEVEX.Machines.Games.Game398.Slot.WinLines
{
    internal class PrinceWinLinesFeatureSet : 
        BRITEVEX.Machines.Slots.Games.Common.Features.FeatureSets.DefaultWinLinesFeatureSet
    {
        protected override BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDataBuilderBase 
            CreateFeatureDataBuilder()
        {
            return new BRITEVEX.Machines.Games.Game398.Slot.WinLines.PrinceWinLinesFeatureDataBuilder();
        }
        
        public PrinceWinLinesFeatureSet() : base(null, null)
        {
            return;
        }
    }
}
