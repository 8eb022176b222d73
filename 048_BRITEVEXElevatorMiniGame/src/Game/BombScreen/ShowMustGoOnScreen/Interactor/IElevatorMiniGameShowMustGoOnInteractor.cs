/*
 * Show must go on screen logic: it counts levels until one without bombs, reports gems, and loads
 * bomb confirmation and extra pick payment asynchronously.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.ElevatorMiniGame.Game.BombScreen.ShowMustGoOnScreen.Interactor
{
    internal interface IElevatorMiniGameShowMustGoOnInteractor
    {
        int GetLevelsCountTillLevelWithoutBombs();
        double GetGemsAmount();
        bool IsGemsAvailable();

        Task<Unit> BombConfirmation(CancellationToken stopToken);
        Task<Unit> LoadExtraPickPaymentOption(CancellationToken token);
    }
}
