// Stand-in written from the program's callers: Games.Game396.Bonus.CloverAdventureBonusScenario is used here but not held by this program.

namespace Games.Game396.Bonus
{
    public partial class CloverAdventureBonusScenario
    {
    }
}
