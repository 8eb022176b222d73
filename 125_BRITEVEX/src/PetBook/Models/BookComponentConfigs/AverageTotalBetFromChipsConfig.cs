/*
 * Holds the average-bet key for the "AverageTotalBetFromChips" component. The key is copied from
 * the init DTO or read from a raw map, and both loaders return the same instance.
 */
using System.Collections.Generic;
using BRITEVEX.PetBook.API.Dto;

namespace BRITEVEX.PetBook.Models.BookComponentConfigs
{
	using Registration;

	public class AverageTotalBetFromChipsConfig : IBookComponentConfig, IConfig
	{
		public string AverageBetKey;

		public string GetComponentName()
		{
			return "AverageTotalBetFromChips";
		}

		public IBookComponentConfig FromDto(PetBookInitDataDto initDataDto)
		{
			AverageBetKey = initDataDto.AverageBetKey;
			return this;
		}

		public IBookComponentConfig FromMap(IDictionary<string, object> rawData)
		{
			// Throws if the key is missing or is not a string.
			AverageBetKey = (string) rawData["AverageBetKey"];
			return this;
		}
	}
}
