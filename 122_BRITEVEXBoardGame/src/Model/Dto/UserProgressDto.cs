/*
 * Player progress: tokens, token cap, goal amount and current total.
 */
namespace BRITEVEX.BoardGame.Model.Dto
{
	public class UserProgressDto
	{
		public int tokens;
		public int maxTokens;
		public BoardUserGoal goal;
		public BoardUserInfo state;
	}
}
