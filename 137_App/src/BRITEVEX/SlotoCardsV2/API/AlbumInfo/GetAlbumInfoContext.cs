/*
 * Immutable context: the force-update flag is fixed at construction.
 */
namespace BRITEVEX.SlotoCardsV2.API.AlbumInfo
{
    public class GetAlbumInfoContext : IGetAlbumInfoContext
    {
        public GetAlbumInfoContext(bool forceUpdate)
        {
            ForceUpdate = forceUpdate;
        }

        public bool ForceUpdate { get; }
    }
}
