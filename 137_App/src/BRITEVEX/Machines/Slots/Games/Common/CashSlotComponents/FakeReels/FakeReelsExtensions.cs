// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FakeReels.FakeReelsExtensions
// is used here but not held by this program: the respin mode of a response as Game520's fake reels ask it (the mode its
// own spin utilities read from the response's FEATURE_MODE state).
using BRITEVEX.Machines.Games.Game520;
using BRITEVEX.Machines.Games.Game520.Slot.Utils;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FakeReels
{
    public static partial class FakeReelsExtensions
    {
        public static int GetRespinMode(this SpinResponseEx self, ISlotComponents520Configuration configuration) =>
            GrandSumoSpinUtils.GetRespinMode(self, configuration);
    }
}
