/*
 * A max-bet presenter that, on a click, turns on the Lines feature in the bet manager before
 * running the base max-bet handling.
 */
using BRITEVEX.Contracts.Property;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    public class TurnOnFeatureLinesDisableOnFsMaxBetPresenter : DisableOnFsMaxBetPresenter
    {
        private readonly BetManager _betManager;

        public TurnOnFeatureLinesDisableOnFsMaxBetPresenter(
            BottomPanelItemFactory factory,
            IMaxBetButton maxBet,
            MaxBetTooltipBlock tooltip,
            IReelStateProvider reelStateProvider,
            BetManager betManager,
            IPropertyProvider propertyProvider,
            BottomPanelSounds bottomPanelSounds,
            MachinesEventAggregator eventAggregator)
            : base(factory, maxBet, tooltip, reelStateProvider, betManager, propertyProvider, bottomPanelSounds, eventAggregator)
        {
            _betManager = betManager;
        }

        protected override void MaxBetOnMaxBetClick()
        {
            // The bitwise OR adds Lines and leaves any other supported features set. Setting it
            // first means the base handler runs with lines already supported.
            _betManager.SupportedFeatures |= global::BRITEVEX.Machines.Features.Lines;
            base.MaxBetOnMaxBetClick();
        }
    }
}
