/*
 * Holds the resource tag, resource path and info resource path for the "PetBookPopupFactory"
 * component. FromDto copies them from the init DTO, while FromMap reads the same names from a raw
 * map.
 */
using System.Collections.Generic;
using BRITEVEX.PetBook.API.Dto;

namespace BRITEVEX.PetBook.Models.BookComponentConfigs
{
	using Registration;

	public class PetBookPopupFactoryConfig : IBookComponentConfig, IConfig
	{
		public string PetBookResourceTag;
		public string PetBookResourcePath;
		public string PetBookInfoResourcePath;

		public string GetComponentName()
		{
			return "PetBookPopupFactory";
		}

		public IBookComponentConfig FromDto(PetBookInitDataDto initDataDto)
		{
			PetBookResourceTag = initDataDto.PetBookResourceTag;
			PetBookResourcePath = initDataDto.PetBookResourcePath;
			PetBookInfoResourcePath = initDataDto.PetBookInfoResourcePath;
			return this;
		}

		public IBookComponentConfig FromMap(IDictionary<string, object> rawData)
		{
			// Each key must be present with a string or null value, or the lookup or cast throws.
			PetBookResourceTag = (string) rawData["PetBookResourceTag"];
			PetBookResourcePath = (string) rawData["PetBookResourcePath"];
			PetBookInfoResourcePath = (string) rawData["PetBookInfoResourcePath"];
			return this;
		}
	}
}
