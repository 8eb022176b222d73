/*
 * On ScatterMinigameEndedEvent, shows the win popup unless free spins are active, then dispatches
 * a MinigameCompleteEvent carrying the current response's minigame id. Process is not awaited, so
 * HandleEvent passes the event on to the base handler while the popup may still be open.
 */
using Core.Controllers.Infra.Events;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification.Utility;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Components.Composite
{
    internal class EndScatterCompositeEventHandler : SlotComponentBase
    {
        private readonly MegaWinPopupComponent _megaWinComponent;

        public EndScatterCompositeEventHandler(MegaWinPopupComponent megaWinComponent)
        {
            _megaWinComponent = megaWinComponent;
        }

        protected override bool HandleEvent(IEvent e)
        {
            var scatterEndedEvent = e as ScatterMinigameEndedEvent;
            if (scatterEndedEvent != null)
            {
                Process(scatterEndedEvent);
            }

            return base.HandleEvent(e);
        }

        private async void Process(ScatterMinigameEndedEvent e)
        {
            // The response object is captured before the popup await, so the minigame id is read
            // from the response that was current when the minigame ended.
            var currentResponse = StateMachine.MakeRequest.CurrentResponse;
            if (!GameEnvironment.SlotState.IsFreespins)
            {
                await _megaWinComponent.ShowPopup(e.WinType, e.WinAmount);
            }
            // Completion is dispatched only after the popup task finishes, or right away during
            // free spins.
            var command = new DispatchEventCommand(GameEnvironment.SlotEventDispatcher, new MinigameCompleteEvent(currentResponse.MinigameId));
            command.Execute();
        }
    }
}
