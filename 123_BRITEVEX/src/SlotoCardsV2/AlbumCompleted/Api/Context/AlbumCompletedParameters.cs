/*
 * Input for the album-completed flow: the completed albums to handle, each given as id and
 * iteration, plus whether bonuses should be refreshed.
 */
namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Api.Context
{
    public class AlbumCompletedParameters
    {
        public AlbumCompletedParameters(AlbumCompletedKeyInfo[] completedAlbums, bool refreshBonuses)
        {
            CompletedAlbums = completedAlbums;
            RefreshBonuses = refreshBonuses;
        }

        public AlbumCompletedKeyInfo[] CompletedAlbums { get; }

        public bool RefreshBonuses { get; }
    }
}
