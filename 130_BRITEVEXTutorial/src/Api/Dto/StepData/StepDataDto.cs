/*
 * Pairs a step's type name with its payload, and reading it from JSON goes through the attached
 * converter.
 */
using Newtonsoft.Json;
using SF.Common.Dto;
using BRITEVEX.Tutorial.Api.Model;

namespace BRITEVEX.Tutorial.Api.Dto.StepData
{
	[JsonConverter(typeof(TutorialStepDataDtoConverter))]
	public class StepDataDto : IDto
	{
		public string dataType;
		public StepDataBase data;
	}
}
