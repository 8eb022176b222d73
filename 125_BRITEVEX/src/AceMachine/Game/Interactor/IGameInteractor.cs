/*
 * Declares the game actions: the number of spins left and a check for remaining spins, an archived
 * album check, a cancellable async spin, a coin balance refresh, and two keep-screen-on calls that
 * take the application state.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.GameState;
using Monosyne;


namespace BRITEVEX.AceMachine.Game.Interactor
{
    internal interface IGameInteractor
    {
        int SpinsLeft { get; }

        bool HasSpins();

        bool IsArchivedAlbum();

        Task<Unit> Spin(CancellationToken stopToken);

        void UpdateCoinsBalance();

        void KeepScreenOn(ApplicationState applicationState);
        void KeepScreenOnAfterClose(ApplicationState applicationState);
    }
}
