/*
 * Configuration for the component registered as "PetBookAppearAnimDefault". It has no settings, so
 * FromDto and FromMap return the instance unchanged.
 */
using System.Collections.Generic;
using BRITEVEX.PetBook.API.Dto;
using BRITEVEX.PetBook.Registration;

namespace BRITEVEX.PetBook.Models.BookComponentConfigs
{
	public class PetBookAppearAnimDefaultConfig : IBookComponentConfig, IConfig
	{
		public string GetComponentName()
		{
			return "PetBookAppearAnimDefault";
		}

		public IBookComponentConfig FromDto(PetBookInitDataDto initDataDto)
		{
			return this;
		}

		public IBookComponentConfig FromMap(IDictionary<string, object> rawData)
		{
			return this;
		}
	}
}
