// Stand-in written from the program's callers: Games.Game442.Bonus.Crystal.JackpotDestinyBonusScenarioSwitcher is used here but not held by this program.

namespace Games.Game442.Bonus.Crystal
{
    public partial class JackpotDestinyBonusScenarioSwitcher
    {
    }
}
