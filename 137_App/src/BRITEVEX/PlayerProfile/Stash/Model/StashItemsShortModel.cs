using System.Collections.Generic;
using BRITEVEX.PlayerProfile.UiCommon.Model;

namespace BRITEVEX.PlayerProfile.Stash.Model
{
    /// <summary>The stash's item on the profile's home page: the player's items (the first ones held are shown).</summary>
    public class StashItemsShortModel : PlayerProfileFeatureShortModelBase
    {
        public StashItemsShortModel(List<StashItemModel> items)
        {
            Items = items;
        }

        public List<StashItemModel> Items { get; }
    }
}
