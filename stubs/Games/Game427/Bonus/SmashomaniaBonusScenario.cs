// Stand-in written from the program's callers: Games.Game427.Bonus.SmashomaniaBonusScenario is used here but not held by this program.

namespace Games.Game427.Bonus
{
    public partial class SmashomaniaBonusScenario
    {
    }
}
