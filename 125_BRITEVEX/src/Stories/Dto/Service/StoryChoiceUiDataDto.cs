/*
 * IDto of a choice's UI settings: two flags, asset id, average bet and type.
 */
namespace BRITEVEX.Stories.Dto.Service
{
	public class StoryChoiceUiDataDto : SF.Common.Dto.IDto
	{
		public bool isDefault;
		public bool isAutoSelect;
		public string assetId;
		public double averageBet;
		public string type;
	}
}
