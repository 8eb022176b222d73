// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot.ReelsJackpotShowPopupEventInfo is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot
{
    public partial class ReelsJackpotShowPopupEventInfo
    {
        public ReelsJackpotShowPopupEventInfo() { }
        public virtual dynamic JackpotIndex { get; set; }
        public virtual double PrizePool { get; set; }
        public ReelsJackpotShowPopupEventInfo(int jackpotIndex, double arg1) { }
    }
}
