/*
 * Reads an item's id and its selected flag from the info payload; SydneyBonusData uses the flag to
 * choose the coin layout.
 */
using BonusGame.Api.Model.Dto.V1;
using BRITEVEX.BonusGame.Common;

namespace BRITEVEX.SydneyBonus.BonusGameContainer.Models
{
	public class SydneyBonusItem
	{
		public readonly int Id;
		public readonly bool Selected;

		public SydneyBonusItem(ItemDto item)
		{
			var info = item.info.ToObject<SydneyBonusItemInfoDto>();
			Selected = info.selected;
			Id = item.itemId;
		}
	}
}
