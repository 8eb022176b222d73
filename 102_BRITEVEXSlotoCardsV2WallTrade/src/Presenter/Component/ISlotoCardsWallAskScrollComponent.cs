/*
 * Scroll component contract: it is initialized with view controls and the sets, raises
 * OnCardSelected, exposes the selected card id and is disposable.
 */
using System;
using BRITEVEX.SlotoCardsV2.WallTrade.Model;
using BRITEVEX.SlotoCardsV2.WallTrade.View;

namespace BRITEVEX.SlotoCardsV2.WallTrade.Presenter.Component
{
    public interface ISlotoCardsWallAskScrollComponent : IDisposable
    {
        event Action OnCardSelected;
        int SelectedCardId { get; }
        void Initialize(ISlotoCardsWallAskScrollViewControls viewControls, SlotoCardsWallAskSetModel[] sets);
    }
}
