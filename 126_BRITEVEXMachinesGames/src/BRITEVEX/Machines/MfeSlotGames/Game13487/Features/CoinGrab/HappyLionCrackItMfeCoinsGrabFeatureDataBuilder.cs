/*
 * Coin grab data builder that keeps the base behaviour but reports every jackpot as Grand.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Games.Game487;
using BRITEVEX.Machines.Games.Game487.Slot.CoinGrab;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.SlotEventDispatcher.EventData;

namespace BRITEVEX.Machines.MfeSlotGames.Game13487.Features.CoinGrab
{
	public class HappyLionCrackItMfeCoinsGrabFeatureDataBuilder : HappyLionCrackItCoinsGrabFeatureDataBuilder
	{
		public HappyLionCrackItMfeCoinsGrabFeatureDataBuilder(Dictionary<int, int> iconIndexesJackpots) : base(iconIndexesJackpots)
		{
		}

		/// <summary>
		/// The jackpot type string is never read, so any value, null or empty included, yields
		/// HappyLionJackpotType.Grand.
		/// </summary>
		protected override HappyLionJackpotType GetJackpotType(string jackpotWonJackpotType)
		{
			return HappyLionJackpotType.Grand;
		}
	}
}
