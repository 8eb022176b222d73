/*
 * Holds the bonus game type for the "BonusStarterOnPageComplete" component, taken from the init
 * DTO or from a raw map.
 */
using System.Collections.Generic;
using BRITEVEX.PetBook.API.Dto;

namespace BRITEVEX.PetBook.Models.BookComponentConfigs
{
	using Registration;

	public class BonusStarterOnPageCompleteConfig : IBookComponentConfig, IConfig
	{
		public string BonusGameType;

		public string GetComponentName()
		{
			return "BonusStarterOnPageComplete";
		}

		public IBookComponentConfig FromDto(PetBookInitDataDto initDataDto)
		{
			BonusGameType = initDataDto.BonusGameType;
			return this;
		}

		public IBookComponentConfig FromMap(IDictionary<string, object> rawData)
		{
			// Throws if "BonusGameType" is missing or is not a string.
			BonusGameType = (string) rawData["BonusGameType"];
			return this;
		}
	}
}
