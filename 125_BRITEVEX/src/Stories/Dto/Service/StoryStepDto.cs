/*
 * IDto for a step: id, chapter index, UI data, choices and run id.
 */
namespace BRITEVEX.Stories.Dto.Service
{
	public class StoryStepDto : SF.Common.Dto.IDto
	{
		public string id;
		public int chapterIndex;
		public StoryUiDataDto uiData;
		public StoryChoiceDto[] choices;
		public int runId;
	}
}
