// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game398.Bonus.Builders.PrinceBonusActionBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game398.Bonus.Builders
{
    public partial class PrinceBonusActionBuilder
    {
        public PrinceBonusActionBuilder() { }
        public PrinceBonusActionBuilder(dynamic scenario) { }
    }
}
