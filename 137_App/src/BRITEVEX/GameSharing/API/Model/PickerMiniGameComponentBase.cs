// Written from the program's callers: BRITEVEX.GameSharing.API.Model.PickerMiniGameComponentBase is used here but not held by this program.
// The pick minigame base of FakeClickMiniGameComponent: DefaultPickerMiniGameComponent's flow without the minigame manager.
using System;
using System.Threading.Tasks;
using Core.Controllers.Infra.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using BRITEVEX.SlotEventDispatcher.EventData;

namespace BRITEVEX.GameSharing.API.Model
{
    /// <summary>
    /// Reacts only to slot-state events whose IntEventData value is listed in MiniGameIds. A start
    /// event records the id and calls OnStartMiniGame. An end event resets the id and calls
    /// OnEndMiniGame only if a start was seen. A subclass ends its flow by calling
    /// DoFinishMiniGame.
    /// </summary>
    public abstract class PickerMiniGameComponentBase : SlotComponentBase
    {
        protected readonly Random GameRandom;
        protected readonly ScatterMinigameRequestorComponent ScatterMinigameRequestor;
        protected readonly global::SF.Common.View.IOverlayFactory OverlayFactory;
        /// <summary>
        /// -1 means no listed mini-game is running; the field takes the start event's value and is
        /// reset by the end event.
        /// </summary>
        protected int MiniGameId = -1;
        /// <summary>
        /// Keeps OnEndMiniGame from running for an end event with no matching start, and a repeated
        /// end event runs it at most once.
        /// </summary>
        private bool _started;

        protected abstract string MiniGameName { get; }
        protected abstract int[] MiniGameIds { get; }

        protected PickerMiniGameComponentBase(Monosyne.Game game, ScatterMinigameRequestorComponent scatterMinigameRequestor, global::SF.Common.View.IOverlayFactory overlayFactory)
        {
            // A null game leaves GameRandom null.
            GameRandom = game?.Random;
            ScatterMinigameRequestor = scatterMinigameRequestor;
            OverlayFactory = overlayFactory;
        }

        protected override bool HandleEvent(IEvent e)
        {
            // Events that are not slot-state events, carry no IntEventData, or carry a value
            // outside MiniGameIds go on to the base handler.
            if (e is SlotStateBaseEvent slotEvent && slotEvent.Data is IntEventData data && Array.IndexOf(MiniGameIds, data.Value) > -1)
            {
                if (slotEvent.Id.Equals("MinigameStartedEvent"))
                {
                    MiniGameId = data.Value;
                    _started = true;
                    OnStartMiniGame(slotEvent.CurrentResponse, slotEvent.PreviousResponse);
                    // Start and end events for a listed id return false here and are never passed
                    // to the base handler.
                    return false;
                }

                if (slotEvent.Id.Equals("MinigameEndedEvent"))
                {
                    MiniGameId = -1;
                    if (_started)
                    {
                        _started = false;
                        OnEndMiniGame();
                    }
                    return false;
                }
            }

            return base.HandleEvent(e);
        }

        protected abstract void OnStartMiniGame(SpinResponseEx currentResponse, SpinResponseEx previousRespons);

        protected virtual void OnEndMiniGame() { }

        protected void DoFinishMiniGame()
        {
            StateMachine.Resume();
        }

        /// <summary>
        /// Hands itemId and the win selector to the requestor and returns its task unchanged.
        /// </summary>
        protected Task<SpinMiniGameWinResponse> SendRequest(int itemId, Func<SpinMiniGameWinResponse, double> scatterWinSource)
        {
            return ScatterMinigameRequestor.DoRequest(itemId, scatterWinSource);
        }
    }
}
