// Stand-in written from the program's callers: Games.Game403.Bonus.MammothBonusScenario is used here but not held by this program.

namespace Games.Game403.Bonus
{
    public partial class MammothBonusScenario
    {
    }
}
