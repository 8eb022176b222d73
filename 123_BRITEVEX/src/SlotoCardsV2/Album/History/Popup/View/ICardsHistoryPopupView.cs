/*
 * Defines the history popup as a cancellable content view with a Unit result over an AbstractNode,
 * plus one background URL setter.
 */
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.SlotoCardsV2.Album.History.Popup.View.ViewData;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsV2.Album.History.Popup.View
{
    public interface ICardsHistoryPopupView : IContentViewWithResult<Unit, AbstractNode>, ICancellable
    {
        void SetBackgroundUrl(string url);
    }
}
