/*
 * When a bonus game ends in room 1, adds the bonus result to the current free-spin response as
 * extra spins before normal end-bonus handling continues. The base handler still receives every
 * event.
 */
using Core.Controllers.Infra.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines.Controllers.Events;

namespace BRITEVEX.Machines.Games.Game265.Slot
{
    internal class LovePandaEndBonusEventHandler : EndBonusCompositeEventHandler
    {
        public LovePandaEndBonusEventHandler(CommandFactory commandFactory, MachinesEventAggregator eventAggregator, MegaWinPopupComponent megaWinComponent) : base(megaWinComponent, commandFactory, eventAggregator)
        {
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (e is BonusGameEndedEvent gameEvent)
            {
                Process(gameEvent);
            }

            // Process runs first, so the base handler already sees the increased spin counts and
            // the updated WinType.
            return base.HandleEvent(e);
        }

        private void Process(BonusGameEndedEvent e)
        {
            SpinResponseEx response = StateMachine.Bonus.CurrentResponse;
            // A missing last bonus response, or any room other than 1, leaves the current response
            // untouched.
            if (response.BonusChoosenRoom != 1 || e.LastBonusResponse == null)
            {
                return;
            }

            // The bonus amount is treated as a spin count. With FreeSpins.Count 5 and an amount of
            // 3, the remaining count becomes 8 and TotalFreeSpins also rises by 3.
            int additionalSpins = System.Convert.ToInt32(e.LastBonusResponse.amount);
            response.FreeSpins.Count += additionalSpins;
            response.TotalFreeSpins += additionalSpins;
            response.WinType = e.WinType;
        }
    }
}
