/*
 * Preview reply carrying the free-spin modes that the action builder labels and rewards from.
 */
using BonusGame.Api.Model.Dto.V2;
using Newtonsoft.Json;

namespace BRITEVEX.SuperBucksBonus.BonusGameContainer.Models
{
	public class SuperBucksBonusPreviewModel : BonusGameApiPreviewV2Dto
    {
        public SuperBucksBonusFreeSpinModesModel[] freeSpinModes;
    }
}
