// Stand-in written from the program's callers: Games.Game425.Bonus.FuFuFlipBonusGameScenario is used here but not held by this program.

namespace Games.Game425.Bonus
{
    public partial class FuFuFlipBonusGameScenario
    {
    }
}
