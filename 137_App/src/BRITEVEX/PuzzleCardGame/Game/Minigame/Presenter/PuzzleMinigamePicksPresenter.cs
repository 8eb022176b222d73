/*
 * Runs the picking state. It builds one cell per round item, pairing each with its completed pick
 * result by item id so that picked cards show their prizes, then hooks every cell's click and
 * completes at once if no picks remain. A click starts a server pick only when no other pick is in
 * flight, picks remain and the card is not already picked. It then refreshes the count, reveals
 * the card, waits the skin's win delay and completes when the picks run out.
 */
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.PuzzleCardGame.Game.Common.View;
using BRITEVEX.PuzzleCardGame.Game.Minigame.Interactor;
using BRITEVEX.PuzzleCardGame.Game.Minigame.View;
using BRITEVEX.Viper;
using SF.Common.UI.ModelView;

namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Presenter
{
    /// <summary>
    /// The picks state of a round (PuzzleMinigameFSM): lays the round's cards on the table (the picked ones showing
    /// their prizes), shows the picks left, and reveals each card the player taps while picks are left (one pick at a
    /// time, sent to the server); completes once no pick is left.
    /// </summary>
    public class PuzzleMinigamePicksPresenter : PresenterBase
    {
        private readonly IPuzzleMinigameItemsView _view;
        private readonly IPuzzleMinigameItemsInteractor _itemsInteractor;
        private readonly IPuzzleMinigamePicksInteractor _picksInteractor;
        private readonly IPuzzleMinigamePickInteractor _pickInteractor;
        private readonly IPuzzleGameSkin _gameSkin;
        /// <summary>
        /// True while a pick request is awaited, which blocks a second tap from sending a parallel
        /// pick. The finally block clears it.
        /// </summary>
        private bool _picking;

        public PuzzleMinigamePicksPresenter(IPuzzleMinigameItemsView view, IPuzzleMinigameItemsInteractor itemsInteractor,
            IPuzzleMinigamePicksInteractor picksInteractor, IPuzzleMinigamePickInteractor pickInteractor, IPuzzleGameSkin gameSkin)
        {
            _view = view;
            _itemsInteractor = itemsInteractor;
            _picksInteractor = picksInteractor;
            _pickInteractor = pickInteractor;
            _gameSkin = gameSkin;
        }

        protected override Task OnInitialize()
        {
            // Gives each item the first completed result with the same id, or null when the item
            // has not been picked yet.
            var cells = _itemsInteractor.ItemsData
                .Select(item => new PuzzleMinigameCellViewData(item, _picksInteractor.CompletedItems
                    .Where(r => r.Item.Id == item.Id)
                    .Select(PickResultViewDataUtils.CreatePickResultViewData)
                    .FirstOrDefault()))
                .ToList();
            _view.SetItems(new WrappedListModel<PuzzleMinigameCellViewData>(cells, PuzzleMinigameView.ColumnsCount), _gameSkin);
            // Handlers are attached only after SetItems, because the cells come from the items
            // just set.
            foreach (var cell in _view.Cells)
            {
                cell.Clicked += OnCellClicked;
            }

            _view.SetFreePicksCount(_picksInteractor.PicksLeft.Value.ToString());
            // A restored round with 0 picks left completes here without waiting for any tap.
            if (_picksInteractor.PicksLeft.Value <= 0)
            {
                Complete();
            }

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            foreach (var cell in _view.Cells)
            {
                cell.Clicked -= OnCellClicked;
            }
        }

        private async void OnCellClicked(IPuzzleMinigameCellView cell)
        {
            var itemId = cell.ViewData.Item.Id;
            if (_picking || _picksInteractor.PicksLeft.Value <= 0 || _picksInteractor.CompletedItems.Any(r => r.Item.Id == itemId))
            {
                return;
            }

            _picking = true;
            try
            {
                var result = await _pickInteractor.Pick(itemId);
                // The presenter may have been disposed while the pick was awaited, so the view is
                // left untouched.
                if (IsDisposed)
                {
                    return;
                }

                _view.SetFreePicksCount(_picksInteractor.PicksLeft.Value.ToString());
                await cell.SetResult(PickResultViewDataUtils.CreatePickResultViewData(result));
                await Task.Delay(_gameSkin.WinActionDelay);
            }
            catch (System.Exception e)
            {
                // After an error the method returns before the completion check. The finally block
                // still clears _picking, so a later tap can retry.
                OnException(e);
                return;
            }
            finally
            {
                _picking = false;
            }

            // Checked after finally has cleared the flag. The last pick completes the state only
            // once its card has been revealed and the delay has passed.
            if (_picksInteractor.PicksLeft.Value <= 0)
            {
                Complete();
            }
        }
    }
}
