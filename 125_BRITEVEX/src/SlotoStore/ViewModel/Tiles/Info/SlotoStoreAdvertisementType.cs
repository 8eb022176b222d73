/*
 * Advertisement kinds; Unknown is 0, so it is the default value.
 */
namespace BRITEVEX.SlotoStore.ViewModel.Tiles.Info
{
    public enum SlotoStoreAdvertisementType
    {
        Unknown,
        Image,
        Video,
    }
}
