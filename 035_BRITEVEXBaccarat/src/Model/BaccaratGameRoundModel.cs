/*
 * Immutable result of one played round. As the service maps it, WinBets holds the user's winning
 * choices and AllWins holds every winning option. RoundCards alternates player and banker cards in
 * deal order.
 */
using System.Collections.Generic;

namespace BRITEVEX.Baccarat.Model
{
	public class BaccaratGameRoundModel
	{
		/// <summary>
		/// Returned when a round request yields no data. Its card list is one instance shared by
		/// every such result.
		/// </summary>
		public static BaccaratGameRoundModel Empty = 
			new BaccaratGameRoundModel(0, 0, 0, 0, Core.Utils.Array<string>.Empty, Core.Utils.Array<string>.Empty, new List<CardModel>());

		public readonly int Round;
		public readonly int ChipsAmount;
		public readonly double RoundWin;
		public readonly double TotalWin;
		public readonly string[] WinBets;
		public readonly string[] AllWins;
		public readonly List<CardModel> RoundCards;

		public BaccaratGameRoundModel(int round, int chipsAmount, double roundWin, double totalWin, string[] winBets, string[] allWins, List<CardModel> roundCards)
		{
			Round = round;
			ChipsAmount = chipsAmount;
			RoundWin = roundWin;
			TotalWin = totalWin;
			WinBets = winBets;
			AllWins = allWins;
			RoundCards = roundCards;
		}
	}
}
