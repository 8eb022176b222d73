/*
 * Derives milestone icon asset names and the key for a challenge's icon set.
 */
namespace BRITEVEX.LevelRushRally.Common.Interactor
{
	public class LevelRushRallyConfigProvider : ILevelRushRallyConfigProvider {
		/// <summary>
		/// Index 3 gives milestone_icon_3; challengeId is not used.
		/// </summary>
		public string GetMilestoneIconAssetName(string challengeId, int milestoneIndex) {
			return $"milestone_icon_{milestoneIndex}";
		}

		public string GetMilestoneIconsAssetKey(string challengeId) {
			return "level_rush_rally_" + challengeId;
		}
	}
}
