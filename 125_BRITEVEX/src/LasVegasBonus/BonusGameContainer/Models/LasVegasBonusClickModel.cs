/*
 * Holds the server-derived result of one Las Vegas bonus click and defines the pickable feature
 * item. The click model's fields are readonly, but the arrays and list they point to can still be
 * changed. LasVegasBonusFeatureItem has plain mutable fields.
 */
using System.Collections.Generic;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.BonusGame.Common;

namespace BRITEVEX.LasVegasBonus.BonusGameContainer.Models
{
	public class LasVegasBonusClickModel : MiniGameClickModel
	{
		public readonly double AverageBet;
		public readonly double[] CurrentRewards;
		/// <summary>
		/// When this is non-null, the input processor takes the next pickable items from the start
		/// model instead of FeatureItems.
		/// </summary>
		public readonly int[] AvailableFeatures;
		public readonly double HoneypotReward;
		public readonly List<LasVegasBonusFeatureItem> FeatureItems;
		public readonly LasVegasBonusFeatureItem SelectedItem;
		public readonly BonusGameWinDataDto WinData;
		public readonly bool IsMfe;

		public LasVegasBonusClickModel(MiniGameClickState state, double averageBet, double[] currentRewards, double honeypotReward, List<LasVegasBonusFeatureItem> featureItems, LasVegasBonusFeatureItem selectedItem, BonusGameWinDataDto winData, int[] availableFeatures, bool isMfe)
			: base(state)
		{
			AverageBet = averageBet;
			CurrentRewards = currentRewards;
			HoneypotReward = honeypotReward;
			FeatureItems = featureItems;
			SelectedItem = selectedItem;
			WinData = winData;
			AvailableFeatures = availableFeatures;
			IsMfe = isMfe;
		}
	}

	/// <summary>
	/// The input processor treats Id as the widget's position among the "item_{0}" widgets and
	/// offers only items whose Selected is false.
	/// </summary>
	public class LasVegasBonusFeatureItem
	{
		public int Id;
		public int FeatureId;
		public bool Selected;

		public LasVegasBonusFeatureItem(int id, int featureId, bool selected)
		{
			Id = id;
			FeatureId = featureId;
			Selected = selected;
		}
	}
}
