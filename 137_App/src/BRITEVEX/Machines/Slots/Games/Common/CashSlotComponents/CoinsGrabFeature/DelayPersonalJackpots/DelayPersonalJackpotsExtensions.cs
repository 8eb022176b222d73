// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.DelayPersonalJackpots.DelayPersonalJackpotsExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.DelayPersonalJackpots
{
    public static partial class DelayPersonalJackpotsExtensions
    {
        public static bool EqualIgnoringCase(this string self, string jackpotKey) => default;
    }
}
