/*
 * Goal amount carried inside a user progress payload.
 */
namespace BRITEVEX.BoardGame.Model.Dto
{
	public class BoardUserGoal
	{
		public double amount;
	}
}
