/*
 * Turns a server response into this game's bonus data. The first picked item supplies the regular
 * free-spin count and bet multiplier, and the second supplies the super free-spin count and all of
 * its random multipliers.
 */
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Games.Game423.Bonus;
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;
using System;
using System.Linq;

namespace BRITEVEX.Machines.Games.Game457.Bonus
{
	public class RobinHoodBonusDataBuilder : MontezumaBonusGameDataBuilder
	{
		public override MontezumaBonusDto CreateDto(CommonResponse response, BonusGameState bonusGameState)
		{
			int regularFreeSpinsCount = 0;
			int superFreeSpinsCount = 0;
			int regularMultiplier = 0;
			int[] superMultipliers = new int[0];
			// Without picked items, the counts and multiplier stay zero and the array stays empty,
			// but a DTO is still returned.
			if (response?.bonusItemInfo?.pickedItems != null)
			{
				var bonusWins = response.bonusItemInfo.pickedItems;
				// Index 0 is read as the regular pick and index 1 as the super pick. First throws
				// if the wanted prize type is absent.
				regularFreeSpinsCount = (int)bonusWins[0].PrizeWins.First(c => c.WinType.Equals("FREE_SPINS")).Value;
				superFreeSpinsCount = (int)bonusWins[1].PrizeWins.First(c => c.WinType.Equals("FREE_SPINS")).Value;
				regularMultiplier = (int)bonusWins[0].PrizeWins.First(c => c.WinType.Equals("FREE_SPINS_BET_MULTIPLIER")).Value;
				// Keeps every random multiplier in prize-list order, each cast to int.
				superMultipliers = bonusWins[1].PrizeWins.Where(type => type.WinType == "RANDOM_FREE_SPINS_MULTIPLIER").Select(win => (int)win.Value).ToArray();
			}
			var dto = new RobinHoodBonusDto(regularMultiplier, superMultipliers, regularFreeSpinsCount, superFreeSpinsCount, bonusGameState);
			return dto;
		}
	}
}
