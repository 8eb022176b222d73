// Stand-in written from the program's callers: Games.Game438.Bonus.UnfortunateMonstersBonusScenario is used here but not held by this program.

namespace Games.Game438.Bonus
{
    public partial class UnfortunateMonstersBonusScenario
    {
    }
}
