/*
 * Supplies the total and collected card counts that the album progress indication shows.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Album.Interactor
{
    public interface IAlbumProgressIndicationInteractor
    {
        int CardsCount { get; }
        int CardsCollectedCount { get; }
    }
}
