// Stand-in written from the program's callers: Games.Game395.Bonus.CrazyTrainBonusScenario is used here but not held by this program.

namespace Games.Game395.Bonus
{
    public partial class CrazyTrainBonusScenario
    {
    }
}
