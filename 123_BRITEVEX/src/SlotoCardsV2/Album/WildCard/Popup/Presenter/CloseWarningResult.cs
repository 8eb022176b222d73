/*
 * Lists three close-warning outcomes, Close, Stay and Cancel, numbered 0 to 2.
 */
namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.Presenter
{
    public enum CloseWarningResult
    {
        Close,
        Stay,
        Cancel
    }
}
