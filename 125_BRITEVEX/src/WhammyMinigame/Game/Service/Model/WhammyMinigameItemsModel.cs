/*
 * The preview result: an asset id plus the items to show.
 */
using System.Collections.Generic;
using Monosyne.Ext;

namespace BRITEVEX.WhammyMinigame.Game.Service.Model
{
    public class WhammyMinigameItemsModel
    {
        public string AssetId { get; }
        /// <summary>
        /// True when Items is null or has no entries, so a null list passed to the constructor also
        /// counts as empty.
        /// </summary>
        public bool IsEmpty => Items.IsNullOrEmpty();
        /// <summary>
        /// The initializer gives the parameterless constructor an empty list.
        /// </summary>
        public List<WhammyMinigameItemModel> Items = new List<WhammyMinigameItemModel>();

        public WhammyMinigameItemsModel()
        {
        }

        public WhammyMinigameItemsModel(string assetId, List<WhammyMinigameItemModel> items)
        {
            Items = items;
            AssetId = assetId;
        }
    }
}
