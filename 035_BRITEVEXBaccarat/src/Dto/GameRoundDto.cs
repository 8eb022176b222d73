/*
 * Server result of one played round; the service interleaves its player and banker cards into one
 * list.
 */
namespace BRITEVEX.Baccarat.Dto
{
	public class GameRoundDto
	{
		public int chipsAmount;
		public double win;
		public double totalWin;
		public CardDto[] bankerCards;
		public CardDto[] playerCards;
		public string[] allWinOptions;
		public string[] userWinChoices;
		public int round;
	}
}
