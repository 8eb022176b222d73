using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.Presenter;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Timer.View
{
    /// <summary>
    /// The warning shown when the wild card popup is closed with its card not yet taken: the time left on it, and the
    /// player's choice.
    /// </summary>
    public interface IWildCardWarningOnCloseView : IContentViewWithResult<CloseWarningResult, AbstractNode>, ICancellable, ITimerView
    {
    }
}
