/*
 * Holds the average-bet key, machine id and line count for the "AverageTotalBetFromModule"
 * component. FromDto copies them from the init DTO, and FromMap reads the same names from a raw
 * map.
 */
using System.Collections.Generic;
using BRITEVEX.PetBook.API.Dto;

namespace BRITEVEX.PetBook.Models.BookComponentConfigs
{
	using Registration;

	public class AverageTotalBetFromModuleConfig : IBookComponentConfig, IConfig
	{
		public int AverageBetMachineId;
		public string AverageBetKey;
		public int LinesCount;

		public string GetComponentName()
		{
			return "AverageTotalBetFromModule";
		}

		public IBookComponentConfig FromDto(PetBookInitDataDto initDataDto)
		{
			AverageBetKey = initDataDto.AverageBetKey;
			AverageBetMachineId = initDataDto.AverageBetMachineId;
			LinesCount = initDataDto.LinesCount;
			return this;
		}

		public IBookComponentConfig FromMap(IDictionary<string, object> rawData)
		{
			AverageBetKey = (string) rawData["AverageBetKey"];
			// The (int) casts unbox, so the map must hold boxed Int32 values: a long or double
			// throws InvalidCastException, and a missing key throws KeyNotFoundException.
			AverageBetMachineId = (int) rawData["AverageBetMachineId"];
			LinesCount = (int) rawData["LinesCount"];
			return this;
		}
	}
}
