/*
 * Builds the data-to-view binding the cards view uses to turn each card's data into a cell view.
 * For every item the registered factory asks the caller for an external card view, wraps it in a
 * cell view sized to the board's dimension and hands the finished cell to the caller's created
 * callback. It then hooks the caller's destroying callback to the cell's OnDestroy event, so the
 * caller can subscribe on creation and unsubscribe on teardown.
 */
using System;
using Monosyne.MVC;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.View;
using BRITEVEX.SlotoCardsV2.API.Card;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Board.Presenter
{
    public class BingoCardBindingFactory : IBingoCardBindingFactory
    {
        private readonly UIFactory _uiFactory;
        private readonly IBingoCellViewFactory _cellViewFactory;

        public BingoCardBindingFactory(UIFactory uiFactory, IBingoCellViewFactory cellViewFactory)
        {
            _uiFactory = uiFactory;
            _cellViewFactory = cellViewFactory;
        }

        public DataViewBinding CreateBinding(Func<IExternalCardView> itemViewCreateFunc,
            Action<IBingoCellView> onItemViewCreated, Action<IBingoCellView> onItemViewDestroying,
            BoardSize boardSize)
        {
            DataViewBindingEx result = new DataViewBindingEx();
            // Maps BingoCardViewData items to BingoCellView instances; the factory below supplies
            // those instances on demand.
            result.Bind<BingoCardViewData, BingoCellView>();
            result.RegisterViewFactory(() =>
            {
                IExternalCardView cardView = itemViewCreateFunc();
                BingoCellView bingoCellView = _cellViewFactory.CreateBingoCellView(boardSize.Dimension);
                bingoCellView.SetCardView(cardView);
                // The created callback runs before the destroy hook is attached, so handlers wired
                // here are in place before the cell is first used.
                onItemViewCreated(bingoCellView);
                bingoCellView.OnDestroy += onItemViewDestroying;
                
                return bingoCellView;
            });
            
            return result;
        }
    }
}
