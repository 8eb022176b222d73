// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.AdvancedGambling.SinfulWinsReelsJackpotFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.AdvancedGambling
{
    public partial class SinfulWinsReelsJackpotFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        public SinfulWinsReelsJackpotFeatureSet() { }
        public SinfulWinsReelsJackpotFeatureSet(int[] reelsJackpotIds, int arg1) { }
    }
}
