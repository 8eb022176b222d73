/*
 * CreateBinding takes a factory for IExternalCardView instances, callbacks for created and
 * destroying IBingoCellView items, and the BoardSize; its DataViewBinding result is the type
 * IBingoCardsView.SetCards takes.
 */
using System;
using Monosyne.MVC;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.View;
using BRITEVEX.SlotoCardsV2.API.Card;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Board.Presenter
{
    public interface IBingoCardBindingFactory
    {
        DataViewBinding CreateBinding(
            Func<IExternalCardView> itemViewCreateFunc,
            Action<IBingoCellView> onItemViewCreated,
            Action<IBingoCellView> onItemViewDestroying,
            BoardSize boardSize);
    }
}
