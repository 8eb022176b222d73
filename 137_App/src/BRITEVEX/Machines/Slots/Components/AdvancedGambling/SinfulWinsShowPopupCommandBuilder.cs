// Stand-in: machine 375's own jackpot win popup builder is not in the tree; the plain reels-jackpot win popup (the popup's
// own number format).

namespace BRITEVEX.Machines.Slots.Components.AdvancedGambling
{
    public partial class SinfulWinsShowPopupCommandBuilder : global::BRITEVEX.TextValueFormatter.Contracts.JackpotShowWinPopupCommandBuilder
    {
    }
}
