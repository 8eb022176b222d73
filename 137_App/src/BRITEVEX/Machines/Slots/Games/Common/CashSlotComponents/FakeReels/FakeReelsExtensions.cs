// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FakeReels.FakeReelsExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FakeReels
{
    public static partial class FakeReelsExtensions
    {
        public static dynamic GetRespinMode(this global::BRITEVEX.Machines.Networking.Model.SpinResponseEx self, global::BRITEVEX.Machines.Games.Game520.ISlotComponents520Configuration arg0) => default;
    }
}
