/*
 * Milestone level on the map. It reports LevelType Milestone, carries a reward type and an
 * AwaitsActivation flag, and passes itself to the item view when displayed.
 */
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.MapPopup.Contract;

namespace BRITEVEX.LevelMap.MapPopup.ViewModel
{
    public class LevelMapMilestoneItemViewModel : LevelMapItemViewModelBase
    {
        /// <summary>
        /// Empty uses level 0 and has no popup model, so neighbour lookups can't be made on it.
        /// </summary>
        public static readonly LevelMapMilestoneItemViewModel Empty = new LevelMapMilestoneItemViewModel(0, string.Empty, string.Empty, 0f);

        public bool AwaitsActivation;
        public readonly string RewardType;

        public LevelMapMilestoneItemViewModel(int level, string rewardType, string status, float location) 
            : base(level, status, location)
        {
            RewardType = rewardType;
        }

        public override LevelMapLevelType LevelType => LevelMapLevelType.Milestone;

        protected override void SetDataTo(ILevelMapItem item)
        {
            item.SetData(this);
        }
    }
}
