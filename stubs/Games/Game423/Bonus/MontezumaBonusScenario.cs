// Stand-in written from the program's callers: Games.Game423.Bonus.MontezumaBonusScenario is used here but not held by this program.

namespace Games.Game423.Bonus
{
    public partial class MontezumaBonusScenario
    {
    }
}
