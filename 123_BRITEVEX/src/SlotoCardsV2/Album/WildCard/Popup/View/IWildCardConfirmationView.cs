/*
 * Defines a cancellable confirmation view whose result is a ConfirmationResult, either Close or
 * Confirm, filled with one card's CardViewData.
 */
using SF.Common.Navigation;
using SF.Common.UI;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.Presenter;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.View
{
    public interface IWildCardConfirmationView : IContentViewWithResult<ConfirmationResult, AbstractNode>, ICancellable
    {
         void SetData(CardViewData data);
    }
}
