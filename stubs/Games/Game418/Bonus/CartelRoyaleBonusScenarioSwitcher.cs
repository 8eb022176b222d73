// Stand-in written from the program's callers: Games.Game418.Bonus.CartelRoyaleBonusScenarioSwitcher is used here but not held by this program.

namespace Games.Game418.Bonus
{
    public partial class CartelRoyaleBonusScenarioSwitcher
    {
    }
}
