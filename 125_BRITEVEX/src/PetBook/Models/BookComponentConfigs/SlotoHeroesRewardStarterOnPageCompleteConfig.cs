/*
 * Holds the reward page ids for "SlotoHeroesRewardStarterOnPageComplete". Only FromMap fills them,
 * and FromDto returns the instance unchanged.
 */
namespace BRITEVEX.PetBook.Models.BookComponentConfigs
{
	using System.Collections.Generic;
	using BRITEVEX.PetBook.API.Dto;
	using BRITEVEX.PetBook.Registration;

	public class SlotoHeroesRewardStarterOnPageCompleteConfig : IBookComponentConfig, IConfig
	{
		public string[] RewardPageIds;

		public string GetComponentName()
		{
			return "SlotoHeroesRewardStarterOnPageComplete";
		}

		public IBookComponentConfig FromDto(PetBookInitDataDto initDataDto)
		{
			return this;
		}

		public IBookComponentConfig FromMap(IDictionary<string, object> rawData)
		{
			// The map key is "SlotoHeroesRewardPageIds", not the field name. It must hold a
			// string[].
			RewardPageIds = (string[]) rawData["SlotoHeroesRewardPageIds"];
			return this;
		}
	}
}
