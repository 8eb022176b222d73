// Written from the program's callers: BRITEVEX.Machines.Games.Game438.Slot.MapResourceDataProvider (machine 438's map data) is used here but not
// held by this program: the slot component that gives the machine's map indexes and the coin collection's progressive, as 438 sets them.

namespace BRITEVEX.Machines.Games.Game438.Slot
{
    public partial class MapResourceDataProvider : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase,
        global::BRITEVEX.Machines.Slots.Games.Common.Maps.IMapResourceDataProvider
    {
        public int[] AllMapIndexes { get; set; }
        public int CoinsCollectionProgressiveIndex { get; set; }
    }
}
