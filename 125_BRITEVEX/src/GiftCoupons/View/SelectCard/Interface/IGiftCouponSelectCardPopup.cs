/*
 * Card selection popup contract. The presenter adds a scroll table, toggles the send button, sets
 * the album name and shows or hides selected cards by selection id, while the view reports card,
 * send and album navigation clicks through events.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.GiftCoupons.ViewModel;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.GiftCoupons.View.SelectCard.Interface {
    public interface IGiftCouponSelectCardPopup : IPresenterView {
        void AddScroll(TableNode tableNode);

        Size GetScrollSize();

        void SetSendButton(bool isEnabled);

        Game GetGame();

        event Action<int> SelectedCardClicked;
        event Action SendClicked;
        event Action NextAlbumClicked;
        event Action PreviousAlbumClicked;

        void SetAlbumName(string name);

        /// <summary>
        /// Closes the popup and passes on the chosen cards as an array of selection view models.
        /// </summary>
        void CloseWithCards(CardSelectionViewModel[] selectedCards);

        void HideSelectedCard(int selectionId);

        void ShowSelectedCard(int selectionId, int cardId);

        void HideNavigationButtons();
    }
}
