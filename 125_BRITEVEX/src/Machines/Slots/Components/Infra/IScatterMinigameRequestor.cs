/*
 * Asynchronous mini-game request for a selected index. It takes a function that derives a win
 * amount from the response and an optional cheat that defaults to SpinCheat.None.
 */
using System;
using System.Threading.Tasks;
using SF.Common.Model.Game;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Components.Infra
{
    public interface IScatterMinigameRequestor
    {
        Task<SpinMiniGameWinResponse> DoRequest(int selectedIndex,
            Func<SpinMiniGameWinResponse, double> winAmountFunc,
            SpinCheat cheat = SpinCheat.None);
    }
}
