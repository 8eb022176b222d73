/*
 * The album end timer view shows timer text through ITimerView, toggles its visibility and exposes
 * a plural text resolver.
 */
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.View;

namespace BRITEVEX.SlotoCardsV2.Album.Album.View
{
    public interface IAlbumEndTimerView : ITimerView
    {
        IPluralTextResolver PluralTextResolver { get; }
        void SetActive(bool active);
    }
}
