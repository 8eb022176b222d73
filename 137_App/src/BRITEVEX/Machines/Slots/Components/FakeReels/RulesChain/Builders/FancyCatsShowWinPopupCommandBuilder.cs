// Stand-in: machine 370's own jackpot win popup builder is not in the tree; the plain reels-jackpot win popup (the popup's
// own number format).

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public partial class FancyCatsShowWinPopupCommandBuilder : global::BRITEVEX.TextValueFormatter.Contracts.JackpotShowWinPopupCommandBuilder
    {
    }
}
