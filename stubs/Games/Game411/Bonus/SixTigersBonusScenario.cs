// Stand-in written from the program's callers: Games.Game411.Bonus.SixTigersBonusScenario is used here but not held by this program.

namespace Games.Game411.Bonus
{
    public partial class SixTigersBonusScenario
    {
    }
}
