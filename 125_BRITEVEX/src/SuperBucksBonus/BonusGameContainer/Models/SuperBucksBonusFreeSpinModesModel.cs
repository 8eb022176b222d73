/*
 * One free-spin mode from the preview reply: its id is matched against the display index, and its
 * amount and multiplier are shown as text.
 */
using Newtonsoft.Json;
using SF.Common.Dto;

namespace BRITEVEX.SuperBucksBonus.BonusGameContainer.Models
{
	public class SuperBucksBonusFreeSpinModesModel : IDto
	{
		public int id;

		public int amount;

		public int multiplier;
        #region Constructors

        [JsonConstructor]
        public SuperBucksBonusFreeSpinModesModel()
        {

        }

        #endregion
    }
}
