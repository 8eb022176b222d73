// Stand-in written from the program's callers: BRITEVEX.ContributiveBonus.Api.ContributiveBonusInitIndicatorConfiguration is used here but not held by this program.

namespace BRITEVEX.ContributiveBonus.Api
{
    public partial class ContributiveBonusInitIndicatorConfiguration
    {
        public ContributiveBonusInitIndicatorConfiguration() { }
        public ContributiveBonusInitIndicatorConfiguration(global::ReelsEngine.BaseGame.WaitAction waitAction, double totalBet, string arg2, int arg3, string arg4) { }
    }
}
