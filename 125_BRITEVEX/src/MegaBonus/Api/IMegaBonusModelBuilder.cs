/*
 * Builds a MegaBonusSettingsModel from a settings DTO for a given BonusTypeId.
 */
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.MegaBonus.Api.Dto;
using BRITEVEX.MegaBonus.Api.Model;

namespace BRITEVEX.MegaBonus.Api
{
	public interface IMegaBonusModelBuilder
	{
		MegaBonusSettingsModel BuildMegaBonusSettingsModel(BonusTypeId bonusType, MegaBonusSettingsDto dto);
	}
}
