// Stand-in for the shared collectibles library's step after the album opens (BRITEVEX.Shared.Collectibles.CollectiblesOpenAlbumPostAction).
namespace BRITEVEX.Shared.Collectibles
{
    public enum CollectiblesOpenAlbumPostAction
    {
        None,
        CollapseFromAlbumBackArrow,
        SeeAllArchive
    }
}
