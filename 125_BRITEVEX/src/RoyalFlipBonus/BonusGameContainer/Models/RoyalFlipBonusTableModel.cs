/*
 * Builds the item grid with one item per cell, ids running 0 to 23, and looks items up by their
 * id.
 */
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.RoyalFlipBonus.BonusGameContainer.Models
{
    public class RoyalFlipBonusTableModel
    {
        public List<RoyalFlipBonusItemDto> Items;

        public RoyalFlipBonusTableModel()
        {
            Items = new List<RoyalFlipBonusItemDto>();

            // RowEntries * ColEntries = 4 * 6 = 24, so ids 0..23 match the item_[0..23] entries in
            // the resource mapping.
            for (var i = 0; i < RoyalFlipBonusConstants.RowEntries * RoyalFlipBonusConstants.ColEntries; i++)
            {
                Items.Add(new RoyalFlipBonusItemDto(i));
            }
        }

        public RoyalFlipBonusItemDto GetItem(int index)
        {
            // This is a linear search on Id. An index outside 0..23 finds nothing and returns
            // null.
            return Items.FirstOrDefault(item => item.Id == index);
        }
    }
}
