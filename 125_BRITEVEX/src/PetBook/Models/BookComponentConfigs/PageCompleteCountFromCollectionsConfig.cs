/*
 * Holds the key under which the page-complete count is read, for the
 * "PageCompleteCountFromCollections" component. The key comes from the init DTO or from a raw map.
 */
using System.Collections.Generic;
using BRITEVEX.PetBook.API.Dto;

namespace BRITEVEX.PetBook.Models.BookComponentConfigs
{
	using Registration;

	public class PageCompleteCountFromCollectionsConfig : IBookComponentConfig, IConfig
	{
		public string PageCompleteCountKey;

		public string GetComponentName()
		{
			return "PageCompleteCountFromCollections";
		}

		public IBookComponentConfig FromDto(PetBookInitDataDto initDataDto)
		{
			PageCompleteCountKey = initDataDto.PageCompleteCountKey;
			return this;
		}

		public IBookComponentConfig FromMap(IDictionary<string, object> rawData)
		{
			// Throws if "PageCompleteCountKey" is absent or holds a non-string value.
			PageCompleteCountKey = (string) rawData["PageCompleteCountKey"];
			return this;
		}
	}
}
