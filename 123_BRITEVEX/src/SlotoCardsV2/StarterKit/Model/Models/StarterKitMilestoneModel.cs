/*
 * Holds one milestone's required points, asset id, rewards, id and progress flags, all fixed at
 * construction, and finds the package the milestone opens.
 */
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Model.Models
{
	internal class StarterKitMilestoneModel
	{
		public readonly int PointsRequired;
		public readonly string AssetId;
		public readonly List<StarterKitMilestoneRewardModel> Rewards;
		public readonly int Id;
		public readonly bool IsAchieved;
		public readonly bool IsLastAchieved;
		public readonly bool IsNextToAchieve;
		public readonly bool IsFinal;

		public StarterKitMilestoneModel(int pointsRequired, string assetId, List<StarterKitMilestoneRewardModel> rewards, int id,
			bool isAchieved, bool isLastAchieved, bool isNextToAchieve, bool isFinal)
		{
			PointsRequired = pointsRequired;
			AssetId = assetId;
			Rewards = rewards;
			Id = id;
			IsAchieved = isAchieved;
			IsLastAchieved = isLastAchieved;
			IsNextToAchieve = isNextToAchieve;
			IsFinal = isFinal;
		}

		/// <summary>
		/// Returns the first package id of the reward carrying the package-opening sku, or -1 when
		/// no reward has that sku or it lists no packages; Rewards must not be null.
		/// </summary>
		public int GetPackageId()
		{
			var starterKitReward =
				Rewards.FirstOrDefault(r => r.SkuId == 223); //special milestone reward skuId to open packages
			if (starterKitReward != null && starterKitReward.PackageIds.Any())
			{
				return starterKitReward.PackageIds.First();
			}
			return -1;
		}
	}
}
