using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.PlayerProfile.Stash.Model
{
    /// <summary>The stash page: the player's items, in the order of the profile's data.</summary>
    public class StashPageModel
    {
        public StashPageModel(List<StashItemModel> items)
        {
            Items = items;
        }

        public List<StashItemModel> Items { get; }

        /// <summary>True when the player holds none of the items.</summary>
        public bool IsNoItems() => Items == null || !Items.Any(i => i.Count > 0);
    }
}
