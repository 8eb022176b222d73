using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.PuzzleCardGame.Game.Common.View;
using BRITEVEX.PuzzleCardGame.Game.ErrorHandling.Presenter;
using BRITEVEX.PuzzleCardGame.Game.Minigame.Interactor;
using BRITEVEX.PuzzleCardGame.Game.Minigame.View;
using BRITEVEX.Viper;

namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Presenter
{
    /// <summary>
    /// The minigame screen, started by PuzzleGameRootPresenter once the assets are loaded (the screen is registered in
    /// its scope): reads the game's round from the server, skins the screen, shows it and plays the round on it
    /// (PuzzleMinigameFSM: intro, picks, shuffle, out of picks, complete, reward); it completes when the round ends or
    /// the screen closes. A round that cannot be read shows the error popup and completes after it.
    /// </summary>
    public class PuzzleMinigamePresenter : PresenterBase
    {
        private readonly IViewContext _viewContext;
        private readonly IPuzzleMinigameView _view;
        private readonly IPuzzleGameSkin _gameSkin;
        private readonly IPuzzleMinigameInteractor _interactor;

        public PuzzleMinigamePresenter(IViewContext viewContext, IPuzzleMinigameView view, IPuzzleGameSkin gameSkin,
            IPuzzleMinigameInteractor interactor)
        {
            _viewContext = viewContext;
            _view = view;
            _gameSkin = gameSkin;
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            Observable.FromAsync(_interactor.UpdateState)
                .Then(OnStateUpdated, DisposeToken);
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
        }

        private void OnStateUpdated(bool updated)
        {
            if (!updated)
            {
                AddChild<PuzzleGameErrorPresenter>()
                    .Observe()
                    .Then(Complete, DisposeToken);
                return;
            }

            _view.InitializeSkin(_gameSkin);
            _viewContext.ShowModal(_view, DisposeToken)
                .Then(_ => Complete(), DisposeToken);
            AddChild<PuzzleMinigameFSM>()
                .Observe()
                .Then(Complete, DisposeToken);
        }
    }
}
