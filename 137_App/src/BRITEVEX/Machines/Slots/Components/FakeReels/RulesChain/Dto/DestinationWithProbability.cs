// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto.DestinationWithProbability is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto
{
    public partial class DestinationWithProbability
    {
        public DestinationWithProbability() { }
        public DestinationWithProbability(int addRedIconId, double arg1) { }
    }
}
