/*
 * Immutable description of one pickable item for display: its id, its state flags, its amount and
 * whether it is the user's selection.
 */
namespace BRITEVEX.Machines.MiniGames.Common.ItemInfoBuilder.Dtos
{
    public struct ItemInfo
    {
        public readonly int Id;
        public readonly ItemInfoState ItemState;
        public readonly long Value;
        public readonly bool Selected;

        public ItemInfo(int id, ItemInfoState itemState, long value, bool selected)
        {
            Id = id;
            ItemState = itemState;
            Value = value;
            Selected = selected;
        }
    }
}
