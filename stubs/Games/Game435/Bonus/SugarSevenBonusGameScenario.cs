// Stand-in written from the program's callers: Games.Game435.Bonus.SugarSevenBonusGameScenario is used here but not held by this program.

namespace Games.Game435.Bonus
{
    public partial class SugarSevenBonusGameScenario
    {
    }
}
