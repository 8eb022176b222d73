// Stand-in written from the program's callers: Games.Game394.Bonus.BonusScenario is used here but not held by this program.

namespace Games.Game394.Bonus
{
    public partial class BonusScenario
    {
    }
}
