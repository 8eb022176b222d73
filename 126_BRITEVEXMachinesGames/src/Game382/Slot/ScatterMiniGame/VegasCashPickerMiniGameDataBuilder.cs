/*
 * Turns a mini-game server response into the picker's data object, taking the win amount from a
 * different source depending on the chosen item's win type.
 */
using System;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Games.Game382.Slot.ScatterMiniGame
{
	internal class VegasCashPickerMiniGameDataBuilder
	{
		public VegasCashPickerMiniGameDto CalculatePickDto(SpinMiniGameWinResponse response)
		{
			int winAmount;

			// A respin with no mini-game results falls back to scatter free spins; with results,
			// First throws if none match.
			if (response.WinTypes[response.Choose] == "RESPIN" && response.MiniGameResults.Length > 0)
			{
				 winAmount = response.MiniGameResults
					.ByTriggerType("MINI_GAME")
					.ByTargetType("RESPIN")
					.ByWinType(GameNRE.Model.FeaturesType.RESPIN)
					.First()
					.Values
					.Select(c => Convert.ToInt32(c))
					.First();
			}
			else
			{
				winAmount = response.ScatterFeatures[response.Choose].FreeSpins;
			}

			// FreeSpinModeId fills the WildCount slot.
			return new VegasCashPickerMiniGameDto(response.Choose, response.WinTypes[response.Choose], winAmount, response.FreeSpinModeId, response.InitialFsWinAmount);
		}
	}
}
