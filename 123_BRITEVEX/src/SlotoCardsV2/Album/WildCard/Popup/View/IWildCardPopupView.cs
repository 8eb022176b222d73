/*
 * Defines the wild card popup as a cancellable content view with a Unit result that is also an
 * ITimerView; it raises opened, close, add-to-album, missing-only and card-click events and
 * accepts data, adding, filter, timer and selection calls.
 */
using System;
using SF.Common.Navigation;
using SF.Common.UI;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.View;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.View.ViewData;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.View
{
    public interface IWildCardPopupView : IContentViewWithResult<Unit, AbstractNode>, ICancellable, ITimerView
    {
        event Action Opened;
        event Action CloseClicked;
        event Action AddToMyAlbumClicked;
        event Action ShowOnlyMissingCardsClicked;
        /// <summary>
        /// CardClicked passes the clicked IWildCardItemView, whose own Select and Deselect act on
        /// that single item.
        /// </summary>
        event Action<IWildCardItemView> CardClicked;

        void SetData(WildCardsViewData viewData);
        void SetAddingEnabled(bool enabled);
        void ShowOnlyMissingCards(bool showOnlyMissingCards);

        void ShowTimer();
        void HideTimer();
        void DeselectAll();
	}
}
