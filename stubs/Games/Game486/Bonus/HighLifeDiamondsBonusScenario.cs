// Stand-in written from the program's callers: Games.Game486.Bonus.HighLifeDiamondsBonusScenario is used here but not held by this program.

namespace Games.Game486.Bonus
{
    public partial class HighLifeDiamondsBonusScenario
    {
    }
}
