/*
 * Base type for tile info, with one shared empty instance as a placeholder.
 */
namespace BRITEVEX.SlotoStore.ViewModel.Tiles.Info
{
    public class SlotoStoreTileInfoBase
    {
        public static readonly SlotoStoreTileInfoBase Empty = new SlotoStoreTileInfoBase();
    }
}
