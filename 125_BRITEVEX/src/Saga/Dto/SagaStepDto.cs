/*
 * One step as strings: id, type, status, linked step ids and its data.
 */
using SF.Common.Dto;

namespace BRITEVEX.Saga.Dto
{
	public class SagaStepDto : IDto
	{
		public string stepId;
		public string type;
		public string status;
		public string[] stepLinks;
		public SagaStepDataDto stepData;
	}
}
