/*
 * Game state reply from the server, which the service maps into BaccaratGameModel.
 */
namespace BRITEVEX.Baccarat.Dto
{
	public class GameInfoDto
	{
		public int chipsAmount;
		public double chipsValue;
		public double totalWin;
		public string state;
		public string[] bets;
		public int round;
	}
}
