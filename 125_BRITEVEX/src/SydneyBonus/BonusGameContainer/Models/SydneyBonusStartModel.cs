/*
 * Builds the opening state from a preview response. No previous coins are passed, so every coin
 * starts in its end state.
 */
using System.Linq;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.SydneyBonus.BonusGameContainer.Models
{
	public class SydneyBonusStartModel : MiniGameStartModel
	{
		public readonly SydneyBonusData Data;
		public readonly int LivesLeft;
		public readonly int GameRound;
		public readonly bool IsMfe;
		public readonly double Bet;
		public readonly string BonusType;
		public readonly double InitialMultiplier;
		public readonly double TotalWin;

		public SydneyBonusStartModel(BonusGameApiPreviewDto response, MiniGameStartState state,
			BonusGameData bonusGameData) : base(state)
		{
			IsMfe = bonusGameData.LaunchMode == BonusLaunchModes.Mfe;

			Data = new SydneyBonusData(response.items, response.combinations);
			var info = response.info.ToObject<SydneyBonusPreviewInfoDto>();
			LivesLeft = info.picksLeft;
			GameRound = info.gameRound;

			// The starting multiplier is the prize of the stair whose Id equals the round, or 0 if
			// no stair matches.
			var startInitialMultiplier = Data.Stairs.FirstOrDefault(s => s.Id == GameRound)?.Prize;
			InitialMultiplier = startInitialMultiplier ?? 0d;
			// The seed field serves as the bet; for example, seed 1.5 and prize 2 give a TotalWin
			// of 3.
			Bet = info.seed;
			TotalWin = Bet * InitialMultiplier;
			BonusType = bonusGameData.Type;
		}
	}
}
