/*
 * Answers per-set questions over the album state: collect progress, collected and total card
 * counts, and plain and branded logo URLs for a given set. It also maps a regular set to its shiny
 * set state and returns the first set.
 */
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Interactor
{
    internal interface IAlbumSetsInteractor
    {
        AlbumState State { get; }

        float GetCollectProgress(SetState set);
        int GetCollectedCardsCount(SetState set);
        int GetCardsCount(SetState set);
        string GetLogoUrl(SetState set);
        string GetBrandedLogoUrl(SetState set);

        SetState GetShinySetState(SetState regularSet);
        SetState GetFirstSetState();
    }
}
