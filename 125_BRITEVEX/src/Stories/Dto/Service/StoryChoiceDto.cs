/*
 * IDto for a story choice: id, UI data, locked flag and condition.
 */
namespace BRITEVEX.Stories.Dto.Service
{
	public class StoryChoiceDto : SF.Common.Dto.IDto
	{
		public string id;
		public StoryChoiceUiDataDto uiData;
		public bool locked;
        public StoryChoiceConditionDto condition;
	}
}
