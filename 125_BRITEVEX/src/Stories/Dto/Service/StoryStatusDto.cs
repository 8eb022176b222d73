/*
 * IDto for story status: flames, step, customisation map, mission and active rewards;
 * StoryChoiceResultDto inherits these fields.
 */
using System.Collections.Generic;

namespace BRITEVEX.Stories.Dto.Service
{
	public class StoryStatusDto : SF.Common.Dto.IDto
	{
		public int flamesAmount;
		public StoryStepDto step;
		public Dictionary<string, int> customisationData;
		public StoryMissionDto mission;
		public StoryActiveRewardDto[] activeRewards;
	}
}
