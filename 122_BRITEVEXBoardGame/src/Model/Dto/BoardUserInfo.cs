/*
 * Running total carried inside a user progress payload.
 */
namespace BRITEVEX.BoardGame.Model.Dto
{
	public class BoardUserInfo
	{
		public double total;
	}
}
