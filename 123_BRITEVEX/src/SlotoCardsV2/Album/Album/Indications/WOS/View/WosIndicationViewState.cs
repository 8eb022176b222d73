/*
 * The two display states of the Wos indication: active, or cooling down.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.WOS.View
{
    public enum WosIndicationViewState
    {
        Active,
        Cooldown
    }
}
