// Stand-in written from the program's callers: BRITEVEX.ContributiveBonus.Api.JackpotStageData is used here but not held by this program.

namespace BRITEVEX.ContributiveBonus.Api
{
    public partial class JackpotStageData
    {
        public JackpotStageData() { }
        public JackpotStageData(int level, double progress, double nextStageReward) { }
    }
}
