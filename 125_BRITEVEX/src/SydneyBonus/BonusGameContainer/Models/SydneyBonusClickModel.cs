/*
 * Builds the state after one pick from a play response: coins, stairs, lives, round and the won
 * amount. The constructor decodes the info payload and passes the previous coins into
 * SydneyBonusData, so each coin starts from its last face.
 */
using System.Linq;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.SydneyBonus.BonusGameContainer.Models
{
	public class SydneyBonusClickModel : MiniGameClickModel
	{
		public readonly SydneyBonusData Data;
		public readonly bool GameOver;
		public readonly int LivesLeft;
		public readonly int GameRound;
		public readonly double TotalWin;
		public readonly bool IsMfe;
		public readonly bool IsLostRound;
		public readonly double WonMultiplier;
		public readonly double BonusBet;
		public readonly BonusGameWinDataDto WinData;
		public readonly bool IsTicketGame;

		public SydneyBonusClickModel(BonusGameApiPlayDto response, MiniGameClickState state, BonusGameData bonusGameData,
			double bonusBet, SydneyBonusCoin[] previousCoins, bool isTicketGame) : base(state)
		{
			var info = response.info.ToObject<SydneyBonusPlayInfoDto>();
			Data = new SydneyBonusData(response.selectedItems, response.combinations, previousCoins);

			GameOver = response.gameOver;
			LivesLeft = info.picksLeft;
			GameRound = info.gameRound;
			// GameOver must be set before this line. When the game is over, the first matched
			// stair pays; otherwise the stair whose Id equals the round pays. No match gives 0,
			// and, for example, bet 2 with prize 5 gives 10.
			var startWonMultiplier = Data.Stairs.FirstOrDefault(s => GameOver ? s.IsMatched : s.Id == GameRound)?.Prize;
			WonMultiplier = startWonMultiplier ?? 0d;
			TotalWin = bonusBet * WonMultiplier;
			IsMfe = bonusGameData.LaunchMode == BonusLaunchModes.Mfe;
			IsLostRound = LivesLeft < SydneyBonusConstants.MaxLivesCount;
			BonusBet = bonusBet;
			IsTicketGame = isTicketGame;
			WinData = new BonusGameWinDataDto(bonusGameData, TotalWin);
		}
	}
}
