/*
 * Lists all map indexes and the index of the coins collection progressive.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.Maps
{
    public interface IMapResourceDataProvider
    {
        int[] AllMapIndexes { get; }

        int CoinsCollectionProgressiveIndex { get; }
    }
}
