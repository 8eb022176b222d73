/*
 * Turns the packages info DTO and the milestone list into one flat list of card rewards. For each
 * package it adds one entry per card type, in card type order, with that type's total count. Then
 * each milestone whose rewards hold the wild sku adds one wild card entry for its own package.
 * Every card name is lowercased before it is stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.SlotoCards.API.Util;
using BRITEVEX.SlotoCardsV2.StarterKit.Interactor;
using BRITEVEX.SlotoCardsV2.StarterKit.Model.Models;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Model.ModelBuilders
{
	internal class StarterKitCollectiblesRewardsModelBuilder : IStarterKitCollectiblesRewardsModelBuilder
	{
		private readonly IStarterKitConfig _starterKitConfig;
		private readonly CardTypeConverter _typeConverter;

		public StarterKitCollectiblesRewardsModelBuilder(IStarterKitConfig starterKitConfig, CardTypeConverter typeConverter)
		{
			_starterKitConfig = starterKitConfig;
			_typeConverter = typeConverter;
		}

		public StarterKitCollectiblesRewardsModel Build(AllPackagesInfoDto dto, StarterKitMilestoneModel[] milestones)
		{
			// Only a null dto is checked here; a null info array or null milestones fail later
			// with a null reference.
			if(dto == null) { throw new ArgumentException(); }
			var rewards = new List<StarterKitCollectiblesRewardModel>();

			foreach (var info in dto.info)
			{
				var cardsRewards = GetSortedCards(info.cardTypes)
					.Select(t => CreateRewardModel(t.totalCount, t.typeName, info.packageId));
				rewards.AddRange(cardsRewards);
			}
			var wildsRewards = TryCreateWildCardReward(milestones);
			rewards.AddRange(wildsRewards);
			return new StarterKitCollectiblesRewardsModel(rewards);
		}

		private List<CardTypeDto> GetSortedCards(CardTypeDto[] cardTypes)
		{
			var sorted = cardTypes.ToList();
			// Orders by the enum value that ConvertToCardType returns, not by the name text;
			// List.Sort is unstable, so two entries of one type may come out in either order.
			sorted.Sort((c1, c2) =>
				_typeConverter.ConvertToCardType(c1.typeName).CompareTo(_typeConverter.ConvertToCardType(c2.typeName)));
			return sorted;
		}

		private List<StarterKitCollectiblesRewardModel> TryCreateWildCardReward(StarterKitMilestoneModel[] milestones)
		{
			const int innerWildRewardSkuId = 74; //special reward sku id
			const int wildCount = 1;//wild cards count in packages
			var wildCards = new List<StarterKitCollectiblesRewardModel>();
			foreach (var milestone in milestones)
			{
				// A milestone with several wild-holding rewards still adds only one wild card.
				var wilds = milestone.Rewards.Where(r => r.InnerRewardsSkuIds.Contains(innerWildRewardSkuId)).ToList();
				if(!wilds.Any()) continue;
				// GetPackageId gives -1 when the milestone has no package-opening reward, and that
				// -1 is then stored as the package id.
				var wildCard = CreateRewardModel(wildCount, _starterKitConfig.WildCardName, milestone.GetPackageId());
				wildCards.Add(wildCard);
			}
			return wildCards;
		}

		private StarterKitCollectiblesRewardModel CreateRewardModel(int count, string cardName, long packageId)
		{
			return new StarterKitCollectiblesRewardModel(count, cardName.ToLower(), packageId);
		}
	}
}
