/*
 * Declares the contract for one bingo cell in a scrolling list. The cell displays
 * BingoCardViewData and raises events when its data changes, when it is clicked and when it zooms
 * out. It also exposes a draw order and an external card view.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.MVC;
using SF.Common.UI.ModelView;
using BRITEVEX.SlotoCardsV2.API.Card;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Common.View
{
    public interface IBingoCellView : IDataView<BingoCardViewData>, IScrollItem, IDisposable, IDisposableOwner
    {
        event Action<IBingoCellView, BingoCardViewData> OnDataChanged;
        event Action<IBingoCellView> Clicked;
        event Action<IBingoCellView> ZoomOut;
        
        BingoCardViewData Data { get; }
        int DrawOrder { get; set; }
        IExternalCardView BingoCardView { get; }

        /// <summary>
        /// Returns a Task, so a caller can await the state change before touching the cell again.
        /// </summary>
        Task SetState(BingoCellViewState viewState);
        void HighLightOn();
        void Zoom(BingoCardZoomType bingoCardZoomType);
        void HideStarView(bool show);
    }
}
