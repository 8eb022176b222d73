// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCashRepeatWinAmount.FastCashFeatureItemInfo is used here but not held by this program.
// One fast-cash icon of a spin: its id, its position, where it stands on the reels and what it is worth.
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCashRepeatWinAmount
{
    public class FastCashFeatureItemInfo
    {
        public FastCashFeatureItemInfo(int iconId, int position, ReelLinePositionIconInfo icon, double iconValue)
        {
            IconId = iconId;
            Position = position;
            IconLocation = icon;
            IconValue = iconValue;
        }

        public int IconId { get; }

        public int Position { get; }

        public ReelLinePositionIconInfo IconLocation { get; }

        public double IconValue { get; }
    }
}
