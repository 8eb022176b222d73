/*
 * Extends the reels jackpot popup event with a read-only active game field index, set by the
 * constructor alongside the base jackpot index and prize pool.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot;

namespace BRITEVEX.Machines.Games.Game480.Slot.Popups
{
    public class CashSquadReelsJackpotShowPopupEventInfo : ReelsJackpotShowPopupEventInfo
    {
        public readonly int ActiveGameField;

        public CashSquadReelsJackpotShowPopupEventInfo(int jackpotIndex, double prizePool, int activeGameField) : base(jackpotIndex, prizePool)
        {
            ActiveGameField = activeGameField;
        }
    }
}
