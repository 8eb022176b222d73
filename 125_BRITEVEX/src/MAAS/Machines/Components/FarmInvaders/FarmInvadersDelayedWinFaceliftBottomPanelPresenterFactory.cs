/*
 * Builds the FarmInvaders total-win presenter for the bottom panel in place of the base one,
 * wiring in the base regular and free-spin win calculators. It passes ShouldUpdateWinManually as
 * the end-spins condition. That condition picks spins where a wild icon lands and no wild
 * dynamic-icon-replacement feature is triggered.
 */
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;
using BRITEVEX.Machines.Utils;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;

namespace BRITEVEX.MAAS.Machines.Components.FarmInvaders
{
    public class FarmInvadersDelayedWinFaceliftBottomPanelPresenterFactory : DelayedWinFaceliftBottomPanelPresenterFactory
    {
        public override IShowTotalWinInfoPresenter CreateShowTotalWinInfoPresenter()
        {
            return new FarmInvadersTotalWinInfoPresenter( BottomPanel, BottomPanelComponent, 
                                                          BottomPanel.FramePulse, BetManager, GameEnvironment.SlotState, 
                                                          ShouldUpdateWinManually )
                .SetRegularWinAmountCalculator( CalculateRegularWin )
                .SetFreeSpinsWinAmountCalculator( CalculateFreeSpins );
        }

        /// <summary>
        /// Icon ids that ShouldUpdateWinManually looks for among the response icons.
        /// </summary>
        private static readonly int[] _wildIconIds = {13, 14}; 
        
        private static bool ShouldUpdateWinManually( SpinResponseEx response )
        {
            var isNotDynamicIconReplacement = !response.FeaturesTrigger.Any(
                f => f.TriggerType == "DYNAMIC_ICON_REPLACEMENT" && f.WinType == GameNRE.Model.FeaturesType.Wild );

            var isGotWildOnTheReel = response.Icons.Any( x => _wildIconIds.Contains( x.IconId ) );

            // Example: a wild on the reels with no DYNAMIC_ICON_REPLACEMENT wild trigger gives
            // true. If that trigger is present, the result is false whatever icons landed.
            return isNotDynamicIconReplacement && isGotWildOnTheReel;
        }
    }
}
