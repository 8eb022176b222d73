/*
 * Holds settings for "SecondCurrency". FromDto copies only the int key from the init DTO, while
 * FromMap reads both the key and the format string.
 */
using System.Collections.Generic;
using BRITEVEX.PetBook.API.Dto;

namespace BRITEVEX.PetBook.Models.BookComponentConfigs
{
    using Registration;

	public class SecondCurrencyConfig : IBookComponentConfig, IConfig
	{
		public int SecondCurrencyKey;
		public string SecondCurrencyFormat;

		public string GetComponentName()
		{
			return "SecondCurrency";
		}

		public IBookComponentConfig FromDto(PetBookInitDataDto initDataDto)
		{
			SecondCurrencyKey = initDataDto.SecondCurrencyKey;
			return this;
		}

		public IBookComponentConfig FromMap(IDictionary<string, object> rawData)
		{
			// The key must be a boxed Int32; any other numeric type throws InvalidCastException.
			SecondCurrencyKey = (int) rawData["SecondCurrencyKey"];
			SecondCurrencyFormat = (string) rawData["SecondCurrencyFormat"];
			return this;
		}
	}
}
