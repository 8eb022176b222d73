/*
 * A conditional max-bet presenter whose condition is the spin's NextSpinWillBeFreeSpin flag. The
 * base end-of-spins handling is skipped when the next spin will be a free spin.
 */
using BRITEVEX.Contracts.Property;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    public class DisableOnFsMaxBetPresenter : ConditionalMaxBetPresenter
    {
        public DisableOnFsMaxBetPresenter(BottomPanelItemFactory factory, IMaxBetButton maxBet, MaxBetTooltipBlock tooltip, IReelStateProvider reelStateProvider, BetManager betManager, IPropertyProvider propertyProvider, BottomPanelSounds bottomPanelSounds, MachinesEventAggregator eventAggregator) : base(factory, maxBet, tooltip, reelStateProvider, betManager, propertyProvider, bottomPanelSounds, eventAggregator, GetEndSpinCondition)
        {
        }

        private static bool GetEndSpinCondition(SpinResponseEx spinResponseEx)
        {
            // Dereferences the stored response, so it needs a spin response to have arrived before
            // spins end.
            return spinResponseEx.Spin.NextSpinWillBeFreeSpin;
        }
    }
}
