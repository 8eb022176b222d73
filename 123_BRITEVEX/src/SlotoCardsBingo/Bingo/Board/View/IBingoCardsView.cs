/*
 * SetCards takes the card data, a DataViewBinding such as IBingoCardBindingFactory creates, and
 * the BoardSize; the view raises AutoCloseRequest without arguments.
 */
using System;
using Monosyne.MVC;
using SF.Common.UI.ModelView;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.View;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Board.View
{
    public interface IBingoCardsView
    {
        event Action AutoCloseRequest;
        
        void SetCards(
            WrappedListModel<BingoCardViewData> data,
            DataViewBinding binding,
            BoardSize boardSize);
    }
}
