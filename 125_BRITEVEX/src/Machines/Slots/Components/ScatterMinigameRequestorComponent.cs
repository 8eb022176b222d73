/*
 * Sends the player's scatter minigame pick to the server and returns the win response, or null
 * when there is none. DoRequest runs ScatterRequestCommand with the component's game id, stop
 * token and global view context. A cancelled result bubbles an OpenArenaEvent. An invalid result
 * or a thrown cancellation yields null. A completed result goes to BalanceDeltaCalculatorComponent
 * with the caller's win-amount selector and is then returned.
 */
using System;
using System.Threading.Tasks;
using EventBus.Extensions;
using SF.Common.Model.Game;
using BRITEVEX.EventBusExtensions.Events;
using BRITEVEX.Machines.Networking.API;
using BRITEVEX.Machines.Networking.Common;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Components.Balance;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.Machines.Utils;

namespace BRITEVEX.Machines.Slots.Components
{
    public class ScatterMinigameRequestorComponent : SlotComponentBase, IScatterMinigameRequestor
    {
        private readonly ScatterRequestCommand _scatterRequestCommand;
        private readonly BalanceDeltaCalculatorComponent _deltaCalculator;

        public ScatterMinigameRequestorComponent(
            ScatterRequestCommand scatterRequestCommand,
            BalanceDeltaCalculatorComponent deltaCalculator)
        {
            _scatterRequestCommand = scatterRequestCommand;
            _deltaCalculator = deltaCalculator;
        }

        /// <summary>
        /// Callers must handle a null result. winAmountFunc may be null; then the balance step is
        /// skipped but the response is still returned.
        /// </summary>
        public async Task<SpinMiniGameWinResponse> DoRequest(
            int selectedIndex,
            Func<SpinMiniGameWinResponse, double> winAmountFunc,
            SpinCheat cheat = SpinCheat.None)
        {
            try
            {
                MachinesRequestResult<SpinMiniGameWinResponse> result = await _scatterRequestCommand.Execute(
                    selectedIndex,
                    GameId,
                    StopToken,
                    GlobalViewContext,
                    cheat);
                
                if (result.IsCancelled)
                {
                    DispatchBubblingEvent(OpenArenaEvent.Default);
                    return null;
                }
                
                if (result.IsInvalid)
                {
                    return null;
                }

                if (result.IsCompleted && winAmountFunc != null)
                {
                    _deltaCalculator.CalculateScatterBalance(result.Result, winAmountFunc);
                }

                // Reached for completed results and for any other state that is neither cancelled
                // nor invalid.
                return result.Result;
            }
            catch (OperationCanceledException)
            {
                // A thrown cancellation, unlike a cancelled result, returns null without
                // dispatching OpenArenaEvent.
                return null;
            }
        }
    }
}
