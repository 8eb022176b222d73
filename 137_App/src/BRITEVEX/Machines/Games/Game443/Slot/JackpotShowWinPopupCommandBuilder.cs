// Stand-in: machine 443's own jackpot win popup builder is not in the tree; the plain reels-jackpot win popup. needRepeat is
// stored only.
using BRITEVEX.TextValueFormatter.Contracts;

namespace BRITEVEX.Machines.Games.Game443.Slot
{
    public class JackpotShowWinPopupCommandBuilder : BRITEVEX.TextValueFormatter.Contracts.JackpotShowWinPopupCommandBuilder
    {
        private readonly bool _needRepeat;

        public JackpotShowWinPopupCommandBuilder(IValueFormatter formatter, bool needRepeat) : base(formatter)
        {
            _needRepeat = needRepeat;
        }
    }
}
