/*
 * Converts bonus server responses into the models that the action builder animates. The
 * constructor reads averageBet and averageTotalBet from the additional info as JSON, and both stay
 * at zero when the info is null. The start model is always Restore. The click model is derived
 * from the play response together with those averages.
 */
using System;
using System.Linq;

using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;

using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.SellCommission.BonusGameContainer.Models;

using Newtonsoft.Json;

namespace BRITEVEX.SellCommission.BonusGameContainer
{
	public class SellCommissionBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, MiniGameStartModel, SellCommissionBonusClickModel>
	{
		public SellCommissionBonusDataBuilder(BonusGameData bonusGameData, object additionalInfo)
		{
			_bonusGameData = bonusGameData;

			if (additionalInfo != null) {
				var answerObject = new { averageBet = 0.0, averageTotalBet = 0.0 };
				var deserialized = JsonConvert.DeserializeAnonymousType(additionalInfo.ToString(), answerObject);
				_averageBet = deserialized.averageBet;
				_averageTotalBet = deserialized.averageTotalBet;
			}
		}
		
		public MiniGameStartModel BuildStartDto(BonusGameApiPreviewDto response)
		{
			return new MiniGameStartModel(MiniGameStartState.Restore);
		}

		public SellCommissionBonusClickModel BuildClickDto(BonusGameApiPlayDto response, MiniGameStartModel startDto)
		{
			var answer = new {
				amount = 0
			};

			// Takes the first reward whose value is 102 in the first combination; First throws
			// when there is no combination or no such reward, and the reward info must hold an
			// integer amount.
			var deserialized = JsonConvert.DeserializeAnonymousType(response.combinations.First().rewards.First(item => (int) item.value == 102).info.ToString(), answer);
			
			// gameOver picks SelectionPrize, otherwise Selection.
			MiniGameClickState buttonState = response.gameOver ? MiniGameClickState.SelectionPrize : MiniGameClickState.Selection;

			var deserializedInfo = JsonConvert.DeserializeAnonymousType(response.info.ToString(), new { totalWin = 0.0 });
			var totalCoinAmount = deserializedInfo.totalWin * SellCommissionBonusConstants.IncreaseValuePart;

			var freeSpinsAmount = Convert.ToInt32(Math.Floor(deserialized.amount * SellCommissionBonusConstants.IncreaseValuePart));

			var winData = new BonusGameWinDataDto(_bonusGameData, deserializedInfo.totalWin);
			// The average total bet falls back to averageBet times 20 when it is not above
			// 0.00001: with averageTotalBet 0 and averageBet 0.5, both models get 10.
			var gaveRewardDataDto = new BonusFreeSpinsRewardDataDto(_bonusGameData, deserialized.amount, 0, new int[0], deserializedInfo.totalWin, _averageBet, BonusFreeSpinsRewardDataTypes.AddFreeSpins, 0, null, _averageTotalBet > 0.00001f ? _averageTotalBet : _averageBet * 20);

			return new SellCommissionBonusClickModel(buttonState, totalCoinAmount, winData, _averageTotalBet > 0.00001f ? _averageTotalBet : _averageBet * 20, freeSpinsAmount, deserialized.amount, gaveRewardDataDto);
		}

		private readonly BonusGameData _bonusGameData;
		private readonly double _averageBet;
		private readonly double _averageTotalBet;
	}
}
