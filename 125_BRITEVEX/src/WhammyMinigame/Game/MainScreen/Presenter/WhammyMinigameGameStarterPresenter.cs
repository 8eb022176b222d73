/*
 * Runs the minigame's start sequence as a presenter. It opens the loading presenter as a child and
 * waits for its bool result. If loading succeeded, it opens the main screen presenter with the
 * context's game id, waits for it to finish, and then completes itself. A failure anywhere in the
 * chain, including an unsuccessful load, is logged, and the presenter still completes.
 */
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.Viper;
using BRITEVEX.WhammyMinigame.Api.Context;
using BRITEVEX.WhammyMinigame.Game.Common;
using BRITEVEX.WhammyMinigame.Game.ErrorHandling;
using BRITEVEX.WhammyMinigame.Game.Loading.Presenter;
using XLog;

namespace BRITEVEX.WhammyMinigame.Game.MainScreen.Presenter
{
    public class WhammyMinigameGameStarterPresenter : PresenterBase<bool>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("WhammyMinigameMainScreenPresenter");

        private readonly IWhammyMinigameContext _context;
        
        public WhammyMinigameGameStarterPresenter(IWhammyMinigameContext context)
        {
            _context = context;
        }

        /// <summary>
        /// The chain is only started here, and an already finished task is returned, so
        /// initialization doesn't wait for loading or for the game to end; every stage is given
        /// DisposeToken.
        /// </summary>
        protected override Task OnInitialize()
        {
            Observable.FromAsync(LoadAssets)
                .Then(StartGame, DisposeToken)
                .Then(Complete, DisposeToken)
                .Catch(OnError, Monosyne.Unit.Nothing, DisposeToken);
                
            return Task.FromResult<object>(null);
        }
        
        private Task<bool> LoadAssets()
        {
            return AddChild<WhammyMinigameLoadingPresenter>(null).ObserveWithResult();
        }

        private Task<Monosyne.Unit> StartGame(bool assetsLoaded)
        {
            // Throwing turns a false load result into an error, so the Catch stage sends it to
            // OnError instead of opening the main screen.
            if (!assetsLoaded)
                throw new WhammyMinigameFlowInterruptedException("Assets loading failed.");
            
            var gameParameters = new WhammyMinigameParameters(_context.GameId);
            return AddChild<WhammyMinigameMainScreenPresenter, WhammyMinigameParameters>(gameParameters, null).ObserveWithResult();
        }

        private void OnError(System.Exception e)
        {
            Log.Error("Game loading:", e);
            Complete();
        }

        protected override void OnDispose()
        {
        }
    }
}
