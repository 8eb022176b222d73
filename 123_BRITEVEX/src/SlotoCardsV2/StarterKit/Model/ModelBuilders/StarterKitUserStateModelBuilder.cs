/*
 * Builds the user state from the server DTO, sorting milestones by points and deriving each one's
 * flags from the current and max points; a DTO with no milestones gives null.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.SlotoCardsV2.StarterKit.Model.Models;
using BRITEVEX.SlotoCardsV2.StarterKit.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Model.ModelBuilders
{
	internal class StarterKitUserStateModelBuilder : IUserMilestoneProgressModelBuilder
	{
		private readonly IStarterKitMilestoneModelBuilder _starterKitMilestoneModelBuilder;

		public StarterKitUserStateModelBuilder(IStarterKitMilestoneModelBuilder starterKitMilestoneModelBuilder)
		{
			_starterKitMilestoneModelBuilder = starterKitMilestoneModelBuilder;
		}

		public StarterKitUserStateModel Build(MilestoneUserStateDto dto)
		{
			if (dto?.milestones == null)
			{
				return null;
			}
			var sortedMilestones = dto.milestones.ToList();
		    sortedMilestones.Sort((ml1, ml2) => ml1.points.CompareTo(ml2.points));
			var mileStoneModels = new List<StarterKitMilestoneModel>(dto.milestones.Length);
			for (var i = 0; i < sortedMilestones.Count; i++)
			{
				var dtoMilestone = sortedMilestones[i];
			    var isFinal = dtoMilestone.points == dto.maxPoints;
				var isAchieved = dtoMilestone.points <= dto.currentPoints;
				// Reached, and either the next milestone is not reached yet or this one is final.
				// Example: points 10, 20 and 30 with current 20 make 20 last achieved.
				bool isLastAchieved = isAchieved && (sortedMilestones.Count > i + 1 && sortedMilestones[i + 1].points > dto.currentPoints || isFinal);
				// Reads the model just added, so only index 0 or the milestone after the last
				// achieved can be next to reach; in the example above, 30 gets the flag.
				bool isNextToAchieve = !isAchieved && (i == 0 || mileStoneModels.Last().IsLastAchieved);
                mileStoneModels.Add(_starterKitMilestoneModelBuilder.Build(dtoMilestone, i, isAchieved, isLastAchieved, isNextToAchieve, isFinal));
			}
			return new StarterKitUserStateModel(dto.currentPoints, dto.maxPoints, dto.assetId.ToString(), mileStoneModels.ToArray());
		}
	}
}
