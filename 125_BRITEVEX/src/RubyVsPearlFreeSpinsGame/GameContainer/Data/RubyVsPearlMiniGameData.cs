/*
 * Immutable snapshot of one Ruby vs Pearl state: free-spins reward data, win data, coin totals,
 * the current card, wild reel flags, the active slide, the wheel sector and per-item results.
 * Every field is readonly and assigned once in the constructor.
 */
using System.Collections.Generic;
using BRITEVEX.BonusGame.Common;

namespace BRITEVEX.RubyVsPearlFreeSpinsGame.GameContainer.Data
{
	public class RubyVsPearlMiniGameData
	{
		public readonly BonusFreeSpinsRewardDataDto BonusFreeSpinsRewardData;

		public readonly BonusGameWinDataDto WinData;

		public readonly double TotalCoinsWin;

		public readonly double SocialCoinsWin;

		public readonly int CurrentActiveCard;

		/// <summary>
		/// Five 0/1 flags, one per reel, as decoded by the data builder.
		/// </summary>
		public readonly IReadOnlyList<int> WildReelsPositions;

		public readonly int ActiveSlidePosition;

		public readonly int CurrentWheelSectorId;

		public readonly List<ItemCombinationInfoDto> Items;

		public readonly double DefaultItemCoinsWinAmount;

		/// <summary>
		/// The parameter order differs from the field order (socialCoinsWin comes after items), so
		/// positional callers must follow this list.
		/// </summary>
		public RubyVsPearlMiniGameData(BonusFreeSpinsRewardDataDto bonusFreeSpinsRewardData, BonusGameWinDataDto winData, double totalCoinsWin, int currentActiveCard, IReadOnlyList<int> wildReelsPositions, int activeSlidePosition, List<ItemCombinationInfoDto> items, double socialCoinsWin, int currentWheelSectorId, double defaultItemCoinsWinAmount)
		{
			TotalCoinsWin = totalCoinsWin;
			CurrentActiveCard = currentActiveCard;
			WildReelsPositions = wildReelsPositions;
			ActiveSlidePosition = activeSlidePosition;
			Items = items;
			SocialCoinsWin = socialCoinsWin;
			BonusFreeSpinsRewardData = bonusFreeSpinsRewardData;
			CurrentWheelSectorId = currentWheelSectorId;
			DefaultItemCoinsWinAmount = defaultItemCoinsWinAmount;
			WinData = winData;
		}
	}
}
