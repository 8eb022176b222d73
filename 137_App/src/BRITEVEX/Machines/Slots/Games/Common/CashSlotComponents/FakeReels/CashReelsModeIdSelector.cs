// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FakeReels.CashReelsModeIdSelector is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FakeReels
{
    public partial class CashReelsModeIdSelector
    {
        public static int GetIndependentReelsModeId(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse) => default;
    }
}
