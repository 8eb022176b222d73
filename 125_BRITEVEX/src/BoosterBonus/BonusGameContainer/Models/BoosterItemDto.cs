/*
 * Describes one wheel sector or selection box. The builder shows Value on wheel sectors as text or
 * as an int state and reads BoosterReward for the box texts, and the input processor returns
 * ItemId for a box pick.
 */
namespace BRITEVEX.BoosterBonus.BonusGameContainer.Models
{
	public class BoosterItemDto
	{
		public readonly int ItemId;

		public readonly bool Active;

		public readonly int Feature;

		public readonly bool Selected;

		public readonly int GroupId;

		public readonly double Value;
		
		public readonly BoosterRewardDto BoosterReward;

		public BoosterItemDto(int itemId, 
			bool active,
			int feature,
			bool selected,
			int groupId,
			double itemValue,
			BoosterRewardDto boosterReward = null)
		{
			ItemId = itemId;
			Active = active;
			Feature = feature;
			Selected = selected;
			GroupId = groupId;
			Value = itemValue;
			BoosterReward = boosterReward;
		}
	}
}
