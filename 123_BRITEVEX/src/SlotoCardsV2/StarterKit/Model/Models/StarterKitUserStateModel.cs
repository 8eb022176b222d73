/*
 * Holds the user's current and max points, the kit's asset id and its milestones, which come in
 * ascending points order when built from server data.
 */
namespace BRITEVEX.SlotoCardsV2.StarterKit.Model.Models
{
	internal class StarterKitUserStateModel
	{
		public readonly int Points;
		public readonly int MaxPoints;
		public readonly string AssetId;
		public readonly StarterKitMilestoneModel[] StarterKitMilestones;

		public StarterKitUserStateModel(int points, int maxPoints, string assetId, StarterKitMilestoneModel[] starterKitMilestones)
		{
			Points = points;
			MaxPoints = maxPoints;
			AssetId = assetId;
			StarterKitMilestones = starterKitMilestones;
		}
	}
}
