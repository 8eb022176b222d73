/*
 * Turns response items and combinations into coins and stairs. The selected item chooses a coin
 * layout from ItemCoinsMap, and the previous coins supply each coin's starting face.
 */
using System.Linq;
using BonusGame.Api.Model.Dto.V1;

namespace BRITEVEX.SydneyBonus.BonusGameContainer.Models
{
	public class SydneyBonusData
	{
		public readonly SydneyBonusCoin[] Coins;
		public readonly SydneyBonusStair[] Stairs;
		public readonly int SelectedItemId;

		public SydneyBonusData(ItemDto[] items, CombinationDto[] combinations, SydneyBonusCoin[] previousCoins = null)
		{
			var sydneyBonusItems = items.Select(item => new SydneyBonusItem(item));
			var selectedItem = sydneyBonusItems.FirstOrDefault(i => i.Selected);
			// With no selected item, this falls back to InitialSelectedItem; an id missing from
			// ItemCoinsMap throws KeyNotFoundException.
			SelectedItemId = selectedItem != null ? selectedItem.Id : SydneyBonusConstants.InitialSelectedItem;
			var itemCoinsMap = SydneyBonusConstants.ItemCoinsMap[SelectedItemId];
			Coins = itemCoinsMap.Select((state, index) => CreateSydneyBonusCoin(index, state, previousCoins)).ToArray();
			Stairs = combinations.Select(c => new SydneyBonusStair(c)).ToArray();
		}

		private static SydneyBonusCoin CreateSydneyBonusCoin(int index, SydneyBonusCoinState endState, SydneyBonusCoin[] previousCoins)
		{
			// Without previous coins, a coin starts in its end state. When previous coins are
			// given, they must hold this index, because First throws otherwise.
			var startState = previousCoins?.First(c => c.Id == index)?.EndState ?? endState;
			return new SydneyBonusCoin(index, startState, endState);
		}
	}
}
