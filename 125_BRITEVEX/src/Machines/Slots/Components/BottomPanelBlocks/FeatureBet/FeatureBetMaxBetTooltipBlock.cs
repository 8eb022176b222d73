/*
 * Makes the max-bet tooltip show the composite total bet computed from the bet manager's maximum
 * total bet. Everything else about the tooltip is left to the base block.
 */
using Monosyne;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.FeatureBet
{
    public class FeatureBetMaxBetTooltipBlock : MaxBetTooltipBlock
    {
        private readonly ICompositeTotalBet _compositeTotalBet;

        public FeatureBetMaxBetTooltipBlock(
            Game game, 
            IMaxBetTooltip tooltip, 
            BetManager betManager,
            ICompositeTotalBet compositeTotalBet) : base(game, tooltip, betManager)
        {
            _compositeTotalBet = compositeTotalBet;
        }

        protected override double GetTooltipValue()
        {
            // The composite value is recomputed on every request, so it follows the current
            // maximum total bet.
            return _compositeTotalBet.GetCompositeTotalBet(BetManager.MaxTotalBet);
        }
    }
}
