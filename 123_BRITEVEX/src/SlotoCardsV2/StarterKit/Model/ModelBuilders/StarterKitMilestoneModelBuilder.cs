/*
 * Checks that one milestone's progress flags fit together, then builds its model with rewards from
 * the rewards builder and the asset id as a string.
 */
using System;
using BRITEVEX.SlotoCardsV2.StarterKit.Model.Models;
using BRITEVEX.SlotoCardsV2.StarterKit.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Model.ModelBuilders
{
	internal class StarterKitMilestoneModelBuilder : IStarterKitMilestoneModelBuilder
	{
		private readonly IStarterKitRewardsModelBuilder _starterKitRewardsModelBuilder;

		public StarterKitMilestoneModelBuilder(IStarterKitRewardsModelBuilder starterKitRewardsModelBuilder)
		{
			_starterKitRewardsModelBuilder = starterKitRewardsModelBuilder;
		}

		public StarterKitMilestoneModel Build(MilestoneDto dto, int id, bool isAchieved, bool isLastAchieved, bool isNextToAchieve, bool isFinal)
		{
			if(dto == null) { throw new ArgumentNullException(nameof(dto)); }
			// A milestone next to reach can be neither achieved nor last achieved, and last
			// achieved needs achieved; a breach throws ArgumentException whose message, not
			// parameter name, is the flag name.
			if(isNextToAchieve && (isAchieved || isLastAchieved)) { throw new ArgumentException(nameof(isNextToAchieve));}
			if(isLastAchieved && !isAchieved) { throw new ArgumentException(nameof(isLastAchieved));}
			var rewards = _starterKitRewardsModelBuilder.Build(dto.rewards);
			return new StarterKitMilestoneModel(dto.points, dto.assetId.ToString(), rewards, id, isAchieved, isLastAchieved, isNextToAchieve, isFinal);
		}
	}
}
