/*
 * Converts bonus API responses into Happy Paws wheel models. The preview turns each combination
 * into a sector with its id, its first reward's amount and its win-all flag. The play response is
 * then resolved back to one of those sectors.
 */
using System.Linq;
using System.Collections.Generic;
using BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using SF.Common.Extensions;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.WheelHappyPaws.BonusGameContainer.Model;

namespace BRITEVEX.WheelHappyPaws.BonusGameContainer.Builders
{
	public class HappyPawsWheelBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, HappyPawsWheelBonusStartModel, HappyPawsWheelBonusClickModel>
	{
		public HappyPawsWheelBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
		{
			List<HappyPawsWheelBonusSectorInfo> list = new List<HappyPawsWheelBonusSectorInfo>();
			foreach (CombinationDto combination in response.combinations)
			{
				list.Add(CreateSectorInfo(combination));
			}
			return new HappyPawsWheelBonusStartModel(MiniGameStartState.Start, list);
		}

		public HappyPawsWheelBonusClickModel BuildClickDto(BonusGameApiPlayDto response, HappyPawsWheelBonusStartModel bonusBonusStartDto)
		{
			// The first selected item names the won sector, which is looked up by SectorId in the
			// start model; First throws if no sector matches. The click state is Finish, so a
			// single spin ends the game.
			int winSectorId = response.selectedItems.First().itemId;
			HappyPawsWheelBonusSectorInfo bonusSectorInfo = bonusBonusStartDto.Sectors.First((HappyPawsWheelBonusSectorInfo o) => o.SectorId == winSectorId);
			return new HappyPawsWheelBonusClickModel(MiniGameClickState.Finish, bonusSectorInfo);
		}

		private static HappyPawsWheelBonusSectorInfo CreateSectorInfo(CombinationDto combination)
		{
			int sectorId = combination.combinationId;
			var firstOrDefault = combination.rewards.FirstOrDefault();
			var info = JsonConvert.DeserializeAnonymousType(combination.info.ToString(), new
			{
				isWinAll = false
			});
			// For example, combinationId 4 with a first reward whose info holds amount 50 gives
			// sector 4 with value 50.
			var rewardInfo = JsonConvert.DeserializeAnonymousType(firstOrDefault.info.ToString(), new
			{
				amount = -1
			});
			return new HappyPawsWheelBonusSectorInfo(sectorId, rewardInfo.amount, info.isWinAll);
		}
	}
}
