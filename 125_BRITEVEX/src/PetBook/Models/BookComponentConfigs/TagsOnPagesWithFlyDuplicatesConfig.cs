/*
 * Holds the fly duration for "TagsOnPagesWithFlyDuplicates". FromDto leaves it unchanged, and only
 * FromMap sets it.
 */
using System.Collections.Generic;
using BRITEVEX.PetBook.API.Dto;

namespace BRITEVEX.PetBook.Models.BookComponentConfigs
{
    using Registration;

	public class TagsOnPagesWithFlyDuplicatesConfig : IBookComponentConfig, IConfig
	{
		public int FlyDuration;

		public string GetComponentName()
		{
			return "TagsOnPagesWithFlyDuplicates";
		}

		public IBookComponentConfig FromDto(PetBookInitDataDto initDataDto)
		{
			return this;
		}

		public IBookComponentConfig FromMap(IDictionary<string, object> rawData)
		{
			// Must exist as a boxed Int32, or the lookup or cast throws.
			FlyDuration = (int) rawData["FlyDuration"];
			return this;
		}
	}
}
