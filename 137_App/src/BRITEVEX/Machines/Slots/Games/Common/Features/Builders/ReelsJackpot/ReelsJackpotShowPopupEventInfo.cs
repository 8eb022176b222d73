// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot.ReelsJackpotShowPopupEventInfo
// is used here but not held by this program: what a reels-jackpot popup shows (the won jackpot's index and its prize pool).
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot
{
    public class ReelsJackpotShowPopupEventInfo : IShowPopupEventInfo
    {
        public ReelsJackpotShowPopupEventInfo(int jackpotIndex, double prizePool)
        {
            JackpotIndex = jackpotIndex;
            PrizePool = prizePool;
        }

        public int JackpotIndex { get; }

        public double PrizePool { get; }
    }
}
