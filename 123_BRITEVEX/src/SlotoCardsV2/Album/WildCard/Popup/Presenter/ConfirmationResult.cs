/*
 * Lists two outcomes and is the result type of IWildCardConfirmationView; Close is 0 and the
 * default, Confirm is 1.
 */
namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.Presenter
{
    public enum ConfirmationResult
    {
        Close,
        Confirm
    }
}
