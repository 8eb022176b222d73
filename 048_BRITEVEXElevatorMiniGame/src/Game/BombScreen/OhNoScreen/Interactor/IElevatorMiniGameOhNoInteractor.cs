/*
 * Oh no screen logic: an async bomb confirmation and extra pick payment loading, plus checks for
 * gems availability and amount, last level and tutorial.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.ElevatorMiniGame.Game.BombScreen.OhNoScreen.Interactor
{
    internal interface IElevatorMiniGameOhNoInteractor
    {
        Task<Unit> BombConfirmation(CancellationToken stopToken);
        Task<Unit> LoadExtraPickPaymentOption(CancellationToken token);
        bool IsGemsAvailable();
        bool IsLastLevel();
        double GetGemsAmount();
        bool IsTutorial();
    }
}
