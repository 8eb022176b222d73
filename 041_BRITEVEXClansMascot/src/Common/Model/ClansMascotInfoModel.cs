/*
 * Holds a clan's mascot data: tutorial names, asset id, basic/extended item pairs and the
 * challenge model. It maps an item to its paired item and a milestone to its base item. Empty is a
 * shared placeholder that MascotInfoProvider compares against by reference.
 */
using System.Linq;
using XLog;

namespace BRITEVEX.ClansMascot.Common.Model
{
    public class ClansMascotInfoModel
    {
        public readonly ClansMascotItemsModel[] MascotItemsModel;
        public readonly ClansMascotChallengeModel MascotChallengeModel;
        public string AssetId { get; }
        public string IntroTutorialName { get; }
        public string ItemPageTutorialName { get; }
        public readonly string ClanId;

        private static readonly Logger Log = LogManager.Default.GetLogger("ClansMascotInfoModel");

        public ClansMascotInfoModel(
            string introTutorialName, 
            string itemPageTutorialName, 
            string assetId, 
            ClansMascotItemsModel[] mascotItemsModel, 
            ClansMascotChallengeModel mascotChallengeModel, 
            string clanId)
        {
            IntroTutorialName = introTutorialName;
            ItemPageTutorialName = itemPageTutorialName;
            AssetId = assetId;
            MascotItemsModel = mascotItemsModel;
            MascotChallengeModel = mascotChallengeModel;
            ClanId = clanId;
        }
        
        /// <summary>
        /// Scans pairs in order and returns the other half of the first pair containing itemId,
        /// checking the basic side before the extended side; an empty itemId matches any pair whose
        /// side was filled with an empty string because that state was missing.
        /// </summary>
        public string GetPairedItemId(string itemId)
        {
            foreach (var mascot in MascotItemsModel)
            {
                if(mascot.BasicItemId == itemId)
                    return mascot.ExtendItemId;
            
                if(mascot.ExtendItemId == itemId)
                    return mascot.BasicItemId;
            }
            
            // An unmatched id is logged and yields an empty string rather than null.
            Log.Error($"Not found pair for itemId = '{itemId}' ");
            return string.Empty;
        }
        
        public string GetBaseItemForMilestone(int milestoneId)
        {
            // Same first-match lookup as ClansMascotChallengeModel.GetItemId, but a null config
            // array yields an empty string; a null MascotChallengeModel still throws.
            return MascotChallengeModel.ItemConfigsModel?.FirstOrDefault(itemModel => itemModel.MilestoneId == milestoneId)?.ItemId ?? string.Empty;
        }

        /// <summary>
        /// Placeholder built from empty strings, an empty item array and
        /// ClansMascotChallengeModel.Empty, so both lookups on it return empty strings.
        /// </summary>
        public static readonly ClansMascotInfoModel Empty = new ClansMascotInfoModel(string.Empty, string.Empty, string.Empty, new ClansMascotItemsModel[]{}, ClansMascotChallengeModel.Empty, string.Empty);
    }
}
