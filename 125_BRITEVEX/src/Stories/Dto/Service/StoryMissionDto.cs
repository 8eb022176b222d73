/*
 * IDto for a mission: id, status string, integer progress and goal, and UI data.
 */
namespace BRITEVEX.Stories.Dto.Service
{
	public class StoryMissionDto : SF.Common.Dto.IDto
	{
		public string id;
		/// <summary>
		/// MissionStatus type
		/// </summary>
		public string status;
		public int progress;
		public int goal;
		public StoryMissionUiDataDto uiData;
	}
}
