/*
 * Immutable snapshot of one game, built by the service from GameInfoDto. Update does not change
 * this instance: it returns a new one that takes guid, chips and state from a GameUpdateDto and
 * carries over TotalWin, Bets and Round. Empty stands in for no game or a request that returned
 * nothing.
 */
using BRITEVEX.Baccarat.Dto;

namespace BRITEVEX.Baccarat.Model
{
	public class BaccaratGameModel
	{
		public static readonly BaccaratGameModel Empty =
			new BaccaratGameModel(string.Empty, 0, 0, 0, string.Empty, Core.Utils.Array<string>.Empty, 0);
		public readonly string Guid;
		public readonly int ChipsAmount;
		public readonly double ChipsValue;
		public readonly double TotalWin;
		public readonly string State;
		public readonly string[] Bets;
		public readonly int Round;

		public BaccaratGameModel(string guid, int chipsAmount, double chipsValue, double totalWin, string state, string[] bets, int round)
		{
			Guid = guid;
			ChipsAmount = chipsAmount;
			ChipsValue = chipsValue;
			TotalWin = totalWin;
			State = state;
			Bets = bets;
			Round = round;
		}

		public BaccaratGameModel Update(GameUpdateDto dto)
		{
			return new BaccaratGameModel(dto.gameGuid, dto.chipsAmount,
				dto.chipsValue, TotalWin, dto.gameState, Bets, Round);
		}
	}
}
