/*
 * Wraps the builder's flat list of card rewards in one read-only field, keeping the list reference
 * as passed.
 */
using System.Collections.Generic;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Model.Models
{
	internal class StarterKitCollectiblesRewardsModel
	{
		public readonly List<StarterKitCollectiblesRewardModel> Rewards;

		public StarterKitCollectiblesRewardsModel(List<StarterKitCollectiblesRewardModel> rewards)
		{
			Rewards = rewards;
		}
	}
}
