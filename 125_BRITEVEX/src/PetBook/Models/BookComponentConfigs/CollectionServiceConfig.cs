/*
 * Configuration for the component registered as "PetBookCollectionService". It carries no
 * settings, so both loaders return the instance unchanged.
 */
using System.Collections.Generic;
using BRITEVEX.PetBook.API.Dto;

namespace BRITEVEX.PetBook.Models.BookComponentConfigs
{
    using Registration;

	public class CollectionServiceConfig : IBookComponentConfig, IConfig
	{
		public string GetComponentName()
		{
			return "PetBookCollectionService";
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
