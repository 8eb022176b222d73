/*
 * Max-bet presenter that passes the lock detector's check to the conditional base as its
 * predicate, and also disables its item at construction when the start-game response already calls
 * for a locked bet, such as when a booster is active or the next spin is a free spin.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;
using BRITEVEX.Contracts.Property;

namespace BRITEVEX.Machines.Games.Game503.Slot.BottomPanel
{
    internal class GetMeAStoryMaxBetPresenter : ConditionalMaxBetPresenter
    {
        public GetMeAStoryMaxBetPresenter(BottomPanelItemFactory factory, IMaxBetButton maxBet, MaxBetTooltipBlock tooltip, IReelStateProvider reelStateProvider, BetManager betManager, IPropertyProvider propertyProvider, BottomPanelSounds bottomPanelSounds, MachinesEventAggregator eventAggregator, LockBetDetector detector, StartGameResponseEx startGame)
            : base(factory, maxBet, tooltip, reelStateProvider, betManager, propertyProvider, bottomPanelSounds, eventAggregator, detector.ShouldLockBet)
        {
            if (detector.ShouldLockBet(startGame))
            {
                Item.Disable();
            }
        }
    }
}
