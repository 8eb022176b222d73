/*
 * Turns the end of the bonus game into free-spin setup. When a BonusGameEndedEvent arrives, the
 * first two icons of the last bonus response are mapped through
 * LegendOfElementsConstants.MapIconPaytableToPopup. The SIMPLE_FREE_SPINS prize is read as the
 * spin count. A LegendOfElementsStartFreeSpinsEvent is then dispatched downward through Parent,
 * and the count is written into the bonus state machine's current response. Every event, whether
 * handled here or not, still goes on to the base handler.
 */
using Core.Controllers.Infra.Events;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Games.Game355.Slot.Events;

namespace BRITEVEX.Machines.Slots.Games.Game355.Slot.FreeSpins
{
    internal class LegendOfElementsEndBonusEventHandler : EndBonusCompositeEventHandler
    {
        public LegendOfElementsEndBonusEventHandler(CommandFactory commandFactory, MachinesEventAggregator eventAggregator, MegaWinPopupComponent megaWinComponent)
            : base(megaWinComponent, commandFactory, eventAggregator)
        {
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (e is BRITEVEX.Machines.Controllers.Events.BonusGameEndedEvent bonusGameEndedEvent)
            {
                BonusGameEndedEventHandler(bonusGameEndedEvent);
            }

            return base.HandleEvent(e);
        }

        private void BonusGameEndedEventHandler(BRITEVEX.Machines.Controllers.Events.BonusGameEndedEvent bonusGameEndedEvent)
        {
            if (bonusGameEndedEvent.LastBonusResponse != null)
            {
                var response = bonusGameEndedEvent.LastBonusResponse;
                var icons = response.icons;
                // Requires icons to hold at least two entries, and each must be a valid key of
                // MapIconPaytableToPopup.
                var god1 = LegendOfElementsConstants.MapIconPaytableToPopup[icons[0]];
                var god2 = LegendOfElementsConstants.MapIconPaytableToPopup[icons[1]];

                var fsCount = System.Convert.ToInt32(response.GetBonusPrizeValueByType(t => t.type == "SIMPLE_FREE_SPINS"));
                // Dispatched before the response is updated, so listeners get the count from the
                // bonus prize, not from the response.
                Parent.DispatchDivingEvent(new LegendOfElementsStartFreeSpinsEvent(new System.Tuple<int, int, int>(god1, god2, fsCount)));
                UpdateCurrentResponse(fsCount);
            }
            else
            {
                // With a null last response nothing is dispatched and the current response is left
                // unchanged.
                Monosyne.Dev.Log.Debug("END BONUS GAME. PLAY MULTISESSION! GAME OVER on other device");
            }

        }

        private void UpdateCurrentResponse(int fsCount)
        {
            // Mutates the shared bonus response in place: total and remaining free spins both
            // become fsCount, and IsBegin is set to true.
            SpinResponseEx currentResponse = StateMachine.Bonus.CurrentResponse;
            currentResponse.TotalFreeSpins = fsCount;
            currentResponse.FreeSpins.Count = fsCount;
            currentResponse.FreeSpins.IsBegin = true;
        }
    }
}
