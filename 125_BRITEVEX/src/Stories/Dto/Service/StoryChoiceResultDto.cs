/*
 * Extends StoryStatusDto, so it carries every status field plus a rewards array.
 */
namespace BRITEVEX.Stories.Dto.Service
{
	public class StoryChoiceResultDto : StoryStatusDto
	{
		public StoryRewardDto[] rewards;
	}
}
