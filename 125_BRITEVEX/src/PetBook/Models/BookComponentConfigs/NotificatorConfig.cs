/*
 * Configuration for the component registered under the name "NotificatorController". It carries no
 * settings, and both loaders return the instance as is.
 */
using System.Collections.Generic;
using BRITEVEX.PetBook.API.Dto;

namespace BRITEVEX.PetBook.Models.BookComponentConfigs
{
	using Registration;

	public class NotificatorConfig : IBookComponentConfig, IConfig
	{
		public string GetComponentName()
		{
			return "NotificatorController";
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
