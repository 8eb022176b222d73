/*
 * Request shape that carries the chosen bet strings and the round number.
 */
namespace BRITEVEX.Baccarat.Dto
{
	public class GameRoundRequestDto
	{
		public string[] bets;
		public int round;
	}
}
