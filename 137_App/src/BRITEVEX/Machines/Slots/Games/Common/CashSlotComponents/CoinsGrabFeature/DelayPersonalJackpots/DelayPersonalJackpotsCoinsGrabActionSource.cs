// Written from the program's callers (Game493's GrizzlyKingCoinsGrabFeatureActionSource): the coin-grab action source of the
// cash slots whose personal jackpots are paid later, which no file holds; it keeps the value formatter the win amounts are
// shown with.
using BRITEVEX.TextValueFormatter.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.DelayPersonalJackpots
{
    public class DelayPersonalJackpotsCoinsGrabActionSource : CoinsGrabFeatureActionSource
    {
        public DelayPersonalJackpotsCoinsGrabActionSource(IValueFormatter formatter, bool isJackpotDelayed = false) : base(isJackpotDelayed)
        {
            Formatter = formatter;
        }

        protected IValueFormatter Formatter { get; }
    }
}
