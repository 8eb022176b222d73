// Stand-in for the shared collectibles library's result of a legacy album popup (BRITEVEX.Shared.Collectibles.CollectiblesPopupResult).
namespace BRITEVEX.Shared.Collectibles
{
    public enum CollectiblesPopupResult
    {
        CloseAll,
        BackToAlbums,
        ShowGallery
    }
}
