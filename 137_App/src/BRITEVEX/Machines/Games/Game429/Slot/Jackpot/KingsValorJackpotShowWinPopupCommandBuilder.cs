// Stand-in: machine 429's own jackpot win popup builder is not in the tree; the plain reels-jackpot win popup, its scene the
// path pattern the machine gives filled with the won jackpot's index.
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot;
using BRITEVEX.TextValueFormatter.Contracts;

namespace BRITEVEX.Machines.Games.Game429.Slot.Jackpot
{
    public class KingsValorJackpotShowWinPopupCommandBuilder : JackpotShowWinPopupCommandBuilder
    {
        private readonly string _popupPathPattern;

        public KingsValorJackpotShowWinPopupCommandBuilder(string popupPathPattern)
        {
            _popupPathPattern = popupPathPattern;
        }

        protected override string GetPopupPath(ReelsJackpotShowPopupEventInfo info)
        {
            return string.Format(_popupPathPattern, info.JackpotIndex);
        }
    }
}
