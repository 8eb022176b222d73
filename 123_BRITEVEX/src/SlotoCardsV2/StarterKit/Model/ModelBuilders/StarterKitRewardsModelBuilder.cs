/*
 * Builds one reward model per milestone reward DTO that has nested sku rewards, keeping the outer
 * sku id and each inner reward's package id and sku id in matching order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.SlotoCardsV2.StarterKit.Model.Models;
using BRITEVEX.SlotoCardsV2.StarterKit.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Model.ModelBuilders
{
	internal class StarterKitRewardsModelBuilder : IStarterKitRewardsModelBuilder
	{
		public List<StarterKitMilestoneRewardModel> Build(MilestoneRewardDto[] dto)
		{
			if (dto == null)
			{
				throw new ArgumentException();
			}
			var rewards = new List<StarterKitMilestoneRewardModel>();
			foreach (var milestoneRewardDto in dto)
			{
				var skuRewardDtos = milestoneRewardDto?.skuData?.rewards;
				// Null entries, entries without sku data and empty inner lists are skipped; only a
				// null array throws.
				if (skuRewardDtos == null || !skuRewardDtos.Any())
				{
					continue;
				}
				// An inner reward whose skuData is null throws here.
				var packageIds = skuRewardDtos.Select(r => r.skuData.packageId).ToList();
				var skuIds = skuRewardDtos.Select(r => r.skuId).ToList();
				if (packageIds.Any() && skuIds.Any())
				{
					rewards.Add(new StarterKitMilestoneRewardModel(milestoneRewardDto.skuId, packageIds.ToArray(), skuIds.ToArray()));
				}
			}
			return rewards;
		}
	}
}
