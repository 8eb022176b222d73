/*
 * IDto holding two strings, a game type and a game uid.
 */
namespace BRITEVEX.Stories.Dto.Service
{
	public class StoryBonusGameRewardDto : SF.Common.Dto.IDto
	{
		/// <summary>Skus type</summary>
		public string gameType;
		public string gameUid;
	}
}
