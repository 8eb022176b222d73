/*
 * Defines the send-gift popup as a cancellable content view with a Unit result: it raises
 * SendClicked and ItemClicked, and accepts calls to select or deselect cards, enable sending,
 * limit touches and set its data.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.View.ViewData;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.View
{
    public interface ICardsSendGiftPopupView : IContentViewWithResult<Unit, AbstractNode>, ICancellable
    {
        event Action SendClicked;
        event Action<CardsSendGiftItemView> ItemClicked;
        /// <summary>
        /// Selecting and deselecting both take the CardViewData of the card concerned.
        /// </summary>
        void SelectCard(CardViewData cardViewData);
        void DeselectCard(CardViewData cardViewData);
        void SetSendEnabled(bool enabled);
        void LimitTouches();
        /// <summary>
        /// Takes an array of CardsSendGiftViewData, the type ICardsSendGiftViewDataFactory
        /// produces.
        /// </summary>
        void SetData(CardsSendGiftViewData[] viewModels);
    }
}
