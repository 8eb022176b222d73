/*
 * Adapts the click-driven mini game to the mystery-symbol feature with mini-game id 12. The final
 * popup is skipped, the win amount is sent down the parent's node tree as a WinAmountEvent, and on
 * finish the scatter-minigame-ended event is dispatched at once while DoFinishMiniGame follows
 * about one second later.
 */
using System.Threading.Tasks;
using Core;
using SF.Common.View;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.MiniGame;

namespace BRITEVEX.Machines.Slots.Games.Game370.Slot
{
    class FancyCatsMysterySymbolMiniGameComponent : FakeClickMiniGameComponent
    {
        public FancyCatsMysterySymbolMiniGameComponent(
            Monosyne.Game game,
            ScatterMinigameRequestorComponent scatterMinigameRequestor,
            IOverlayFactory overlayFactory)
            : base(game, scatterMinigameRequestor, overlayFactory)
        {
        }

        protected override string MiniGameName => "Mystery Symbol MiniGame WinAmount";
        protected override int[] MiniGameIds => new[] { 12 };

        protected override Task<OperationResult<SharingPopupResult>> ShowFinalPopup(double winAmount)
        {
            // Returns an already completed Cancel result, so no popup appears and the caller
            // continues without waiting.
            return Task.FromResult(new OperationResult<SharingPopupResult>(SharingPopupResult.Cancel));
        }

        protected override void ProccessFinishMiniGame(double winAmount, WinType winType, SpinMiniGameWinResponse response)
        {
            // Not awaited: the async void helper returns at its first await, so the event below
            // goes out before DoFinishMiniGame runs, and exceptions in the helper never reach this
            // method.
            ProccessDoFinishMiniGame();

            // The win type comes from the server response, not from the winType parameter.
            var command = new DispatchEventCommand(GameEnvironment.SlotEventDispatcher, new ScatterMinigameEndedEvent(0, winAmount, response.WinType));
            command.Execute();
        }

        protected override void SetWinAmount(double winAmount)
        {
            Parent.DispatchDivingEvent(new WinAmountEvent(winAmount, true));
        }

        private async void ProccessDoFinishMiniGame()
        {
            await Task.Delay(1000);
            DoFinishMiniGame();
        }
    }
}
