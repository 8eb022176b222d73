/*
 * Converts V1 bonus API replies into SweetTooth coin-grab models. The start model takes its respin
 * count and total bet from the info of the first reward of the first combination. It takes the
 * last-coin-grab flag and chip value from the reply's own info. The click model is built entirely
 * from that start model.
 */
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using EventBus;
using Newtonsoft.Json;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.SweetToothCoinGrab.BonusGameContainer.Models;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.SweetToothCoinGrab.BonusGameContainer.Builders
{
	public class SweetToothFactoryCoinGrabBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, SweetToothFactoryCoinGrabBonusStartModel, SweetToothFactoryCoinGrabBonusClickModel>
	{
		private readonly BonusGameData _bonusGameData;

		public SweetToothFactoryCoinGrabBonusDataBuilder(BonusGameData bonusGameData, IEventBusPublisher eventBusPublisher, int gameId)
		{
			this._bonusGameData = bonusGameData;
		}

		public SweetToothFactoryCoinGrabBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
		{
			// The anonymous templates only fix the field names and types to read. First throws if
			// combinations or rewards are empty.
			var data = JsonConvert.DeserializeAnonymousType(response.combinations.First().rewards.First().info.ToString(), new { amount = -1, totalBetValue = 0.0, ownerBet = 0.0 });
			var repeadWinData = JsonConvert.DeserializeAnonymousType(response.info.ToString(),
				new { lastCoinGrab = false, chipValue = 0.0 });

			// chipValue becomes RepeatWinAmount, which the action builder formats into the
			// repeat-win text.
			return new SweetToothFactoryCoinGrabBonusStartModel(MiniGameStartState.NormalInGame, data.amount, data.totalBetValue, repeadWinData.chipValue, repeadWinData.lastCoinGrab);
		}

		public SweetToothFactoryCoinGrabBonusClickModel BuildClickDto(BonusGameApiPlayDto response, SweetToothFactoryCoinGrabBonusStartModel startDto)
		{
			// Every value comes from startDto: its respin count fills both count arguments, and
			// its repeat-win amount is the only list entry.
			var bonusRespinsRewardDataDto = new BonusRespinsRewardDataDto(this._bonusGameData, startDto.ReSpinsCount, startDto.ReSpinsCount, startDto.TotalBet, 0, new List<double> { startDto.RepeatWinAmount });
			return new SweetToothFactoryCoinGrabBonusClickModel(MiniGameClickState.StartState, bonusRespinsRewardDataDto);
		}
	}
}
