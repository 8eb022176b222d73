/*
 * Immutable progress data for the basic form of a mascot item: its id, current progress, goal, the
 * SKU units shown with it, and whether it is a bonus item.
 */
using BRITEVEX.Bundles.API.Model;

namespace BRITEVEX.ClansMascot.Character.ItemList.Model
{
    public class ClansMascotBasicItemModel
    {
        #region Properties

        public ClansMascotBasicItemModel(string basicItemId, int progress, int goal, BundleSkuUnitModel[] skuUnitModels, bool isBonusItem = false)
        {
            BasicItemId = basicItemId;
            BasicProgress = progress;
            BasicGoal = goal;
            SkuUnitModels = skuUnitModels;
            IsBonusItem = isBonusItem;
        }

        public string BasicItemId { get; }

        public int BasicProgress { get; }

        public int BasicGoal { get; }

        public BundleSkuUnitModel[] SkuUnitModels { get; }
        
        public bool IsBonusItem { get; }

        /// <summary>
        /// The cast forces float division, so 3 out of 4 gives 0.75. A goal of 0 gives Infinity for
        /// positive progress and NaN for 0 out of 0.
        /// </summary>
        public float Progress => (float) BasicProgress / BasicGoal;

        #endregion
    }
}
