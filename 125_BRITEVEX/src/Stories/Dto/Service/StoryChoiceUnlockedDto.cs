/*
 * IDto naming a choice by group type, group id, step id and choice id.
 */
namespace BRITEVEX.Stories.Dto.Service
{
	public class StoryChoiceUnlockedDto : SF.Common.Dto.IDto
	{
		public string groupType;
		public string groupId;
		public string stepId;
		public string choiceId;
	}
}
