using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.PuzzleCardGame.Game.Common.View;
using BRITEVEX.PuzzleCardGame.Game.Minigame.Interactor;
using BRITEVEX.PuzzleCardGame.Game.Minigame.View;
using BRITEVEX.Viper;

namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Presenter
{
    /// <summary>
    /// The shuffle state of a round (PuzzleMinigameFSM, once the picks run out while purchases are left): the cards not
    /// picked are read again from the server and turned to show their prizes, then shuffled face down, so that bought
    /// picks choose among them. Completes with true, or false when the cards could not be read.
    /// </summary>
    public class PuzzleMinigameShufflePresenter : PresenterBase<bool>
    {
        private readonly IPuzzleMinigameItemsView _view;
        private readonly IPuzzleMinigameShuffleInteractor _interactor;
        private readonly IPuzzleGameSkin _gameSkin;

        public PuzzleMinigameShufflePresenter(IPuzzleMinigameItemsView view, IPuzzleMinigameShuffleInteractor interactor,
            IPuzzleGameSkin gameSkin)
        {
            _view = view;
            _interactor = interactor;
            _gameSkin = gameSkin;
        }

        protected override async Task OnInitialize()
        {
            try
            {
                var notPicked = (await _interactor.TryUpdateNotCompletedItems()).ToList();
                var cells = notPicked.Select(r => (Result: r, Cell: _view.GetItemView(r.Item.Id))).Where(c => c.Cell != null).ToList();
                await Task.WhenAll(cells.Select(c => c.Cell.SetResult(PickResultViewDataUtils.CreatePickResultViewData(c.Result))));
                await Task.Delay(_gameSkin.ShuffleInterAnimationDelay);
                await Task.WhenAll(cells.Select(c => c.Cell.RunTransitionAnimation()));
                await _view.PlayShuffleItemsAnimation(_gameSkin);
                await Task.WhenAll(cells.Select(c => c.Cell.ResetState(false)));
            }
            catch (System.Exception)
            {
                Complete(false);
                return;
            }

            Complete(true);
        }

        protected override void OnDispose()
        {
        }
    }
}
