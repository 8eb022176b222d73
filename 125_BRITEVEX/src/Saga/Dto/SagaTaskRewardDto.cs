using SF.Common.Dto;
using BRITEVEX.Saga.Enum;

namespace BRITEVEX.Saga.Dto
{
	/// <summary>
	/// status is a string converted by SagaStringToEnumConverter.
	/// </summary>
	public class SagaTaskRewardDto : IDto
	{
		public int amount;
		public string status;
		public string taskId;
		public int taskIndex;
	}
}
