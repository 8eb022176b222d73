// Stand-in written from the program's callers: Games.Game392.Bonus.Civiltreasures2BonusScenario is used here but not held by this program.

namespace Games.Game392.Bonus
{
    public partial class Civiltreasures2BonusScenario
    {
    }
}
