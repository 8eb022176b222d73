/*
 * Holds the delay before the shop opens for "SlotoHeroesBoxReward". FromDto leaves it unchanged,
 * and only FromMap reads it.
 */
using System.Collections.Generic;
using BRITEVEX.PetBook.API.Dto;

namespace BRITEVEX.PetBook.Models.BookComponentConfigs
{
	using Registration;

	public class SlotoHeroesBoxRewardConfig : IBookComponentConfig, IConfig
	{
		public int DelayBeforeShopOpening;

		public string GetComponentName()
		{
			return "SlotoHeroesBoxReward";
		}

		public IBookComponentConfig FromDto(PetBookInitDataDto initDataDto)
		{
			return this;
		}

		public IBookComponentConfig FromMap(IDictionary<string, object> rawData)
		{
			// Must be present as a boxed Int32, or it throws.
			DelayBeforeShopOpening = (int) rawData["DelayBeforeShopOpening"];
			return this;
		}
	}
}
