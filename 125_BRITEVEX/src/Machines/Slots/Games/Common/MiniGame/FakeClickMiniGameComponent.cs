/*
 * Runs a mini game with no real picking. On start it sends a single request with item id 0 and
 * turns the response into a win amount through the win source. It then shows the subclass's final
 * popup, shares if the player chose to, and applies the win to the displayed amounts. Last, it
 * finishes the feature and dispatches a ScatterMinigameEndedEvent. After each await the flow
 * checks a cancellation token and stops silently if it is set. A null response sends the player
 * back to the lobby and ends the flow.
 */
using BRITEVEX.Contracts.Arena;
using BRITEVEX.GameSharing.API.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Balance;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.ManualBalance;
using BRITEVEX.RegistrationReminders.API.Model;
using BRITEVEX.Sharing.API.Command;
using SF.Common.View;
using Core;
using System;
using System.Threading.Tasks;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.CommonViews.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.MiniGame
{
    public abstract class FakeClickMiniGameComponent : PickerMiniGameComponentBase
    {
        protected FakeClickMiniGameComponent(Monosyne.Game game, ScatterMinigameRequestorComponent scatterMinigameRequestor, IOverlayFactory overlayFactory)
            : base(game, scatterMinigameRequestor, overlayFactory)
        {
        }

        protected override void OnStartMiniGame(SpinResponseEx currentResponse,SpinResponseEx previousRespons)
        {
            ProccessFakeClickMiniGame();
        }

        /// <summary>
        /// Is async void, so OnStartMiniGame returns at once while the request, popup and sharing
        /// continue in the background.
        /// </summary>
        protected virtual async void ProccessFakeClickMiniGame()
        {
            var response = await ProccessFakeClick();
            if (response == null)
                return;

            // The default win source is ScatterWinSource.AllValues; subclasses can change it by
            // overriding GetScatterWinSource.
            var winAmount = GetScatterWinSource().Invoke(response);

            if (DisposeToken.IsCancellationRequested)
            {
                return;
            }

            // The dispose token is checked after the request and after the popup; the stop token
            // is checked after sharing.
            var result = await ShowFinalPopupCore(winAmount);

            if (DisposeToken.IsCancellationRequested)
            {
                return;
            }

            await ProccessSharing(winAmount, result, CurrentResponse.ShareTokens);

            if (StopToken.IsCancellationRequested)
            {
                return;
            }

            ProccessFinishMiniGame(winAmount, StateMachine.MakeRequest.CurrentResponse.WinType, response);
        }

        protected virtual void ProccessFinishMiniGame(double winAmount, WinType winType, SpinMiniGameWinResponse response)
        {
            DoFinishMiniGame();

            // The event total is the spin's win plus the mini game win; for example, a spin win of
            // 100 and a mini game win of 40 dispatch 140.
            var dispatchEventCommand = new DispatchEventCommand(GameEnvironment.SlotEventDispatcher, 
                new ScatterMinigameEndedEvent(0,
                    StateMachine.MakeRequest.CurrentResponse.WinAmount + winAmount,
                    winType));
            dispatchEventCommand.Execute();
        }

        protected virtual async Task<SpinMiniGameWinResponse> ProccessFakeClick(int itemId = 0)
        {
            var response = await SendRequest(itemId, GetScatterWinSource());

            if (response == null)
            {
                // A null response sends the player back to the lobby with
                // ArenaDestination.NextGame, and the null return makes the caller stop.
                new BackToLobbyCommand(GameEnvironment.SlotEventDispatcher, ArenaDestination.NextGame).Execute();
                return null;
            }

            return response;
        }

        protected virtual Func<SpinMiniGameWinResponse, double> GetScatterWinSource()
        {
            return ScatterWinSource.AllValues;
        }

        protected Task<OperationResult<SharingPopupResult>> ShowFinalPopupCore(double winAmount)
        {
            // The game view context is set before the popup is shown, so the popup appears in that
            // context.
            base.SetViewContext(GameViewContext);

            return ShowFinalPopup(winAmount);
        }

        protected Task ShareWinAmount(double winAmount, ShareTokenProvider shareTokens)
        {
            var data = new MiniBonusGameSharing(winAmount, shareTokens.GetShareTokenForEvent(MiniBonusGameSharing.Event));
            // The returned task completes only when whichever handler receives the SlotShareEvent
            // sets this source's result.
            var result = new TaskCompletionSource<ShareResult>();
            var sharingEvent = new SlotShareEvent(result, data, RegistrationReminderTriggers.Bonus);
            GameEnvironment.SlotEventDispatcher.Dispatch(sharingEvent);
            return result.Task;
        }

        protected virtual void SetWinAmount(double winAmount)
        {
            // The win amount event carries the scatter spin's win plus the mini game win, while
            // the balance event carries only the mini game win.
            Parent.DispatchDivingEvent(new ManualWinAmountEvent(StateMachine.Scatter.CurrentResponse.WinAmount + winAmount));
            Parent.DispatchDivingEvent(new ManualBalanceEvent(winAmount));
        }

        protected abstract Task<OperationResult<SharingPopupResult>> ShowFinalPopup(double winAmount);

        protected async Task ProccessSharing(double winAmount, OperationResult<SharingPopupResult> result, ShareTokenProvider shareTokens)
        {
            // If the popup result is not completed, nothing is shared and the win is not applied.
            if (result.IsCompleted)
            {
                if (result.Result == SharingPopupResult.Share)
                {
                    await ShareWinAmount(winAmount, shareTokens);
                    if (StopToken.IsCancellationRequested)
                    {
                        return;
                    }
                }
                // The win is applied whether or not the player shared, unless a stop was requested
                // during sharing.
                SetWinAmount(winAmount);
            }
        }
    }
}
