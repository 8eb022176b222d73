// Stand-in written from the program's callers: Games.Game428.Bonus.RiseOfTheTigerBonusRoundsScenario is used here but not held by this program.

namespace Games.Game428.Bonus
{
    public partial class RiseOfTheTigerBonusRoundsScenario
    {
    }
}
