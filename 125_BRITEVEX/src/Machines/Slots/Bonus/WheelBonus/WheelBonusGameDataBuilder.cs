/*
 * Turns wheel bonus server responses into start and click models by reading entries from
 * CommonResponse.additionalValues. BuildStartDto must run before BuildClickDto because it caches
 * the regular and golden prize lists that BuildClickDto indexes into. _wasFreeSpins carries the
 * free spins flag from one response to the next. Each click model also reports whether the
 * previous step had free spins. When a jackpot sector wins, details are written to the shared
 * DataBuilder for use outside this bonus.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.MiniGames.Infra;
using BRITEVEX.Machines.Slots.Bonus.WheelBonus.Dto;
using BRITEVEX.Machines.SlotEngine.Builders;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.Machines.Slots.Bonus.WheelBonus
{
	public class WheelBonusGameDataBuilder : IMinigameDataBuilder<CommonResponse, CommonResponse, WheelBonusGameStartModel, WheelBonusGameClickModel>
	{
		/// <summary>
		/// Set by BuildStartDto and reused for every later click. Each list stays empty if its key
		/// is absent from the start response.
		/// </summary>
		List<WheelBonusPrizeDTO> _regularFeatureItems;
		List<WheelBonusPrizeDTO> _goldenFeatureItems;
		private readonly DataBuilder _dataBuilder;
		private bool _wasFreeSpins;

		public WheelBonusGameDataBuilder(DataBuilder dataBuilder)
		{
			_dataBuilder = dataBuilder;
		}

		public WheelBonusGameStartModel BuildStartDto(CommonResponse response)
		{
			int goldenPicksCount = 0;
			int picksCount = 0;
			GetPicksCount(response, ref goldenPicksCount, ref picksCount);

			// The golden wheel shows when golden picks are at least as many as regular picks and
			// at least one remains. For example, picks 0 and golden 2 gives golden, picks 1 and
			// golden 1 also gives golden, and both 0 gives regular.
			bool isGoldenWheel = picksCount <= goldenPicksCount && goldenPicksCount > 0;

			_regularFeatureItems = GetWheelData(response, WheelBonusGameConstants.RegularWheelPrizesKey);
			_goldenFeatureItems = GetWheelData(response, WheelBonusGameConstants.GoldenWheelPrizesKey);
			var freeSpinsCount = GetFreeSpinsCount(response);
			_wasFreeSpins = freeSpinsCount > 0;

			return new WheelBonusGameStartModel(MiniGameStartState.Started, 
				isGoldenWheel ? _goldenFeatureItems : _regularFeatureItems,
				isGoldenWheel, freeSpinsCount, response.totalWin);
		}

		static int GetFreeSpinsCount(CommonResponse response)
		{
			var freeSpinsCount = 0;
			if (response.additionalValues.ContainsKey(WheelBonusGameConstants.AccumulatedFreeSpinsKey))
			{
				// If the value does not parse as an int, TryParse leaves freeSpinsCount at 0.
				int.TryParse(response.additionalValues[WheelBonusGameConstants.AccumulatedFreeSpinsKey].ToString(), out freeSpinsCount);
			}
			return freeSpinsCount;
		}

		/// <summary>
		/// Both keys must be present. If either is missing, both counts keep the values the caller
		/// passed in, which are 0 at every call site here.
		/// </summary>
		static void GetPicksCount(CommonResponse response, ref int goldenPicksCount, ref int picksCount)
		{
			if (response.additionalValues.ContainsKey(WheelBonusGameConstants.GoldenPicksCountKey)
				&& response.additionalValues.ContainsKey(WheelBonusGameConstants.PicksCountKey))
			{
				int.TryParse(response.additionalValues[WheelBonusGameConstants.GoldenPicksCountKey].ToString(), out goldenPicksCount);
				int.TryParse(response.additionalValues[WheelBonusGameConstants.PicksCountKey].ToString(), out picksCount);
			}
		}

		static List<WheelBonusPrizeDTO> GetWheelData(CommonResponse response, string wheelKey)
		{
			var wheelData = new List<WheelBonusPrizeDTO>();

			if (!response.additionalValues.ContainsKey(wheelKey))
			{
				return wheelData;
			}

			// If the entry is not an object array, the method returns an empty list rather than
			// failing.
			var sectorsObject = response.additionalValues[wheelKey] as object[];

			if (sectorsObject != null)
			{
				foreach (var o in sectorsObject)
				{
					var sectorDictionary = o as Dictionary<string, object>;

					int id;
					// Entries that are not dictionaries, have a non-integer id, or lack a value or
					// type are skipped, so the list can be shorter than the number of sectors.
					if (sectorDictionary != null
						&& Int32.TryParse(sectorDictionary[WheelBonusGameConstants.IdKey].ToString(), out id)
						&& sectorDictionary.ContainsKey(WheelBonusGameConstants.ValueKey)
						&& sectorDictionary.ContainsKey(WheelBonusGameConstants.TypeKey))
					{
						var value = Convert.ToDouble(sectorDictionary[WheelBonusGameConstants.ValueKey].ToString());
						wheelData.Add(new WheelBonusPrizeDTO(id, sectorDictionary[WheelBonusGameConstants.TypeKey].ToString(), value));
					}
				}
			}

			return wheelData;
		}

		public WheelBonusGameClickModel BuildClickDto(CommonResponse response, WheelBonusGameStartModel startDto)
		{
			int goldenPicksCount = 0;
			int picksCount = 0;
			var freeSpinsCount = GetFreeSpinsCount(response);

			GetPicksCount(response, ref goldenPicksCount, ref picksCount);

			// The won item id is used as a list index, not matched against SectorId. The prize
			// list order must therefore line up with the server's sector ids.
			var selectedSectorId = Convert.ToInt32(response.GetAdditionalValue<long>(WheelBonusGameConstants.WonItemKey));
			var jackpotWinAmount = response.GetAdditionalValue<double>(WheelBonusGameConstants.WinAmountKey);

			// Both flags are true when the counts are equal and non-zero. For example, picks 2 and
			// golden 2 means this spin used the regular wheel and the golden wheel is next. Picks
			// 0 and golden 0 gives regular with no golden next.
			var isRegularWheel = picksCount >= goldenPicksCount;
			var isNextGoldenWheel = picksCount <= goldenPicksCount && goldenPicksCount > 0;
			var wonItem = isRegularWheel ? _regularFeatureItems[selectedSectorId] : _goldenFeatureItems[selectedSectorId];
			
			if (wonItem.Type == WheelBonusGameConstants.JackpotPrizeId)
			{
				// Saved under fixed keys for other components to read. The jackpot win is floored,
				// so 125.7 is stored as 125.
				_dataBuilder.Save("jackpotType", wonItem.Value);
				_dataBuilder.Save("jackpotWin", Math.Floor(jackpotWinAmount));
                _dataBuilder.Save("isRegular", isRegularWheel);
			}

			// The round keeps going while regular or golden picks remain; with none left it is finished.
			var model = new WheelBonusGameClickModel(
				picksCount > 0 || goldenPicksCount > 0 ? MiniGameClickState.Processing : MiniGameClickState.Finished,
				wonItem, response.totalWin, jackpotWinAmount, freeSpinsCount, _wasFreeSpins, isRegularWheel, isNextGoldenWheel,
				isNextGoldenWheel ? _goldenFeatureItems : _regularFeatureItems);
			// Updated only after the model is built, so the model reports the previous step's flag
			// and the next click sees this step's.
			_wasFreeSpins = freeSpinsCount > 0;

			return model;
		}
	}
}
