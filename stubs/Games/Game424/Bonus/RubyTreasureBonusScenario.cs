// Stand-in written from the program's callers: Games.Game424.Bonus.RubyTreasureBonusScenario is used here but not held by this program.

namespace Games.Game424.Bonus
{
    public partial class RubyTreasureBonusScenario
    {
    }
}
