/*
 * Play reply whose selectedItemId indexes the preview's freeSpinModes array.
 */
using BonusGame.Api.Model.Dto.V2;
using Newtonsoft.Json;

namespace BRITEVEX.SuperBucksBonus.BonusGameContainer.Models
{
	public class SuperBucksBonusPlayModel : BonusGameApiPlayV2Dto
	{
		public int selectedItemId;
	}
}
