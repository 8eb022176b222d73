using System.Collections.Generic;
using BRITEVEX.PetBook.API.Dto;

namespace BRITEVEX.PetBook.Models.BookComponentConfigs
{
	using Registration;

	/// <summary>
	/// Holds tooltip and close-button ids for "SimpleTooltip". FromDto leaves both fields as they
	/// are; only FromMap fills them.
	/// </summary>
	public class SimpleTooltipConfig : IBookComponentConfig, IConfig
	{
		public string TooltipId;
		public string CloseButtonId;

		public string GetComponentName()
		{
			return "SimpleTooltip";
		}

		public IBookComponentConfig FromDto(PetBookInitDataDto initDataDto)
		{
			return this;
		}

		public IBookComponentConfig FromMap(IDictionary<string, object> rawData)
		{
			// Both keys must be present with string values, or the lookup or cast throws.
			TooltipId = (string) rawData["TooltipId"];
			CloseButtonId = (string) rawData["CloseButtonId"];
			return this;
		}
	}
}
